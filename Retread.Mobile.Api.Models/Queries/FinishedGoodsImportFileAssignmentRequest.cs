using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Queries
{
	/// <summary>
	/// This is the model for the request of the route
	/// </summary>
	public class FinishedGoodsImportFileAssignmentRequest
	{
		/// <summary>
		/// The associated retread shop id
		/// </summary>
		public long RetreadShopId { get; set; }

		/// <summary>
		/// The import file ids
		/// </summary>
		public List<long> ImportFileIds { get; set; }

		/// <summary>
		/// A given date to filter the result set by the assignments updated greater than the given value
		/// </summary>
		public DateTimeOffset? UpdatedAfter { get; set; }
	}
}
