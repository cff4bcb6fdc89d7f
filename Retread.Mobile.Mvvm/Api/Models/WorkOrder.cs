/*
 * Describes one work order as a SQLite row that AutoMapper maps both ways to WorkOrderDto. It
 * holds the billing shop, dealer and fleet accounts, the collection and delivery dates, and the
 * collector. Its IsActive and Deleted flags stay on the device, as the comments below say.
 */
namespace Retread.Mobile.Api.Models
{
    [AutoMap(typeof(WorkOrderDto), ReverseMap = true)]
    public class WorkOrder
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? BillingShopId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? DealerAccountId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? DealerAccountLocationId { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt start at the device's local time. Rows read from the database
        /// replace them.
        /// </summary>
        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// CreatedBy is declared non-null but starts as null until set.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string CreatedBy { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public int DefaultWheelTypeId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? DeviceInformation { get; set; }

        /// <summary>
        /// IsForFleet is a separate flag. Nothing here checks it against the fleet ids below.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsForFleet { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? FleetAccountId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? FleetAccountLocationId { get; set; }

        //Flag for mobile to see if the work order is active or not in the truck. Must not be synchronized

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool IsSystemGenerated { get; set; }

        /// <summary>
        /// LeaveScpCasingsOnSite is nullable, so null leaves the choice unset.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool? LeaveScpCasingsOnSite { get; set; }

        //Indicates if the work order is deleted or not in the truck. Must not be synchronized

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "INTEGER")]
        public int? WorkOrderNumber { get; set; }

        /// <summary>Gets or sets the type of the work order.</summary>
        /// <value>The type of the work order.</value>
        [Column(TypeName = "TEXT")]
        public string? WorkOrderType { get; set; }

        [Column(TypeName = "TEXT")]
        public string? CustomerReferenceNo { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? RequestDeliveryDate { get; set; }

        [Column(TypeName = "TEXT")]
        public DateTime? RequestedCollectionDate { get; set; }

        /// <summary>
        /// WorkOrderTypeId and the text WorkOrderType above are two stored values. Neither is
        /// derived from the other here.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public short WorkOrderTypeId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SpecialInstruction { get; set; }

        /// <summary>
        /// Status is a byte, so it holds 0 to 255.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        [Required]
        public byte Status { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// UpdatedBy is [Required] yet starts as null, so it must be set before validation or
        /// saving.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string? UpdatedBy { get; set; } = null;

        /// <summary>
        /// Version is a concurrency token in the EF Core model, so an update fails if the stored
        /// Version changed after the row was read.
        /// </summary>
        [Required]
        [Column(TypeName = "BLOB")]
        public byte[] Version { get; set; } = null!;

        /// <summary>Is this a Multi-Fleet work order.</summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsMultiFleet { get; set; }

        /// <summary>The collection date.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? CollectionDate { get; set; }

        /// <summary>The collector user id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CollectorUserId { get; set; }

        #endregion properties
    }
}
