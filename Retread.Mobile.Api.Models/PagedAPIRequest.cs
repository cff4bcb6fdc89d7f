using System;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Wraps the inner request Query object to allow lower-level functions to use the pagination info
    /// </summary>
    public class PagedAPIRequest
    {
        /// <summary>
        /// Used to tell the service to look for ALL records that were updated after a given date
        /// </summary>
        public DateTimeOffset?  UpdatedAfter { get; set; }

        /// <summary>
        /// When true, the service also fills TotalRecords in the response.
        /// </summary>
        public bool GetTotalRecordCount { get; set; }

        /// <summary>
        /// positive values only
        /// </summary>
        public int PageOffset { get; set; } = -1;
        
        /// <summary>
        /// -1 means unset, the same as PageOffset.
        /// </summary>
        public int PageSize { get; set; } = -1;
    }

    /// <summary>
    /// Wraps the inner request object to allow service-level methods to process pagination
    /// </summary>
    public class PagedAPIRequest<T> : PagedAPIRequest
    {
        /// <summary>
        /// Filter object passed through to the service unchanged; it can be null.
        /// </summary>
        public T Query { get; set; }
    }
}
