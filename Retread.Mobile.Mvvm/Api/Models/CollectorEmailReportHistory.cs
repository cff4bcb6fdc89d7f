namespace Retread.Mobile.Api.Models
{
    /// <summary>The SCP email history.</summary>
    public class CollectorEmailReportHistory
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The device information.</summary>
        [Column(TypeName = "TEXT")]
        public string? DeviceInformation { get; set; }

        /// <summary>The collector user id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CollectorUserId { get; set; }

        /// <summary>The workorderid.</summary>
        [Column(TypeName = "INTEGER")]
        public long WorkOrderId { get; set; }

        /// <summary>The subject.</summary>
        [Column(TypeName = "TEXT")]
        public string Subject { get; set; } = null!;

        /// <summary>The body.</summary>
        [Column(TypeName = "TEXT")]
        public string? Body { get; set; }

        /// <summary>
        /// Required in the stored model. The null! initializer only quiets the compiler, so saving
        /// without Recipients fails the NOT NULL constraint. All recipients share this one TEXT
        /// value, so any separator is a convention of whoever writes and reads it, not something
        /// the schema checks.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string Recipients { get; set; } = null!;

        /// <summary>The customer email address.</summary>
        [Column(TypeName = "TEXT")]
        public string? CustomerEmailAddress { get; set; }

        /// <summary>The languagecode.</summary>
        [Column(TypeName = "TEXT")]
        public string? Languagecode { get; set; }

        /// <summary>The deleted.</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        /// <summary>
        /// Gets or sets the date and time at which the record was last updated.
        /// </summary>
        /// <value>The updatedAt.</value>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; }
    }
}
