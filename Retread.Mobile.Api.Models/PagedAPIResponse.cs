using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Wraps the inner response object to return a paginated list
    /// </summary>
    public class PagedAPIResponse<T> : APIResponse<List<T>>
    {
        /// <summary>
        /// Both default to -1 to mark a response that is not paged.
        /// </summary>
        public int PageOffset { get; set; } = -1;
        public int PageSize { get; set; } = -1;
        
        public PagedAPIResponse()
        {
            // Starts as an empty list, so callers can iterate Data without a null check.
            Data = new List<T>();
        }

        /// <summary>
        /// Filled only when the request set GetTotalRecordCount; otherwise null.
        /// </summary>
        public int? TotalRecords { get; set; }
    }
}
