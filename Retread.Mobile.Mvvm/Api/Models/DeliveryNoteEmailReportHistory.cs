namespace Retread.Mobile.Api.Models
{
    /// <summary>The delivery email history.</summary>
    public class DeliveryNoteEmailReportHistory
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The delivery note id.</summary>
        [Column(TypeName = "INTEGER")]
        public long DeliveryNoteId { get; set; }

        /// <summary>The device information.</summary>
        [Column(TypeName = "TEXT")]
        public string? DeviceInformation { get; set; }

        /// <summary>The driver user id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? DriverUserId { get; set; }

        /// <summary>The subject.</summary>
        [Column(TypeName = "TEXT")]
        public string Subject { get; set; } = null!;

        /// <summary>The body.</summary>
        [Column(TypeName = "TEXT")]
        public string? Body { get; set; }

        /// <summary>The language code.</summary>
        [Column(TypeName = "TEXT")]
        public string? LanguageCode { get; set; }

        /// <summary>The customer email address.</summary>
        [Column(TypeName = "TEXT")]
        public string? CustomerEmailAddress { get; set; }

        /// <summary>The deleted.</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        /// <summary>
        /// Set to device local time when constructed, so the stored column default applies only
        /// when this holds DateTime.MinValue. The stored model maps the class to the
        /// DeliveryEmailReportHistory table, which raw SQL must use.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
