/*
 * Describes one delivery note as a SQLite row that AutoMapper maps both ways to DeliveryNoteDto.
 * LoadTruckDeliveryNote, MoveCasingDeliveryNote and PendingDeliveryNote derive from it. The EF
 * Core model maps this family with the TPC strategy, so each of those types has its own table
 * repeating all these columns.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Api.Models
{
    [AutoMap(typeof(DeliveryNoteDto), ReverseMap = true)]
    public class DeliveryNote
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? AccountLocationId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public int DeliveryNoteType { get; set; }

        /// <summary>
        /// Status and CasingGroup are bytes, 0 to 255. DeliveryNoteType is a separate int.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public byte Status { get; set; }

        /// <summary>
        /// CasingCount is a stored value. Nothing here counts casings to fill it.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int? CasingCount { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte? CasingGroup { get; set; }

        [Column(TypeName = "TEXT")]
        public string? DeliveryNoteNumber { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long ImportBillingShopId { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt start at the device's local time when the object is built. Rows
        /// loaded from the database overwrite them.
        /// </summary>
        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        [Column(TypeName = "TEXT")]
        public string? CreatedBy { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// DealerDOT and DealerDOTName are plain text, while DestinationDealerDOTId is a separate
        /// optional id. Nothing here keeps them in step.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? DealerDOT { get; set; }

        [Column(TypeName = "TEXT")]
        public string? DealerDOTName { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? DestinationDealerDOTId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? DeviceInformation { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? DriverId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? InvoiceNumber { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? InvoiceDate { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? DestinationLocationId { get; set; }

        //Flag for mobile to see if the delivery note is active or not in the truck.

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public long? OriginShopId { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? PickupDate { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? RequestDeliveryDate { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? DestinationShopId { get; set; }

        /// <summary>
        /// SpecialInstruction is declared non-null but starts as null until a caller sets it.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string SpecialInstruction { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        //Indicates if the delivery note is deleted or not in the truck.
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "TEXT")]
        public string? UpdatedBy { get; set; } = null;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// Version starts as null. The EF Core model marks it as a concurrency token, so saving a
        /// change after the stored Version has moved on fails with a concurrency error.
        /// </summary>
        [Column(TypeName = "BLOB")]
        public byte[] Version { get; set; } = null!;

        #endregion properties
    }
}
