using System;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// An active model that also carries who created and last changed it, and the row version the
    /// server checks for concurrent edits.
    /// </summary>
    public abstract class BaseCompleteApiModel : BaseActiveApiModel
    {
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public byte[] Version { get; set; }
    }
}
