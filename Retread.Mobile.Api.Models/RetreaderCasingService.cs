/*
 * A casing service offered by a retreader, with its category, name and item number. It carries its
 * own audit and row-version fields instead of inheriting a base model.
 */
using System;

namespace Retread.Mobile.Api.Models
{
    public class RetreaderCasingService
    {
        public int Id { get; set; }
        public int RetreaderId { get; set; }
        public byte ServiceCategoryId { get; set; }
        public string ServiceName { get; set; }
        public string ItemNumber { get; set; }
        public bool Deleted { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// The creator and updater names default to empty strings rather than null.
        /// </summary>
        public string CreatedBy { get; set; } = "";
        public DateTime UpdatedAt { get; set; }
        public string UpdatedBy { get; set; } = "";
        public byte[] Version { get; set; }
    }
}
