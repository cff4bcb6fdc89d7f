namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Mapped table-per-concrete-type: Casing and each subclass (WorkOrderCasing, DeliveryCasing,
    /// LoadTruckCasing, MoveCasingCasing) get a full table holding every column below, and a query
    /// on Casing unions them all. EF treats the whole hierarchy as one key space, so the same Id in
    /// two of these tables clashes when both rows are loaded into one context. In the stored model
    /// the store does not generate Id, so every row needs its Id set before insert. Adding or
    /// renaming a property here changes every one of those tables and needs a migration. AutoMapper
    /// pairs members with the shared Casing entity by name in both directions, so a rename must be
    /// made on both sides or the value stops copying. Non-null ints such as TireSizeId, WheelType
    /// and WorkOrderId save as 0 when unset, and SQLite accepts that, so 0 and "not set" look the
    /// same.
    /// </summary>
    [AutoMap(typeof(Shared.Models.Casing.Entities.Casing), ReverseMap = true)]
    [EntityMappingStrategy(EntityMappingStrategyType.Tpc)] 
    public class Casing
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The retread dot.</summary>
        [Column(TypeName = "TEXT")]
        public string? RetreadDOT { get; set; }

        /// <summary>The dot week.</summary>
        [Column(TypeName = "INTEGER")]
        public int? DotWeek { get; set; }

        /// <summary>The dot year id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? DotYearId { get; set; }

        /// <summary>The tire size.</summary>
        [Column(TypeName = "INTEGER")]
        public int TireSizeId { get; set; }

        /// <summary>
        /// Text grade kept beside GradeId. They are separate columns, and setting one leaves the
        /// other as it was.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? Grade { get; set; }

        /// <summary>The barcode.</summary>
        [Column(TypeName = "TEXT")]
        public string? Barcode { get; set; }

        /// <summary>The final barcode.</summary>
        [Column(TypeName = "TEXT")]
        public string? FinalBarcode { get; set; }

        /// <summary>The tire brand id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? TireBrandId { get; set; }

        /// <summary>The tire pattern id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? TirePatternId { get; set; }

        /// <summary>The retread brand id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? RetreadBrandId { get; set; }

        /// <summary>The retread pattern id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? RetreadPatternId { get; set; }

        /// <summary>The requested pct pattern id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? RequestedPCTPatternId { get; set; }

        /// <summary>The requested pct width id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? RequestedPCTWidthId { get; set; }

        /// <summary>The applied pct pattern id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? AppliedPCTPatternId { get; set; }

        /// <summary>The applied pct width id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? AppliedPCTWidthId { get; set; }

        /// <summary>Indicates whether mud snow alpine labeling.</summary>
        [Column(TypeName = "INTEGER")]
        public int? MudSnowAlpineLabeling { get; set; }

        /// <summary>Indicates whether has preprinted logo on label.</summary>
        [Column(TypeName = "INTEGER")]
        public bool? HasPreprintedLogoOnLabel { get; set; }

        /// <summary>The wheel type.</summary>
        [Column(TypeName = "INTEGER")]
        public int WheelType { get; set; }

        /// <summary>The final tire serial number.</summary>
        [Column(TypeName = "TEXT")]
        public string? FinalTireSerialNumber { get; set; }

        /// <summary>The vehicle number.</summary>
        [Column(TypeName = "TEXT")]
        public string? VehicleNumber { get; set; }

        /// <summary>The line number.</summary>
        [Column(TypeName = "INTEGER")]
        public short? LineNumber { get; set; }

        /// <summary>The finished good item two/three part code.</summary>
        [Column(TypeName = "TEXT")]
        public string? FinishedGoodItemTwoOrThreePartCode { get; set; }

        /// <summary>Indicates whether this Retread.Mobile.Api.Models.Casing is new.</summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsNew { get; set; }

        /// <summary>Indicates whether this Retread.Mobile.Api.Models.Casing is rejected.</summary>
        [Column(TypeName = "INTEGER")]
        public bool IsRejected { get; set; }

        /// <summary>
        /// A plain bool, so an unknown state and a "no" both save as 0.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsRegrooved { get; set; }

        /// <summary>The repair designation identifier.</summary>
        [Column(TypeName = "INTEGER")]
        public byte RepairDesignationId { get; set; }

        /// <summary>
        /// Set on its own and not derived from ReceivedAt or ReceiverUserId, so those can be filled
        /// while this is still false.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsReceivedByReceiver { get; set; }

        /// <summary>Tire is flagged as scrapped on site.</summary>
        [Column(TypeName = "INTEGER")]
        public bool IsScrappedOnSite { get; set; }

        /// <summary>The collected at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? CollectedAt { get; set; }

        /// <summary>The received at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? ReceivedAt { get; set; }

        /// <summary>The casing value.</summary>
        [Column(TypeName = "TEXT")]
        public decimal? CasingValue { get; set; }

        /// <summary>
        /// Indicates whether has entered production result.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool HasEnteredProductionResult { get; set; }

        /// <summary>
        /// Indicates whether is processed at production.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsProcessedAtProduction { get; set; }


        /// <summary>The production result.</summary>
        [Column(TypeName = "INTEGER")]
        public int? ProductionResult { get; set; }

        /// <summary>The production date.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? ProductionDate { get; set; }

        /// <summary>The retread shop id.</summary>
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        /// <summary>The workorderid.</summary>
        [Column(TypeName = "INTEGER")]
        public long WorkOrderId { get; set; }

        /// <summary>The current billing shop id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CurrentBillingShopId { get; set; }

        /// <summary>The original billing shop id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? OriginalBillingShopId { get; set; }

        /// <summary>The account id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? AccountId { get; set; }

        /// <summary>The account location id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? AccountLocationId { get; set; }

        /// <summary>The customer reference number.</summary>
        [Column(TypeName = "TEXT")]
        public string? CustomerReferenceNumber { get; set; }

        /// <summary>The serial number.</summary>
        [Column(TypeName = "TEXT")]
        public string? TireSerialNumber { get; set; }

        /// <summary>The rtd unit.</summary>
        [Column(TypeName = "TEXT")]
        public string? RTDUnit { get; set; }

        /// <summary>
        /// Kept as TEXT, so SQL ordering compares characters and "98" sorts after "156". Compare
        /// numerically only after parsing in code.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? LoadIndex1 { get; set; }

        /// <summary>
        /// Optional second value, null when there is none. It has the same TEXT ordering as
        /// LoadIndex1.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? LoadIndex2 { get; set; }

        /// <summary>
        /// Stored exactly as entered; nothing here checks it against a list of symbols.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? SpeedSymbol { get; set; }

        /// <summary>Tire casing product id.</summary>
        [Column(TypeName = "INTEGER")]
        public long ItemCodeId { get; set; }

        /// <summary>The casing owner id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CasingOwnerId { get; set; }

        /// <summary>The casing owner location id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CasingOwnerLocationId { get; set; }

        /// <summary>The reject comments.</summary>
        [Column(TypeName = "TEXT")]
        public string? RejectComments { get; set; }

        /// <summary>The rejected at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? RejectedAt { get; set; }

        /// <summary>The remove at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? RemovedAt { get; set; }

        /// <summary>The rejector user id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? RejectorUserId { get; set; }

        /// <summary>The delivery by.</summary>
        [Column(TypeName = "TEXT")]
        public string? DeliveryBy { get; set; }

        /// <summary>The delivery at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? DeliveryAt { get; set; }

        /// <summary>The receiver user id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? ReceiverUserId { get; set; }

        /// <summary>The delivery location id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? DeliveryLocationId { get; set; }

        /// <summary>The device information.</summary>
        [Column(TypeName = "TEXT")]
        public string? DeviceInformation { get; set; }

        /// <summary>The dispatched user id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? DispatchedUserId { get; set; }

        /// <summary>The dispatched at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? DispatchedAt { get; set; }

        /// <summary>The production transferred by.</summary>
        [Column(TypeName = "TEXT")]
        public string? ProductionTransferredBy { get; set; }

        /// <summary>The production transferred at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? ProductionTransferredAt { get; set; }

        /// <summary>The service by.</summary>
        [Column(TypeName = "INTEGER")]
        public long? ServiceBy { get; set; }

        /// <summary>The service at.</summary>
        [Column(TypeName = "TEXT")]
        public DateTime? ServiceAt { get; set; }

        /// <summary>The status id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? StatusId { get; set; }

        /// <summary>The last retreaded dot year id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? LastRetreadedDOTYearId { get; set; }

        /// <summary>The last retreaded week number.</summary>
        [Column(TypeName = "INTEGER")]
        public int? LastRetreadedWeekNumber { get; set; }

        /// <summary>The last dealer dot id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? LastDealerDOTId { get; set; }

        /// <summary>The associated remove reason.</summary>
        [Column(TypeName = "INTEGER")]
        public int? RemovalReasonId { get; set; }

        /// <summary>The photo url.</summary>
        [Column(TypeName = "TEXT")]
        public string? PhotoURL { get; set; }

        /// <summary>The associated reject cause.</summary>
        [Column(TypeName = "INTEGER")]
        public int? RejectCauseId { get; set; }

        /// <summary>The associated reject station.</summary>
        [Column(TypeName = "INTEGER")]
        public long? RejectStationId { get; set; }

        /// <summary>Gets or sets the tire tag.</summary>
        /// <value>The tire tag.</value>
        [Column(TypeName = "TEXT")]
        public string? TireTag { get; set; }

        /// <summary>
        /// The decimal is kept as TEXT so its digits survive exactly, but SQL comparisons on it are
        /// textual: "10.5" sorts before "9.2". Range filters therefore belong in code after
        /// reading.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? MinimumRetreadDepth { get; set; }

        /// <summary>
        /// Nullable, so null means no value was recorded, which is different from 0.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int? Life { get; set; }

        /// <summary>The grade id.</summary>
        [Column(TypeName = "INTEGER")]
        public long? GradeId { get; set; }

        /// <summary>Indicates whether scrap is allowed.</summary>
        [Column(TypeName = "INTEGER")]
        public bool? AllowScrap { get; set; }

        /// <summary>The customer account identifier.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CustomerAccountId { get; set; }

        /// <summary>The customer account location identifier.</summary>
        [Column(TypeName = "INTEGER")]
        public long? CustomerAccountLocationId { get; set; }

        /// <summary>The scrap rule id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? ScrapRuleId { get; set; }
    }
}
