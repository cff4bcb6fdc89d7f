using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// A WorkOrder as exchanged with the mobile app, carrying its Casings inline so one upload can
    /// send the order together with what was scanned.
    /// </summary>
    public class WorkOrder : BaseCompleteApiModel
    {
        /// <summary>
        /// The RetreadShop selected by the user in the app when the WorkOrder
        /// was created.  We don't have visibility into other RetreadShops and
        /// this is a sanity check to make sure it doesn't pull a WorkOrder for
        /// a shop the user doesn't have access to
        /// </summary>
        public long RetreadShopId { get; set; }

        /// <summary>
        /// The User who collected this WorkOrder.
        /// </summary>
        public long? CollectorUserId { get; set; }

        /// <summary>
        /// This will be NULL when created via the API and populated by the web application
        /// </summary>
        public int? WorkOrderNumber { get; set; }

        /// <summary>
        /// The Fleet account for this WorkOrder
        /// </summary>
        public long? FleetAccountId { get; set; }

        /// <summary>
        /// The Location of the Fleet account that is producing this WorkOrder
        /// </summary>
        public long? FleetAccountLocationId { get; set; }

        /// <summary>
        /// The Dealer account for this WorkOrder
        /// </summary>
        public long? DealerAccountId { get; set; }

        /// <summary>
        /// The location of the dealer account producing this WorkOrder
        /// </summary>
        public long? DealerAccountLocationId { get; set; }

        /// <summary>
        /// The date the Collector selected for the collection of the WorkOrder.
        /// This field was/will be deprecated.
        /// </summary>
        public DateTime? CollectionDate { get; set; }

        /// <summary>
        /// The date that the WorkOrder was requested to be collected at
        /// </summary>
        public DateTime? RequestedCollectionDate { get; set; }

        /// <summary>
        /// The suggested or maximum time that the shop has to produce or deliver the Casings
        /// in this WorkOrder
        /// </summary>
        public DateTime? RequestDeliveryDate { get; set; }

        /// <summary>
        /// Where this WorkOrder is in its process.  A WorkOrder will go from "Created"
        /// to "Collected" if at least one Casing was successfully scanned in the field
        /// </summary>
        public WorkOrderStatus Status { get; set; }

        /// <summary>
        /// WorkOrder Type shows what kind of WorkOrder this is (Fleet Replacement, Dealer Trade-in, etc).
        /// </summary>
        public string WorkOrderType { get; set; }

        /// <summary>
        /// This is the id for the WO type
        /// </summary>
        public short WorkOrderTypeId { get; set; }

        /// <summary>
        /// NOTE: This field IS NOT UTILIZED and will eventually be deprecated & removed.
        /// </summary>
        public bool IsForFleet { get; set; }

        /// <summary>
        /// Designates whether or not multiple Fleet Accounts are allowed for this WorkOrder
        /// </summary>
        public bool? IsMultiFleet { get; set; }

        /// <summary>
        /// Special instructions or notes relayed to the Shop from the Fleet and/or Dealer
        /// </summary>
        public string SpecialInstruction { get; set; }

        /// <summary>
        /// Customer reference number that the collector can feel free to fill in if necessary
        /// </summary>
        public string CustomerReferenceNo { get; set; }

        /// <summary>
        /// Device information that will be our best guess as to the OS and model of the
        /// device scanning the Casings.
        /// </summary>
        public string DeviceInformation { get; set; }

        /// <summary>
        /// Used to determine we are using unscanned applying the logic of adding it to the collected casing.
        /// </summary>
        public bool IsSystemGenerated { get; set; }

        /// <summary>
        /// Shop that bills this WorkOrder, kept apart from RetreadShopId; it may be null.
        /// </summary>
        public long? BillingShopId { get; set; }

        /// <summary>
        /// A bool to indicate whether the client wants to leave it's SCP on site or take it
        /// </summary>
        public bool? LeaveScpCasingsOnSite { get; set; }

        /// <summary>
        /// Wheel type id used by default for this WorkOrder; it is a non-nullable int, so it holds
        /// zero when the client does not set it.
        /// </summary>
        public int DefaultWheelTypeId { get; set; }

        /// <summary>
        /// The specific Casings and their individual data collected in this
        /// WorkOrder.
        /// </summary>
        public List<Casing> Casings { get; set; } = [];
    }

    /// <summary>
    /// A lighter view of a WorkOrder for lists: the same header fields, with counts and dates in
    /// place of the Casings themselves.
    /// </summary>
    public class WorkOrderSummary : BaseActiveApiModel
    {
        /// <summary>
        /// The RetreadShop selected by the user in the app when the WorkOrder
        /// was created.  We don't have visibility into other RetreadShops and
        /// this is a sanity check to make sure it doesn't pull a WorkOrder for
        /// a shop the user doesn't have access to
        /// </summary>
        public long RetreadShopId { get; set; }

        /// <summary>
        /// The User who collected this WorkOrder.
        /// </summary>
        public long? CollectorUserId { get; set; }

        /// <summary>
        /// This will be NULL when created via the API and populated by the web application
        /// </summary>
        public int? WorkOrderNumber { get; set; }

        /// <summary>
        /// The Fleet account for this WorkOrder
        /// </summary>
        public long? FleetAccountId { get; set; }

        /// <summary>
        /// The Location of the Fleet account that is producing this WorkOrder
        /// </summary>
        public long? FleetAccountLocationId { get; set; }

        /// <summary>
        /// The Dealer account for this WorkOrder
        /// </summary>
        public long? DealerAccountId { get; set; }

        /// <summary>
        /// The location of the dealer account producing this WorkOrder
        /// </summary>
        public long? DealerAccountLocationId { get; set; }

        /// <summary>
        /// The date the Collector selected for the collection of the WorkOrder.
        /// This field was/will be deprecated.
        /// </summary>
        public DateTime? CollectionDate { get; set; }

        /// <summary>
        /// The date that the WorkOrder was requested to be collected at
        /// </summary>
        public DateTime? RequestedCollectionDate { get; set; }

        /// <summary>
        /// The suggested or maximum time that the shop has to produce or deliver the Casings
        /// in this WorkOrder
        /// </summary>
        public DateTime? RequestDeliveryDate { get; set; }

        /// <summary>
        /// Where this WorkOrder is in its process.  A WorkOrder will go from "Created"
        /// to "Collected" if at least one Casing was successfully scanned in the field
        /// </summary>
        public WorkOrderStatus Status { get; set; }

        /// <summary>
        /// WorkOrder Type shows what kind of WorkOrder this is (Fleet Replacement, Dealer Trade-in, etc).
        /// </summary>
        public string WorkOrderType { get; set; }

        /// <summary>
        /// This is the id for the WO type
        /// </summary>
        public short WorkOrderTypeId { get; set; }

        /// <summary>
        /// NOTE: This field IS NOT UTILIZED and will eventually be deprecated & removed.
        /// </summary>
        public bool IsForFleet { get; set; }

        /// <summary>
        /// Designates whether or not multiple Fleet Accounts are allowed for this WorkOrder
        /// </summary>
        public bool? IsMultiFleet { get; set; }

        /// <summary>
        /// Shop that bills this WorkOrder, kept apart from RetreadShopId; it may be null.
        /// </summary>
        public long? BillingShopId { get; set; }

        /// <summary>
        /// Count of TCTD_WorkOrderCasing records
        /// </summary>
        public int CasingCount { get; set; }

        /// <summary>
        /// Count of TCTD_WorkOrderCasing records with IsCollected = 1 (IsTrue extension called)
        /// </summary>
        public int CollectedCasingCount { get; set; }

        /// <summary>
        /// Max CollectedAt from TCTD_WorkOrderCasing, null if none
        /// </summary>
        public DateTime? MaxCasingCollectedAt { get; set; }

        /// <summary>
        /// Work order created at
        /// </summary>
        public DateTime CreatedAt { get; set; }
    }
}
