/*
 * Builds the whole local SQLite schema from nothing: Up issues one CreateTable per table, giving
 * every column its SQLite storage class (INTEGER, TEXT or BLOB), its nullability and any default,
 * then declares the primary key. No foreign keys or secondary indexes are created, so the tables
 * do not depend on each other and the order of the calls carries no meaning. Booleans become
 * INTEGER 0 or 1, while DateTime, DateTimeOffset and decimal values become TEXT. The DbContext and
 * Migration attributes tie the class to RetreadMobileDbContext and give the identifier that Entity
 * Framework Core records after Up has run, so Up runs once per database.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20240101000000_InitialMigration")]
    public partial class InitialMigration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every table of the stored model (Release_53_5) except those that later migrations
            // create, and without the casing columns that Release_52_2 and Release_53_3 add. The
            // migrations up to ReleaseCandidate_47_2 therefore change nothing on a new database.
            migrationBuilder.CreateTable(
                name: "AccountLocations",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationTypeId = table.Column<byte>(type: "INTEGER", nullable: false),
                    AddressLine1 = table.Column<string>(type: "TEXT", nullable: true),
                    AddressLine2 = table.Column<string>(type: "TEXT", nullable: true),
                    Alias = table.Column<string>(type: "TEXT", nullable: false),
                    AssignedBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingAgeAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    CityId = table.Column<int>(type: "INTEGER", nullable: true),
                    CompanyId = table.Column<int>(type: "INTEGER", nullable: true),
                    CountryId = table.Column<int>(type: "INTEGER", nullable: true),
                    CountryName = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerEmail = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerNumber = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerReferenceNumberAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    DOTAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    Email = table.Column<string>(type: "TEXT", nullable: true),
                    FleetKey = table.Column<string>(type: "TEXT", nullable: true),
                    GradeAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsFleet = table.Column<bool>(type: "INTEGER", nullable: true),
                    LocationName = table.Column<string>(type: "TEXT", nullable: false),
                    MobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    NameAlias = table.Column<string>(type: "TEXT", nullable: true),
                    NormalizedLocationName = table.Column<string>(type: "TEXT", nullable: true),
                    NotifyAtCollection = table.Column<bool>(type: "INTEGER", nullable: false),
                    PlaceName = table.Column<string>(type: "TEXT", nullable: true),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    RTDAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RegionId = table.Column<int>(type: "INTEGER", nullable: true),
                    RegionName = table.Column<string>(type: "TEXT", nullable: true),
                    RegionNameShort = table.Column<string>(type: "TEXT", nullable: true),
                    RemovalEvaluationAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RetreaderCustomerNumber = table.Column<string>(type: "TEXT", nullable: true),
                    SAPNumber = table.Column<string>(type: "TEXT", nullable: true),
                    SCPPreferenceId = table.Column<byte>(type: "INTEGER", nullable: true),
                    ScrappingRuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    SearchNormalizedAddress = table.Column<string>(type: "TEXT", nullable: true),
                    SearchNormalizedName = table.Column<string>(type: "TEXT", nullable: true),
                    SearchNormalizedPlaceName = table.Column<string>(type: "TEXT", nullable: true),
                    SearchNormalizedRegionName = table.Column<string>(type: "TEXT", nullable: true),
                    SearchText = table.Column<string>(type: "TEXT", nullable: true),
                    ShouldPendCollectedSCP = table.Column<bool>(type: "INTEGER", nullable: false),
                    TireTagAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    ToolboxPK = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleAccountLocationPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // AccountLocations requires Alias, LocationName, IsActive, NotifyAtCollection,
                    // ShouldPendCollectedSCP and every *AccountLocationPreferenceId byte column,
                    // none with a default, so an insert must supply each of them, and the byte
                    // columns only hold 0–255. Id is a single INTEGER primary key, which SQLite
                    // uses as the rowid, so an insert that repeats an existing Id fails instead of
                    // overwriting the row.
                    table.PrimaryKey("PK_AccountLocations", x => x.Id);
                });

            // AccountProfiles is keyed by a TEXT Id rather than an integer. ValidBrandIds,
            // ValidPatternIds, ValidSizeIds and RestrictedNRTReasonIds each hold a whole list in
            // one TEXT value, so SQLite cannot join on or constrain the individual ids, and any
            // check for one id has to work on the text. AccountId is required while
            // AccountLocationId and all the numeric limits may be null.
            migrationBuilder.CreateTable(
                name: "AccountProfiles",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AllowRPO = table.Column<bool>(type: "INTEGER", nullable: false),
                    CasingAgeInMonthsMax = table.Column<int>(type: "INTEGER", nullable: true),
                    MinRTD = table.Column<int>(type: "INTEGER", nullable: true),
                    ProfileVersionId = table.Column<int>(type: "INTEGER", nullable: true),
                    RestrictedNRTReasonIds = table.Column<string>(type: "TEXT", nullable: true),
                    TimesRetreadMaxLifetime = table.Column<int>(type: "INTEGER", nullable: true),
                    ValidBrandIds = table.Column<string>(type: "TEXT", nullable: true),
                    ValidPatternIds = table.Column<string>(type: "TEXT", nullable: true),
                    ValidSizeIds = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // A TEXT primary key is not a rowid alias, so SQLite keeps a separate unique
                    // index for it; a repeated Id is rejected by that index and a null one by the
                    // NOT NULL on the column.
                    table.PrimaryKey("PK_AccountProfiles", x => x.Id);
                });

            // Accounts repeats many AccountLocations columns but types its preference ids as
            // nullable int, where AccountLocations uses required bytes, so a value copied from an
            // account to a location must be non-null and fit 0–255. RemovalEvaluationPreferenceId,
            // RetreaderId, ScrappingRuleId, SCPPreferenceId, IsEditable and
            // ShowBuffedDiameterOnLabel are required here with no default, so every insert must
            // supply them.
            migrationBuilder.CreateTable(
                name: "Accounts",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountTypeId = table.Column<byte>(type: "INTEGER", nullable: true),
                    AddressLine1 = table.Column<string>(type: "TEXT", nullable: true),
                    AddressLine2 = table.Column<string>(type: "TEXT", nullable: true),
                    Alias = table.Column<string>(type: "TEXT", nullable: false),
                    CasingAgeAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true),
                    ChannelRaw = table.Column<string>(type: "TEXT", nullable: true),
                    CityId = table.Column<int>(type: "INTEGER", nullable: true),
                    CompanyId = table.Column<int>(type: "INTEGER", nullable: true),
                    CountryId = table.Column<int>(type: "INTEGER", nullable: true),
                    CountryName = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerReferenceNumberAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true),
                    DOTAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true),
                    DefaultTurnAroundDays = table.Column<int>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    GradeAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsEditable = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsFleet = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsLocal = table.Column<bool>(type: "INTEGER", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    NormalizedAddress = table.Column<string>(type: "TEXT", nullable: true),
                    NormalizedName = table.Column<string>(type: "TEXT", nullable: true),
                    NormalizedPlaceName = table.Column<string>(type: "TEXT", nullable: true),
                    NormalizedRegionName = table.Column<string>(type: "TEXT", nullable: true),
                    PlaceName = table.Column<string>(type: "TEXT", nullable: true),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    RTDAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true),
                    RegionId = table.Column<int>(type: "INTEGER", nullable: true),
                    RegionName = table.Column<string>(type: "TEXT", nullable: true),
                    RegionNameShort = table.Column<string>(type: "TEXT", nullable: true),
                    RemovalEvaluationPreferenceId = table.Column<int>(type: "INTEGER", nullable: false),
                    RetreaderCustomerNumber = table.Column<string>(type: "TEXT", nullable: true),
                    RetreaderId = table.Column<int>(type: "INTEGER", nullable: false),
                    SAPCountryId = table.Column<int>(type: "INTEGER", nullable: true),
                    SAPNumber = table.Column<string>(type: "TEXT", nullable: true),
                    SCPPreferenceId = table.Column<byte>(type: "INTEGER", nullable: false),
                    ScrappingRuleId = table.Column<int>(type: "INTEGER", nullable: false),
                    SearchText = table.Column<string>(type: "TEXT", nullable: true),
                    SegmentId = table.Column<int>(type: "INTEGER", nullable: true),
                    ShouldPendCollectedSCP = table.Column<bool>(type: "INTEGER", nullable: false),
                    ShowBuffedDiameterOnLabel = table.Column<bool>(type: "INTEGER", nullable: false),
                    TireTagAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true),
                    ToolboxPK = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleAccountPreferenceId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Id has no Autoincrement annotation and no foreign key refers to it; rows
                    // elsewhere that hold an AccountId are not checked against this table, so
                    // removing an account row leaves those values as they are.
                    table.PrimaryKey("PK_Accounts", x => x.Id);
                });

            // Casing is the widest table, and its column list is repeated exactly in
            // DeliveryCasings, LoadTruckCasings, MoveCasingCasings and WorkOrderCasings, so a
            // column change meant for all of them has to be repeated in each. CasingValue and
            // MinimumRetreadDepth are decimals stored as TEXT, so SQLite itself compares them as
            // strings, not numbers. IsActive defaults to true and Deleted to false, while
            // ImageUpdated, IsRejected, Scanned, WheelType and the other required flags and ids
            // have no default.
            migrationBuilder.CreateTable(
                name: "Casing",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingOwnerLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingValue = table.Column<decimal>(type: "TEXT", nullable: true),
                    CollectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Comments = table.Column<string>(type: "TEXT", nullable: true),
                    CurrentBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CustomerReferenceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryBy = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DispatchedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DispatchedUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    DotYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    FinalBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    FinalTireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    HasPreprintedLogoOnLabel = table.Column<bool>(type: "INTEGER", nullable: true),
                    ImageUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsInCasingTransfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMountedWheel = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNew = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsReceivedByReceiver = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRegrooved = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsScrappedOnSite = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LastDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    LastRetreadedDOTYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    LastRetreadedWeekNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    Life = table.Column<int>(type: "INTEGER", nullable: true),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    MinimumRetreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    OriginalBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PhotoURL = table.Column<string>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionResult = table.Column<int>(type: "INTEGER", nullable: true),
                    ProductionTransferredAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionTransferredBy = table.Column<string>(type: "TEXT", nullable: true),
                    RFID = table.Column<string>(type: "TEXT", nullable: true),
                    RTDUnit = table.Column<string>(type: "TEXT", nullable: true),
                    ReceivedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ReceiverUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectCauseId = table.Column<int>(type: "INTEGER", nullable: true),
                    RejectComments = table.Column<string>(type: "TEXT", nullable: true),
                    RejectStationId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RejectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RemovalReasonId = table.Column<int>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RequestedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RequestedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadDOT = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadPatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    Scanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ScrapRuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    StatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    TireTag = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleNumber = table.Column<string>(type: "TEXT", nullable: true),
                    WheelType = table.Column<int>(type: "INTEGER", nullable: false),
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // The casing Id is the only unique value; Barcode, RFID and TireSerialNumber
                    // have neither a unique constraint nor an index, so two rows with the same
                    // barcode both insert and a lookup by barcode scans the whole table.
                    table.PrimaryKey("PK_Casing", x => x.Id);
                });

            // Unlike the casing tables, this one lets SQLite generate Id (Autoincrement) and gives
            // Deleted and UpdatedAt no defaults, so every insert must supply Deleted, IsActive,
            // CreatedAt, CreatedBy, ScannedAt, UpdatedAt and UpdatedBy itself. CasingId,
            // SnapshotId, ItemCodeId and ScannedLocationId are required plain integers, and
            // IsRejected is nullable, so it has three states: null, false and true.
            migrationBuilder.CreateTable(
                name: "CasingSnapshotDetails",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingId = table.Column<long>(type: "INTEGER", nullable: false),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    DOTYear = table.Column<long>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsAddedAfterSnapshot = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsScanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RetreadPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    ScannedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ScannedBy = table.Column<string>(type: "TEXT", nullable: true),
                    ScannedLocationId = table.Column<int>(type: "INTEGER", nullable: false),
                    SnapshotId = table.Column<long>(type: "INTEGER", nullable: false),
                    Status = table.Column<long>(type: "INTEGER", nullable: true),
                    TimesRetreaded = table.Column<int>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", nullable: true),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // With AUTOINCREMENT, SQLite records the highest id used in its
                    // sqlite_sequence table and never hands out a smaller or reused id, even after
                    // the row holding the largest id is deleted; once the 64-bit maximum has been
                    // used, further inserts fail.
                    table.PrimaryKey("PK_CasingSnapshotDetails", x => x.Id);
                });

            // Order is required with no default, so an insert must supply it, and Order is an SQL
            // keyword: the migration builder quotes identifiers, but hand-written SQL against this
            // table must quote it too. Code and Name are nullable, so a status row can exist with
            // neither, and both IsEligible flags are required without defaults.
            migrationBuilder.CreateTable(
                name: "CasingStatus",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Code = table.Column<int>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsEligibleForInternalTransfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsEligibleForTransferNote = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Order = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // A status row is distinct only by Id; nothing stops two rows from sharing the
                    // same Name, Code or Order.
                    table.PrimaryKey("PK_CasingStatus", x => x.Id);
                });

            // Recipients and Subject are required TEXT, Body may be null, and WorkOrderId is a
            // required integer without a foreign key. The column is spelled Languagecode here and
            // LanguageCode in DeliveryEmailReportHistory; SQLite matches column names
            // case-insensitively, so either spelling reaches the same column in SQL.
            migrationBuilder.CreateTable(
                name: "CollectorEmailReportHistory",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Body = table.Column<string>(type: "TEXT", nullable: true),
                    CollectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    CustomerEmailAddress = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    Languagecode = table.Column<string>(type: "TEXT", nullable: true),
                    Recipients = table.Column<string>(type: "TEXT", nullable: false),
                    Subject = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id is unique, so several history rows may share one WorkOrderId and one
                    // CollectorUserId.
                    table.PrimaryKey("PK_CollectorEmailReportHistory", x => x.Id);
                });

            // Collectors has exactly the columns of the User table. LanguageCode, RetreadShopIds
            // and Username are required TEXT without defaults, so a row cannot be written with
            // them null; RetreadShopIds keeps its ids in one text value, and DefaultRetreadShopId
            // is a nullable integer that the schema does not check against that list.
            migrationBuilder.CreateTable(
                name: "Collectors",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    DefaultRetreadShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    Email = table.Column<string>(type: "TEXT", nullable: true),
                    FirstName = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    LanguageCode = table.Column<string>(type: "TEXT", nullable: false),
                    LastName = table.Column<string>(type: "TEXT", nullable: true),
                    MobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: false),
                    RetreaderId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    Username = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Username is not declared unique, so two collector rows may carry the same
                    // Username; only Id is kept distinct.
                    table.PrimaryKey("PK_Collectors", x => x.Id);
                });

            // CompanyAccountMappings pairs a required CompanyId with a required AccountId and an
            // optional AccountLocationId; all three are plain integers without foreign keys, and
            // no unique constraint stops the same company and account from being paired in several
            // rows.
            migrationBuilder.CreateTable(
                name: "CompanyAccountMappings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CompanyId = table.Column<int>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Id is the only key; finding the mapping for a CompanyId and AccountId pair
                    // means filtering on both columns, which no index supports.
                    table.PrimaryKey("PK_CompanyAccountMappings", x => x.Id);
                });

            // NominalWeightKg and NominalWeightLbs are separate nullable decimals stored as TEXT;
            // the schema does not derive one from the other, so either, both or neither may be set
            // and they can disagree. DisplayName and UniqueCode are required, IsActive defaults to
            // true, and SAPNumberJALVIRIA and SAPNumberRALLEVIA are two independent nullable TEXT
            // columns.
            migrationBuilder.CreateTable(
                name: "CushionGums",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    NominalWeightKg = table.Column<decimal>(type: "TEXT", nullable: true),
                    NominalWeightLbs = table.Column<decimal>(type: "TEXT", nullable: true),
                    SAPNumberJALVIRIA = table.Column<string>(type: "TEXT", nullable: true),
                    SAPNumberRALLEVIA = table.Column<string>(type: "TEXT", nullable: true),
                    UniqueCode = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // UniqueCode is required but carries no unique index; Id alone is kept
                    // distinct by SQLite.
                    table.PrimaryKey("PK_CushionGums", x => x.Id);
                });

            // Damage shares its first ten columns with RetreadRejectConditions and
            // TireRemovalReasons, which each add their own flag, and RetreadShopIds for the reject
            // conditions. Category and Level are required bytes, so they read back as 0–255; Code
            // is required TEXT, Color optional, and IsActive defaults to true.
            migrationBuilder.CreateTable(
                name: "Damage",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Category = table.Column<byte>(type: "INTEGER", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Color = table.Column<string>(type: "TEXT", nullable: true),
                    DamageGroupId = table.Column<int>(type: "INTEGER", nullable: true),
                    DamageLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    Level = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is unique; the same Code can appear on several rows, and a lookup by
                    // Code has no index to use.
                    table.PrimaryKey("PK_Damage", x => x.Id);
                });

            // CountryId, DOTNumber and Name are required, while RetreadShopId is optional, so a
            // dealer row may belong to no shop. IsActive is required with no default, unlike
            // Deleted, so every insert must state it.
            migrationBuilder.CreateTable(
                name: "DealerDOTs",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AddressLine1 = table.Column<string>(type: "TEXT", nullable: true),
                    BSDealerNumber = table.Column<string>(type: "TEXT", nullable: true),
                    City = table.Column<string>(type: "TEXT", nullable: true),
                    CountryId = table.Column<int>(type: "INTEGER", nullable: false),
                    DOTNumber = table.Column<string>(type: "TEXT", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // DOTNumber is not unique at the database level; two dealer rows with the same
                    // number both insert, and Id remains the only enforced identity.
                    table.PrimaryKey("PK_DealerDOTs", x => x.Id);
                });

            // DeliveryCasings repeats every Casing column and appends seven more, of which
            // DeliveryNoteId is the only required one; the rest, including
            // TransferredCasingIdList, a list held in one TEXT value, may be null.
            // LoadTruckCasings and MoveCasingCasings carry this same set, so the three differ only
            // in table name.
            migrationBuilder.CreateTable(
                name: "DeliveryCasings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingOwnerLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingValue = table.Column<decimal>(type: "TEXT", nullable: true),
                    CollectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Comments = table.Column<string>(type: "TEXT", nullable: true),
                    CurrentBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CustomerReferenceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryBy = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DispatchedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DispatchedUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    DotYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    FinalBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    FinalTireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    HasPreprintedLogoOnLabel = table.Column<bool>(type: "INTEGER", nullable: true),
                    ImageUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsInCasingTransfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMountedWheel = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNew = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsReceivedByReceiver = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRegrooved = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsScrappedOnSite = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LastDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    LastRetreadedDOTYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    LastRetreadedWeekNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    Life = table.Column<int>(type: "INTEGER", nullable: true),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    MinimumRetreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    OriginalBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PhotoURL = table.Column<string>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionResult = table.Column<int>(type: "INTEGER", nullable: true),
                    ProductionTransferredAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionTransferredBy = table.Column<string>(type: "TEXT", nullable: true),
                    RFID = table.Column<string>(type: "TEXT", nullable: true),
                    RTDUnit = table.Column<string>(type: "TEXT", nullable: true),
                    ReceivedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ReceiverUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectCauseId = table.Column<int>(type: "INTEGER", nullable: true),
                    RejectComments = table.Column<string>(type: "TEXT", nullable: true),
                    RejectStationId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RejectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RemovalReasonId = table.Column<int>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RequestedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RequestedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadDOT = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadPatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    Scanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ScrapRuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    StatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    TireTag = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleNumber = table.Column<string>(type: "TEXT", nullable: true),
                    WheelType = table.Column<int>(type: "INTEGER", nullable: false),
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingTransferStatusId = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteId = table.Column<long>(type: "INTEGER", nullable: false),
                    DestinationBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    OriginalCasingStatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TransferredCasingId = table.Column<long>(type: "INTEGER", nullable: true),
                    TransferredCasingIdList = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id alone is the key, not Id with DeliveryNoteId, so the same Id cannot be
                    // stored under two DeliveryNoteId values; the second insert fails with a
                    // constraint error.
                    table.PrimaryKey("PK_DeliveryCasings", x => x.Id);
                });

            // DeliveryNoteId and Subject are required; Body, CustomerEmailAddress, DriverUserId
            // and LanguageCode may be null. It has no Recipients column, unlike the collector
            // history, and its UpdatedAt default comes from datetime('now'), which SQLite formats
            // as 'YYYY-MM-DD HH:MM:SS' in UTC without fractional seconds.
            migrationBuilder.CreateTable(
                name: "DeliveryEmailReportHistory",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Body = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerEmailAddress = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryNoteId = table.Column<long>(type: "INTEGER", nullable: false),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DriverUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    LanguageCode = table.Column<string>(type: "TEXT", nullable: true),
                    Subject = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Several history rows may point at the same DeliveryNoteId, because only Id
                    // is unique.
                    table.PrimaryKey("PK_DeliveryEmailReportHistory", x => x.Id);
                });

            // DeliveryNote's columns are repeated unchanged in LoadTruckDeliveryNotes,
            // MoveCasingDeliveryNotes and PendingDeliveryNotes. CreatedAt and UpdatedAt both
            // default to datetime('now'), so a row inserted without either gets the same UTC
            // timestamp in both. CreatedBy and UpdatedBy are required and declared with maxLength
            // 50, a length SQLite does not enforce on TEXT, so longer strings are still stored.
            migrationBuilder.CreateTable(
                name: "DeliveryNote",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingCount = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingGroup = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    DealerDOT = table.Column<string>(type: "TEXT", nullable: true),
                    DealerDOTName = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteNumber = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryNoteType = table.Column<int>(type: "INTEGER", nullable: false),
                    DestinationDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DriverId = table.Column<long>(type: "INTEGER", nullable: true),
                    ImportBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    InvoiceDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InvoiceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    OriginShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PickupDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RequestDeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SpecialInstruction = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true)
                },
                constraints: table =>
                {
                    // Version is a nullable BLOB declared with maxLength 8; the schema gives it no
                    // default and no trigger, so it holds only what the application writes, and
                    // SQLite does not check the 8-byte length.
                    table.PrimaryKey("PK_DeliveryNote", x => x.Id);
                });

            // Both signatures are kept as raw BLOBs beside the signer names, and every column
            // except the key and UpdatedAt may be null, so a row can hold just one of the two
            // signatures. UpdatedAt has no default here, so the writer must supply it.
            migrationBuilder.CreateTable(
                name: "DeliverySignatures",
                columns: table => new
                {
                    DeliveryNoteId = table.Column<long>(type: "INTEGER", nullable: false),
                    CustomerName = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerSignature = table.Column<byte[]>(type: "BLOB", nullable: true),
                    DriverName = table.Column<string>(type: "TEXT", nullable: true),
                    DriverSignature = table.Column<byte[]>(type: "BLOB", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The key is DeliveryNoteId itself, so each delivery note has at most one
                    // signature row; saving again for the same note has to update the existing
                    // row, because a second insert fails.
                    table.PrimaryKey("PK_DeliverySignatures", x => x.DeliveryNoteId);
                });

            // Name and Order are required and IsActive has no default, so an insert must give all
            // three; Order is an SQL keyword and needs quoting in hand-written SQL.
            migrationBuilder.CreateTable(
                name: "Dispositions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Order = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Nothing makes Order unique, so two dispositions can share a position, and a
                    // sort by Order alone leaves their relative order to SQLite.
                    table.PrimaryKey("PK_Dispositions", x => x.Id);
                });

            // YearYYYY and DisplayDOTYear are both nullable TEXT, so sorting by them in SQL is
            // alphabetical, which matches numeric order only while every value has the same number
            // of digits: '99' sorts after '100'.
            migrationBuilder.CreateTable(
                name: "DOTYears",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DisplayDOTYear = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    YearYYYY = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id is an INTEGER rowid key; the casing tables keep DotYearId and
                    // LastRetreadedDOTYearId as longs of the same type, but the schema does not
                    // tie them to it.
                    table.PrimaryKey("PK_DOTYears", x => x.Id);
                });

            // Name, RuleSetId and RuleSetName are required while RuleGroupId and RuleGroupName are
            // optional, so a rule can sit in a rule set without any group. The set and group names
            // are stored on each row beside their ids, so one name change touches every row of
            // that set or group. IsActive is required with no default.
            migrationBuilder.CreateTable(
                name: "FeatureToggleRules",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    RuleGroupId = table.Column<int>(type: "INTEGER", nullable: true),
                    RuleGroupName = table.Column<string>(type: "TEXT", nullable: true),
                    RuleSetId = table.Column<int>(type: "INTEGER", nullable: false),
                    RuleSetName = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is unique; nothing stops two rules with the same Name in one rule
                    // set, so a lookup by Name may return more than one row.
                    table.PrimaryKey("PK_FeatureToggleRules", x => x.Id);
                });

            // FinishedGoodsSnapshotDetails has the same columns, types and Autoincrement key as
            // CasingSnapshotDetails, again with no defaults on Deleted, CreatedAt or UpdatedAt;
            // IsRejected is nullable, while IsScanned and IsAddedAfterSnapshot are required.
            migrationBuilder.CreateTable(
                name: "FinishedGoodsSnapshotDetails",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingId = table.Column<long>(type: "INTEGER", nullable: false),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    DOTYear = table.Column<long>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsAddedAfterSnapshot = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsScanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RetreadPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    ScannedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ScannedBy = table.Column<string>(type: "TEXT", nullable: true),
                    ScannedLocationId = table.Column<int>(type: "INTEGER", nullable: false),
                    SnapshotId = table.Column<long>(type: "INTEGER", nullable: false),
                    Status = table.Column<long>(type: "INTEGER", nullable: true),
                    TimesRetreaded = table.Column<int>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", nullable: true),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // The autoincremented Id is counted separately from CasingSnapshotDetails in
                    // sqlite_sequence, so ids in the two tables may overlap and do not show which
                    // table a detail row belongs to.
                    table.PrimaryKey("PK_FinishedGoodsSnapshotDetails", x => x.Id);
                });

            // ScannedDetailQuantity is a required decimal and ScannedDetailWeight an optional one,
            // both stored as TEXT; SnapshotStatus, SnapshotType and OnlyProductionTransferredTires
            // are required with no default. LastDownloadDateTicks is a nullable INTEGER, unlike
            // the TEXT date columns, so comparing it in SQL is numeric.
            migrationBuilder.CreateTable(
                name: "InventorySnapshots",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    CreatedByName = table.Column<string>(type: "TEXT", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    LastDownloadDateTicks = table.Column<long>(type: "INTEGER", nullable: true),
                    OnlyProductionTransferredTires = table.Column<bool>(type: "INTEGER", nullable: false),
                    ReferenceNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    ScannedDetailQuantity = table.Column<decimal>(type: "TEXT", nullable: false),
                    ScannedDetailWeight = table.Column<decimal>(type: "TEXT", nullable: true),
                    SnapshotStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    SnapshotType = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Id has no Autoincrement, so SQLite assigns one only when an insert omits it;
                    // ReferenceNumber is a separate nullable int that is not unique.
                    table.PrimaryKey("PK_InventorySnapshots", x => x.Id);
                });

            // Code, Description, IsAvailableForRetreader and Order are required; Order is a byte,
            // so it holds 0–255, and as an SQL keyword it must be quoted in raw SQL. The casing
            // tables carry a required ItemCodeId long of the same type as this key.
            migrationBuilder.CreateTable(
                name: "ItemCodes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    IsAvailableForRetreader = table.Column<bool>(type: "INTEGER", nullable: false),
                    Order = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Code is not unique at the database level, so two item codes with the same
                    // Code both insert.
                    table.PrimaryKey("PK_ItemCodes", x => x.Id);
                });

            // Languages is the table that LanguageEntityConfiguration maps: the required LocaleId,
            // Deleted defaulting to false and UpdatedAt defaulting to datetime('now') match that
            // configuration, and DisplayLocaleName is the only optional column.
            migrationBuilder.CreateTable(
                name: "Languages",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DisplayLocaleName = table.Column<string>(type: "TEXT", nullable: true),
                    LocaleId = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // The mapping marks Id as never generated, so Entity Framework always puts the
                    // given Id into the INSERT; a repeated Id fails on this key instead of
                    // receiving a new rowid.
                    table.PrimaryKey("PK_Languages", x => x.Id);
                });

            // LoadTruckCasings has the same column set as DeliveryCasings, the Casing columns plus
            // the seven transfer columns with a required DeliveryNoteId. WheelType, TireSizeId,
            // ItemCodeId, RepairDesignationId, RetreadShopId and WorkOrderId are required without
            // defaults, so a row built from a Casing row must carry all of them.
            migrationBuilder.CreateTable(
                name: "LoadTruckCasings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingOwnerLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingValue = table.Column<decimal>(type: "TEXT", nullable: true),
                    CollectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Comments = table.Column<string>(type: "TEXT", nullable: true),
                    CurrentBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CustomerReferenceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryBy = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DispatchedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DispatchedUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    DotYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    FinalBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    FinalTireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    HasPreprintedLogoOnLabel = table.Column<bool>(type: "INTEGER", nullable: true),
                    ImageUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsInCasingTransfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMountedWheel = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNew = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsReceivedByReceiver = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRegrooved = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsScrappedOnSite = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LastDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    LastRetreadedDOTYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    LastRetreadedWeekNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    Life = table.Column<int>(type: "INTEGER", nullable: true),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    MinimumRetreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    OriginalBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PhotoURL = table.Column<string>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionResult = table.Column<int>(type: "INTEGER", nullable: true),
                    ProductionTransferredAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionTransferredBy = table.Column<string>(type: "TEXT", nullable: true),
                    RFID = table.Column<string>(type: "TEXT", nullable: true),
                    RTDUnit = table.Column<string>(type: "TEXT", nullable: true),
                    ReceivedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ReceiverUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectCauseId = table.Column<int>(type: "INTEGER", nullable: true),
                    RejectComments = table.Column<string>(type: "TEXT", nullable: true),
                    RejectStationId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RejectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RemovalReasonId = table.Column<int>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RequestedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RequestedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadDOT = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadPatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    Scanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ScrapRuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    StatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    TireTag = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleNumber = table.Column<string>(type: "TEXT", nullable: true),
                    WheelType = table.Column<int>(type: "INTEGER", nullable: false),
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingTransferStatusId = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteId = table.Column<long>(type: "INTEGER", nullable: false),
                    DestinationBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    OriginalCasingStatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TransferredCasingId = table.Column<long>(type: "INTEGER", nullable: true),
                    TransferredCasingIdList = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id alone, as in DeliveryCasings; the same Id can be present here
                    // and in DeliveryCasings at once, since each table keeps its own key.
                    table.PrimaryKey("PK_LoadTruckCasings", x => x.Id);
                });

            // Same columns as DeliveryNote. Status is a required byte and DeliveryNoteType a
            // required int, neither with a default, so every insert must set both; IsActive
            // defaults to true, and DeliveryNoteNumber, InvoiceNumber and all dates except
            // CreatedAt and UpdatedAt are optional.
            migrationBuilder.CreateTable(
                name: "LoadTruckDeliveryNotes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingCount = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingGroup = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    DealerDOT = table.Column<string>(type: "TEXT", nullable: true),
                    DealerDOTName = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteNumber = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryNoteType = table.Column<int>(type: "INTEGER", nullable: false),
                    DestinationDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DriverId = table.Column<long>(type: "INTEGER", nullable: true),
                    ImportBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    InvoiceDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InvoiceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    OriginShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PickupDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RequestDeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SpecialInstruction = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true)
                },
                constraints: table =>
                {
                    // Only Id is enforced; DeliveryNoteNumber is optional and not unique, so
                    // several notes may share a number or have none.
                    table.PrimaryKey("PK_LoadTruckDeliveryNotes", x => x.Id);
                });

            // Locations keeps its own address columns, separate from Accounts and
            // AccountLocations. Name and RetreadShopIds are required, the latter a list in one
            // TEXT value; IsDefault is a required flag without a default, and nothing in the
            // schema limits how many rows have it set, so more than one location may be marked
            // default.
            migrationBuilder.CreateTable(
                name: "Locations",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AddressLine1 = table.Column<string>(type: "TEXT", nullable: true),
                    AddressLine2 = table.Column<string>(type: "TEXT", nullable: true),
                    Alias = table.Column<string>(type: "TEXT", nullable: true),
                    CityId = table.Column<int>(type: "INTEGER", nullable: true),
                    CountryId = table.Column<int>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsDefault = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    PlaceName = table.Column<string>(type: "TEXT", nullable: true),
                    PostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    RegionId = table.Column<int>(type: "INTEGER", nullable: true),
                    RegionName = table.Column<string>(type: "TEXT", nullable: true),
                    RegionNameShort = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: false),
                    Type = table.Column<byte>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Type is a nullable byte, so it reads back as null or 0–255; Id is the only
                    // constraint on the table.
                    table.PrimaryKey("PK_Locations", x => x.Id);
                });

            // MoveCasingCasings again copies the DeliveryCasings columns exactly. Its dates
            // (CollectedAt, DeliveryAt, DispatchedAt, ProductionDate, ReceivedAt, RejectedAt and
            // the rest) are TEXT, which Microsoft.Data.Sqlite writes in a sortable 'yyyy-MM-dd
            // HH:mm:ss' form with optional fractions, and the datetime('now') default on UpdatedAt
            // gives the same form without fractions.
            migrationBuilder.CreateTable(
                name: "MoveCasingCasings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingOwnerLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingValue = table.Column<decimal>(type: "TEXT", nullable: true),
                    CollectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Comments = table.Column<string>(type: "TEXT", nullable: true),
                    CurrentBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CustomerReferenceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryBy = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DispatchedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DispatchedUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    DotYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    FinalBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    FinalTireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    HasPreprintedLogoOnLabel = table.Column<bool>(type: "INTEGER", nullable: true),
                    ImageUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsInCasingTransfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMountedWheel = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNew = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsReceivedByReceiver = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRegrooved = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsScrappedOnSite = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LastDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    LastRetreadedDOTYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    LastRetreadedWeekNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    Life = table.Column<int>(type: "INTEGER", nullable: true),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    MinimumRetreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    OriginalBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PhotoURL = table.Column<string>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionResult = table.Column<int>(type: "INTEGER", nullable: true),
                    ProductionTransferredAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionTransferredBy = table.Column<string>(type: "TEXT", nullable: true),
                    RFID = table.Column<string>(type: "TEXT", nullable: true),
                    RTDUnit = table.Column<string>(type: "TEXT", nullable: true),
                    ReceivedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ReceiverUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectCauseId = table.Column<int>(type: "INTEGER", nullable: true),
                    RejectComments = table.Column<string>(type: "TEXT", nullable: true),
                    RejectStationId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RejectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RemovalReasonId = table.Column<int>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RequestedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RequestedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadDOT = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadPatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    Scanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ScrapRuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    StatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    TireTag = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleNumber = table.Column<string>(type: "TEXT", nullable: true),
                    WheelType = table.Column<int>(type: "INTEGER", nullable: false),
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingTransferStatusId = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteId = table.Column<long>(type: "INTEGER", nullable: false),
                    DestinationBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    OriginalCasingStatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TransferredCasingId = table.Column<long>(type: "INTEGER", nullable: true),
                    TransferredCasingIdList = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The primary key is Id only; DeliveryNoteId is required but not indexed, so
                    // finding all casings of one note scans the table.
                    table.PrimaryKey("PK_MoveCasingCasings", x => x.Id);
                });

            // Same columns as DeliveryNote and its sibling tables; OriginShopId and
            // DestinationShopId are optional longs, DestinationDealerDOTId and
            // DestinationLocationId are optional ints, and RetreadShopId is the only required shop
            // id, so a note can be saved with no origin or destination at all.
            migrationBuilder.CreateTable(
                name: "MoveCasingDeliveryNotes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingCount = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingGroup = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    DealerDOT = table.Column<string>(type: "TEXT", nullable: true),
                    DealerDOTName = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteNumber = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryNoteType = table.Column<int>(type: "INTEGER", nullable: false),
                    DestinationDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DriverId = table.Column<long>(type: "INTEGER", nullable: true),
                    ImportBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    InvoiceDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InvoiceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    OriginShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PickupDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RequestDeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SpecialInstruction = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true)
                },
                constraints: table =>
                {
                    // Only Id is unique, and the ids are independent of those in DeliveryNote,
                    // LoadTruckDeliveryNotes and PendingDeliveryNotes, so the same Id may exist in
                    // several of these tables.
                    table.PrimaryKey("PK_MoveCasingDeliveryNotes", x => x.Id);
                });

            // Quantity and Weight are required decimals stored as TEXT and SnapshotId is a
            // required long; CushionGumId and PCTBrandPatternWidthId are both nullable, and the
            // schema does not require exactly one of them, so a row may have either, both or
            // neither. WaitingSync is required with no default, so every insert states it, and
            // CreatedBy and UpdatedBy are required with an unenforced maxLength of 50.
            migrationBuilder.CreateTable(
                name: "PCTInventoryDetails",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    CushionGumId = table.Column<long>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    PCTBrandPatternWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    Quantity = table.Column<decimal>(type: "TEXT", nullable: false),
                    SnapshotId = table.Column<long>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true),
                    WaitingSync = table.Column<bool>(type: "INTEGER", nullable: false),
                    Weight = table.Column<decimal>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id is unique; several detail rows may hold the same SnapshotId and
                    // CushionGumId, and nothing in the schema merges them.
                    table.PrimaryKey("PK_PCTInventoryDetails", x => x.Id);
                });

            // ComputerAverageWeight and ComputerStockLevel are optional decimals stored as TEXT,
            // RetreadShopId and SnapshotId are required longs, and the two
            // RetreadShopFavorite…MappingId columns are optional. WaitingSync is required without
            // a default, while IsActive defaults to true.
            migrationBuilder.CreateTable(
                name: "PCTInventorySnapshotDetails",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    ComputerAverageWeight = table.Column<decimal>(type: "TEXT", nullable: true),
                    ComputerStockLevel = table.Column<decimal>(type: "TEXT", nullable: true),
                    CushionGumId = table.Column<long>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    PCTBrandPatternWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadShopFavoriteCushionGumMappingId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadShopFavoritePCTMappingId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SnapshotId = table.Column<long>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    WaitingSync = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the row Id; no composite key over SnapshotId and the mapping ids
                    // exists, so a snapshot can hold several rows for one mapping.
                    table.PrimaryKey("PK_PCTInventorySnapshotDetails", x => x.Id);
                });

            // PCTBrandCode, PCTBrandId and PCTBrandName are required, so each pattern row carries
            // its brand's id, code and name together; PCTPatternCode, DisplayName, UniqueName and
            // RetreadShopIds may be null. IsIntermodal and IsMajor are required flags without
            // defaults.
            migrationBuilder.CreateTable(
                name: "PCTPatternMappings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsIntermodal = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMajor = table.Column<bool>(type: "INTEGER", nullable: false),
                    PCTBrandCode = table.Column<string>(type: "TEXT", nullable: false),
                    PCTBrandId = table.Column<long>(type: "INTEGER", nullable: false),
                    PCTBrandName = table.Column<string>(type: "TEXT", nullable: false),
                    PCTPatternCode = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: true),
                    UniqueName = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // UniqueName is optional and has no unique index; Id alone keeps rows
                    // distinct.
                    table.PrimaryKey("PK_PCTPatternMappings", x => x.Id);
                });

            // Each row pairs a required PCTPatternId with a required PCTWidthId, neither
            // constrained by a foreign key; RetreadShopIds is an optional list held in one TEXT
            // value, and IsActive defaults to true.
            migrationBuilder.CreateTable(
                name: "PCTPatternWidthMappings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    PCTPatternId = table.Column<long>(type: "INTEGER", nullable: false),
                    PCTWidthId = table.Column<long>(type: "INTEGER", nullable: false),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // No unique constraint covers the PCTPatternId and PCTWidthId pair, so the
                    // same pattern and width may be paired in several rows; only Id is unique.
                    table.PrimaryKey("PK_PCTPatternWidthMappings", x => x.Id);
                });

            // CushionGumKGPerMMCircumference and CushionGumLBPerINCircumference are independent
            // nullable decimals stored as TEXT, and the schema does not convert one into the
            // other. Name and PCTWidthCodeJALVIRIA are optional, and IsActive defaults to true.
            migrationBuilder.CreateTable(
                name: "PCTWidths",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    CushionGumKGPerMMCircumference = table.Column<decimal>(type: "TEXT", nullable: true),
                    CushionGumLBPerINCircumference = table.Column<decimal>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    PCTWidthCodeJALVIRIA = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Id is the only enforced value; a width row with no Name is allowed.
                    table.PrimaryKey("PK_PCTWidths", x => x.Id);
                });

            // PendingDeliveryNotes has the DeliveryNote column set in its own table, so taking a
            // note from here into another note table means inserting there and deleting here;
            // nothing in the schema moves or links the rows.
            migrationBuilder.CreateTable(
                name: "PendingDeliveryNotes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingCount = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingGroup = table.Column<byte>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    DealerDOT = table.Column<string>(type: "TEXT", nullable: true),
                    DealerDOTName = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteNumber = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryNoteType = table.Column<int>(type: "INTEGER", nullable: false),
                    DestinationDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    DestinationShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DriverId = table.Column<long>(type: "INTEGER", nullable: true),
                    ImportBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    InvoiceDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InvoiceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    OriginShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PickupDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RequestDeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SpecialInstruction = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true)
                },
                constraints: table =>
                {
                    // Keyed by Id alone; Version is an optional BLOB with maxLength 8 that the
                    // schema never fills.
                    table.PrimaryKey("PK_PendingDeliveryNotes", x => x.Id);
                });

            // ReceivingSessionCasings holds only ReceivingSiteId, CasingId, an optional Barcode
            // and a required ScanOrder, with none of the Deleted, IsActive or UpdatedAt columns
            // most tables have. ScanOrder has no default and no uniqueness, so two casings at one
            // site may share the same ScanOrder value.
            migrationBuilder.CreateTable(
                name: "ReceivingSessionCasings",
                columns: table => new
                {
                    ReceivingSiteId = table.Column<long>(type: "INTEGER", nullable: false),
                    CasingId = table.Column<long>(type: "INTEGER", nullable: false),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    ScanOrder = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the pair ReceivingSiteId and CasingId, so one casing can be
                    // listed once per site but under several sites, and inserting the same pair
                    // twice fails. A composite key is not a rowid alias, so SQLite keeps a
                    // separate unique index for it.
                    table.PrimaryKey("PK_ReceivingSessionCasings", x => new { x.ReceivingSiteId, x.CasingId });
                });

            // SQLite generates Id here (Autoincrement), and Deleted, IsActive and UpdatedAt have
            // no defaults, so an insert must supply them; Description, Grade and RetreaderId are
            // also required.
            migrationBuilder.CreateTable(
                name: "RetreaderCasingGrades",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    Grade = table.Column<string>(type: "TEXT", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    RetreaderId = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id is unique; the same Grade may appear twice for one RetreaderId.
                    table.PrimaryKey("PK_RetreaderCasingGrades", x => x.Id);
                });

            // RetreadRejectConditions repeats the Damage columns and adds a required
            // IsRetreadRejectCondition flag and a required RetreadShopIds list in one TEXT value;
            // both added columns lack defaults, so inserts must give them.
            migrationBuilder.CreateTable(
                name: "RetreadRejectConditions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Category = table.Column<byte>(type: "INTEGER", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Color = table.Column<string>(type: "TEXT", nullable: true),
                    DamageGroupId = table.Column<int>(type: "INTEGER", nullable: true),
                    DamageLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    Level = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    IsRetreadRejectCondition = table.Column<bool>(type: "INTEGER", nullable: false),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key, and its values are separate from those in Damage and
                    // TireRemovalReasons, so the same Id may appear in more than one of these
                    // tables.
                    table.PrimaryKey("PK_RetreadRejectConditions", x => x.Id);
                });

            // Each row ties a required CushionGumId to an optional RetreadShopId, with Stock and
            // AverageBoxWeight as optional decimals stored as TEXT and StockUnit as free text; the
            // schema does not restrict StockUnit to any set of values, so the unit of Stock is
            // known only from that text.
            migrationBuilder.CreateTable(
                name: "RetreadShopFavoriteCushionGumMappings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AverageBoxWeight = table.Column<decimal>(type: "TEXT", nullable: true),
                    CushionGumId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    LastActivityId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    Stock = table.Column<decimal>(type: "TEXT", nullable: true),
                    StockUnit = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // No unique constraint covers CushionGumId with RetreadShopId, so one shop may
                    // have several rows for the same cushion gum; LastActivityId is optional and
                    // unchecked.
                    table.PrimaryKey("PK_RetreadShopFavoriteCushionGumMappings", x => x.Id);
                });

            // Only PCTBrandPatternWidthId is required among the PCT ids; PCTBrandId, PCTPatternId
            // and PCTWidthId are optional and not checked against it. Weights and depths come in
            // paired units (NominalRollWeightKg and NominalRollWeightLbs, OTDmm and OTD32nd,
            // kgperm and lbperft), each stored on its own, so the schema keeps no conversion
            // between them; OTD32nd is an int while OTDmm is a decimal stored as TEXT.
            migrationBuilder.CreateTable(
                name: "RetreadShopFavoritePCTMappings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AverageRollWeight = table.Column<decimal>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsHotRetreading = table.Column<bool>(type: "INTEGER", nullable: true),
                    Labeling = table.Column<byte>(type: "INTEGER", nullable: true),
                    MinimumThreshold = table.Column<decimal>(type: "TEXT", nullable: true),
                    MinimumThresholdUnit = table.Column<string>(type: "TEXT", nullable: true),
                    NominalRollWeightKg = table.Column<decimal>(type: "TEXT", nullable: true),
                    NominalRollWeightLbs = table.Column<decimal>(type: "TEXT", nullable: true),
                    OTD32nd = table.Column<int>(type: "INTEGER", nullable: true),
                    OTDmm = table.Column<decimal>(type: "TEXT", nullable: true),
                    PCTBrandId = table.Column<long>(type: "INTEGER", nullable: true),
                    PCTBrandPatternWidthId = table.Column<long>(type: "INTEGER", nullable: false),
                    PCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    PCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreaderArticleNumber = table.Column<string>(type: "TEXT", nullable: true),
                    SAPNumberJALVIRIA = table.Column<string>(type: "TEXT", nullable: true),
                    SAPNumberRALLEVIA = table.Column<string>(type: "TEXT", nullable: true),
                    SS = table.Column<string>(type: "TEXT", nullable: true),
                    Stock = table.Column<decimal>(type: "TEXT", nullable: true),
                    StockUnit = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    kgperm = table.Column<decimal>(type: "TEXT", nullable: true),
                    lbperft = table.Column<decimal>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id is the only unique column; nothing prevents two rows with the same
                    // RetreadShopId and PCTBrandPatternWidthId.
                    table.PrimaryKey("PK_RetreadShopFavoritePCTMappings", x => x.Id);
                });

            // IPAddress and Name are optional TEXT with no format check, so an empty or malformed
            // address is stored as given; LabelFormat is a required int and RetreadShopId a
            // required long, both without defaults.
            migrationBuilder.CreateTable(
                name: "RetreadShopPrinters",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IPAddress = table.Column<string>(type: "TEXT", nullable: true),
                    LabelFormat = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Printers are identified by Id only; two printers in one shop may share an
                    // IPAddress.
                    table.PrimaryKey("PK_RetreadShopPrinters", x => x.Id);
                });

            // AutoSyncInterval, IsActive, IsProductionTransferInUse, NotifyAtCollection,
            // ShopTypeId and UniqueName are required without defaults, so an insert must give
            // each; ShopTypeId is a byte (0–255), ShopNumber an optional int and
            // ReportLanguageCode optional free text.
            migrationBuilder.CreateTable(
                name: "RetreadShops",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AutoSyncInterval = table.Column<int>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsProductionTransferInUse = table.Column<bool>(type: "INTEGER", nullable: false),
                    NotifyAtCollection = table.Column<bool>(type: "INTEGER", nullable: false),
                    ReportLanguageCode = table.Column<string>(type: "TEXT", nullable: true),
                    ShopNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    ShopTypeId = table.Column<byte>(type: "INTEGER", nullable: false),
                    UniqueName = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // The shop Id is an INTEGER key of the same long type as the RetreadShopId
                    // columns in the other tables, none of which are bound to it by a foreign key;
                    // UniqueName is required but not unique.
                    table.PrimaryKey("PK_RetreadShops", x => x.Id);
                });

            // Here RetreadShopId, not Id, is the key and carries the Autoincrement annotation,
            // while Id is an ordinary required integer without uniqueness. SizeIds is a required
            // list in one TEXT value and ProductGroupId is optional.
            migrationBuilder.CreateTable(
                name: "RetreadShopTireSizeMaps",
                columns: table => new
                {
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    ProductGroupId = table.Column<int>(type: "INTEGER", nullable: true),
                    SizeIds = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Because RetreadShopId is the key, the table holds at most one row per shop:
                    // a second insert for the same shop fails, and an insert that leaves
                    // RetreadShopId out gets a value from sqlite_sequence larger than any used
                    // before.
                    table.PrimaryKey("PK_RetreadShopTireSizeMaps", x => x.RetreadShopId);
                });

            // Each row combines a size, a brand, a pattern and a product with their names and
            // active or deleted flags, so the names are stored on every row. BrandId, PatternId
            // and ProductId are longs here, while TireSizeBrandPatterns stores its columns of
            // those names as ints; SizeId is an int in both, and ProductOTD is an optional decimal
            // stored as TEXT.
            migrationBuilder.CreateTable(
                name: "RetreadSizeBrandPatterns",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    BrandCode = table.Column<string>(type: "TEXT", nullable: false),
                    BrandId = table.Column<long>(type: "INTEGER", nullable: false),
                    BrandName = table.Column<string>(type: "TEXT", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsBrandActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsBrandDeleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPatternActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPatternDeleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    PatternId = table.Column<long>(type: "INTEGER", nullable: false),
                    PatternName = table.Column<string>(type: "TEXT", nullable: true),
                    ProductComment = table.Column<string>(type: "TEXT", nullable: true),
                    ProductId = table.Column<long>(type: "INTEGER", nullable: false),
                    ProductOTD = table.Column<decimal>(type: "TEXT", nullable: true),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: false),
                    SizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    SizeName = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Id is the only key; IsBrandDeleted and IsPatternDeleted are required flags
                    // apart from the row's own Deleted, which defaults to false, so a row can have
                    // Deleted false while its brand or pattern flag is set.
                    table.PrimaryKey("PK_RetreadSizeBrandPatterns", x => x.Id);
                });

            // ScpPreferences has the same columns as WheelTypes: Name and ResourceId are required
            // TEXT, IsActive is required without a default, Deleted defaults to false and
            // UpdatedAt to datetime('now').
            migrationBuilder.CreateTable(
                name: "ScpPreferences",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    ResourceId = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // ResourceId is required but not unique, so two preference rows may carry the
                    // same ResourceId.
                    table.PrimaryKey("PK_ScpPreferences", x => x.Id);
                });

            // Name and Order are required; Order is a byte, so 0–255, and as an SQL keyword it
            // needs quoting in raw SQL. IsActive defaults to true here, unlike Dispositions.
            migrationBuilder.CreateTable(
                name: "Stations",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Order = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is unique; stations sharing an Order value have no defined relative
                    // order when sorted by Order alone.
                    table.PrimaryKey("PK_Stations", x => x.Id);
                });

            // SyncMetadata has only a TEXT Id and a nullable DeltaToken stored as TEXT; a
            // DateTimeOffset is written together with its offset, so one instant saved under two
            // offsets gives two different strings, and SQL compares them as text, not as instants.
            migrationBuilder.CreateTable(
                name: "SyncMetadata",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    DeltaToken = table.Column<DateTimeOffset>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id is a TEXT key, so each distinct string has one row; storing a token again
                    // under the same Id has to update that row, because a second insert fails. A
                    // null DeltaToken is allowed.
                    table.PrimaryKey("PK_SyncMetadata", x => x.Id);
                });

            // TireRemovalReasons repeats the Damage columns and adds only a required
            // IsTireRemovalReason flag with no default; it has no RetreadShopIds column, unlike
            // RetreadRejectConditions.
            migrationBuilder.CreateTable(
                name: "TireRemovalReasons",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Category = table.Column<byte>(type: "INTEGER", nullable: false),
                    Code = table.Column<string>(type: "TEXT", nullable: false),
                    Color = table.Column<string>(type: "TEXT", nullable: true),
                    DamageGroupId = table.Column<int>(type: "INTEGER", nullable: true),
                    DamageLocationId = table.Column<int>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    Level = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    IsTireRemovalReason = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key; Code may repeat across rows, and a lookup by Code is not
                    // indexed.
                    table.PrimaryKey("PK_TireRemovalReasons", x => x.Id);
                });

            // Unlike RetreadSizeBrandPatterns, PatternName is required and RetreadShopIds optional
            // here, ProductGroupIds is a required list in one TEXT value, and
            // IsSizeInRetreaderSizeGroup is a required flag without a default. BrandCode,
            // BrandName and SizeName are required TEXT.
            migrationBuilder.CreateTable(
                name: "TireSizeBrandPatterns",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    BrandCode = table.Column<string>(type: "TEXT", nullable: false),
                    BrandId = table.Column<int>(type: "INTEGER", nullable: false),
                    BrandName = table.Column<string>(type: "TEXT", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsBrandActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsBrandDeleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPatternActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPatternDeleted = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsSizeInRetreaderSizeGroup = table.Column<bool>(type: "INTEGER", nullable: false),
                    PatternId = table.Column<int>(type: "INTEGER", nullable: false),
                    PatternName = table.Column<string>(type: "TEXT", nullable: false),
                    ProductGroupIds = table.Column<string>(type: "TEXT", nullable: false),
                    ProductId = table.Column<int>(type: "INTEGER", nullable: false),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: true),
                    SizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    SizeName = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is unique; no constraint prevents two rows with the same SizeId,
                    // BrandId and PatternId.
                    table.PrimaryKey("PK_TireSizeBrandPatterns", x => x.Id);
                });

            // Value, LocaleId and ResourceId are required TEXT, while ResourceSet, ResourceType
            // and MasterDataCodeId are optional. LocaleId is TEXT like the LocaleId in Languages,
            // but no foreign key ties the two.
            migrationBuilder.CreateTable(
                name: "Translations",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    LocaleId = table.Column<string>(type: "TEXT", nullable: false),
                    MasterDataCodeId = table.Column<long>(type: "INTEGER", nullable: true),
                    ResourceId = table.Column<string>(type: "TEXT", nullable: false),
                    ResourceSet = table.Column<string>(type: "TEXT", nullable: true),
                    ResourceType = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    Value = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Nothing makes LocaleId with ResourceId unique, so a lookup by that pair can
                    // return more than one row.
                    table.PrimaryKey("PK_Translations", x => x.Id);
                });

            // User has the same columns as Collectors; LanguageCode, RetreadShopIds and Username
            // are required TEXT with no default, and IsActive is a required flag, so a row missing
            // any of them is rejected by SQLite.
            migrationBuilder.CreateTable(
                name: "User",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    DefaultRetreadShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    Email = table.Column<string>(type: "TEXT", nullable: true),
                    FirstName = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    LanguageCode = table.Column<string>(type: "TEXT", nullable: false),
                    LastName = table.Column<string>(type: "TEXT", nullable: true),
                    MobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadShopIds = table.Column<string>(type: "TEXT", nullable: false),
                    RetreaderId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    Username = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key of this singular-named table; Username is not unique at
                    // the database level.
                    table.PrimaryKey("PK_User", x => x.Id);
                });

            // UserAccountLocationMapping pairs a required UserId with a required
            // AccountLocationId, with the same columns as UserFavoriteAccountLocationMappings;
            // IsActive defaults to true and Deleted to false.
            migrationBuilder.CreateTable(
                name: "UserAccountLocationMapping",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UserId = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // No unique constraint covers UserId and AccountLocationId, so the same pair
                    // may be stored in several rows with different Ids.
                    table.PrimaryKey("PK_UserAccountLocationMapping", x => x.Id);
                });

            // UserFavorite, UserFavoriteTireBrands, UserFavoriteTirePatterns and
            // UserFavoriteTireSizes share the same columns: a required AccountLocationId, ItemId
            // and Rank. Rank is a required int without a default, so each insert must give it, and
            // nothing keeps ranks unique or contiguous within one account location.
            migrationBuilder.CreateTable(
                name: "UserFavorite",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    ItemId = table.Column<long>(type: "INTEGER", nullable: false),
                    Rank = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is unique, so one ItemId can be listed twice for the same
                    // AccountLocationId with different Ranks.
                    table.PrimaryKey("PK_UserFavorite", x => x.Id);
                });

            // Same columns as UserAccountLocationMapping but in a separate table, so a UserId and
            // AccountLocationId pair can appear here without appearing there, and the other way
            // round.
            migrationBuilder.CreateTable(
                name: "UserFavoriteAccountLocationMappings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UserId = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // As in UserAccountLocationMapping, Id is the only key and duplicate user and
                    // location pairs are accepted.
                    table.PrimaryKey("PK_UserFavoriteAccountLocationMappings", x => x.Id);
                });

            // Columns match UserFavorite; sorting by Rank compares ints, and rows with equal Rank
            // have no defined order between them.
            migrationBuilder.CreateTable(
                name: "UserFavoriteTireBrands",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    ItemId = table.Column<long>(type: "INTEGER", nullable: false),
                    Rank = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is enforced; removing a favorite row does not change the Rank of the
                    // rows that remain.
                    table.PrimaryKey("PK_UserFavoriteTireBrands", x => x.Id);
                });

            // Same columns as UserFavorite; IsActive defaults to true and Deleted to false, so a
            // newly inserted row that omits both is active and not deleted.
            migrationBuilder.CreateTable(
                name: "UserFavoriteTirePatterns",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    ItemId = table.Column<long>(type: "INTEGER", nullable: false),
                    Rank = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Id is the only key, without Autoincrement, so an insert that omits Id
                    // receives one above the current maximum.
                    table.PrimaryKey("PK_UserFavoriteTirePatterns", x => x.Id);
                });

            // Same columns as UserFavorite; each favorite kind has its own table, so size
            // favorites keep their own Id space apart from brand and pattern favorites.
            migrationBuilder.CreateTable(
                name: "UserFavoriteTireSizes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    ItemId = table.Column<long>(type: "INTEGER", nullable: false),
                    Rank = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Only Id is unique; one ItemId can be a favorite for several account
                    // locations, one row each.
                    table.PrimaryKey("PK_UserFavoriteTireSizes", x => x.Id);
                });

            // Each row stores a nullable SettingName and SettingValue text pair for a required
            // UserId; values are plain TEXT, so numbers or flags are whatever text the writer
            // stored and must be converted when read.
            migrationBuilder.CreateTable(
                name: "UserSettings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    SettingName = table.Column<string>(type: "TEXT", nullable: true),
                    SettingValue = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UserId = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // No unique constraint covers UserId with SettingName, so one user may hold
                    // several rows for the same setting name.
                    table.PrimaryKey("PK_UserSettings", x => x.Id);
                });

            // WheelTypes has the ScpPreferences columns. The casing tables keep WheelType as a
            // required int and WorkOrders has a required DefaultWheelTypeId int, while this
            // table's Id is a long; the schema ties none of them together.
            migrationBuilder.CreateTable(
                name: "WheelTypes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    ResourceId = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')")
                },
                constraints: table =>
                {
                    // Id is the only key; Name and ResourceId are required but may repeat.
                    table.PrimaryKey("PK_WheelTypes", x => x.Id);
                });

            // WorkOrderCasings has exactly the Casing columns, without the transfer columns of the
            // delivery casing tables. WorkOrderId is required and not indexed, so reading all
            // casings of one work order scans the table, and WorkOrderNumber is a separate
            // optional int.
            migrationBuilder.CreateTable(
                name: "WorkOrderCasings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    AppliedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    Barcode = table.Column<string>(type: "TEXT", nullable: true),
                    CasingOwnerId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingOwnerLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingValue = table.Column<decimal>(type: "TEXT", nullable: true),
                    CollectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Comments = table.Column<string>(type: "TEXT", nullable: true),
                    CurrentBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CustomerReferenceNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeliveryAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryBy = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    DispatchedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DispatchedUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    DotWeek = table.Column<int>(type: "INTEGER", nullable: true),
                    DotYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    FinalBarcode = table.Column<string>(type: "TEXT", nullable: true),
                    FinalTireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    FinishedGoodItemTwoOrThreePartCode = table.Column<string>(type: "TEXT", nullable: true),
                    Grade = table.Column<string>(type: "TEXT", nullable: true),
                    HasPreprintedLogoOnLabel = table.Column<bool>(type: "INTEGER", nullable: true),
                    ImageUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsInCasingTransfer = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMountedWheel = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNew = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsReceivedByReceiver = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRegrooved = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsScrappedOnSite = table.Column<bool>(type: "INTEGER", nullable: false),
                    ItemCodeId = table.Column<long>(type: "INTEGER", nullable: false),
                    LastDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    LastRetreadedDOTYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    LastRetreadedWeekNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    Life = table.Column<int>(type: "INTEGER", nullable: true),
                    LineNumber = table.Column<short>(type: "INTEGER", nullable: true),
                    MinimumRetreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    OriginalBillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    PhotoURL = table.Column<string>(type: "TEXT", nullable: true),
                    ProductionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionResult = table.Column<int>(type: "INTEGER", nullable: true),
                    ProductionTransferredAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ProductionTransferredBy = table.Column<string>(type: "TEXT", nullable: true),
                    RFID = table.Column<string>(type: "TEXT", nullable: true),
                    RTDUnit = table.Column<string>(type: "TEXT", nullable: true),
                    ReceivedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ReceiverUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectCauseId = table.Column<int>(type: "INTEGER", nullable: true),
                    RejectComments = table.Column<string>(type: "TEXT", nullable: true),
                    RejectStationId = table.Column<long>(type: "INTEGER", nullable: true),
                    RejectedAt = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RejectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    RemovalReasonId = table.Column<int>(type: "INTEGER", nullable: true),
                    RepairDesignationId = table.Column<byte>(type: "INTEGER", nullable: false),
                    RequestedPCTPatternId = table.Column<long>(type: "INTEGER", nullable: true),
                    RequestedPCTWidthId = table.Column<long>(type: "INTEGER", nullable: true),
                    RetreadBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadDOT = table.Column<string>(type: "TEXT", nullable: true),
                    RetreadPatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    Scanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    ScrapRuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    StatusId = table.Column<long>(type: "INTEGER", nullable: true),
                    TireBrandId = table.Column<int>(type: "INTEGER", nullable: true),
                    TirePatternId = table.Column<int>(type: "INTEGER", nullable: true),
                    TireSerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    TireSizeId = table.Column<int>(type: "INTEGER", nullable: false),
                    TireTag = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    VehicleNumber = table.Column<string>(type: "TEXT", nullable: true),
                    WheelType = table.Column<int>(type: "INTEGER", nullable: false),
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Id alone is the key, so a row with a given Id can be present here and in
                    // Casing at the same time; the schema does not keep the two tables in step.
                    table.PrimaryKey("PK_WorkOrderCasings", x => x.Id);
                });

            // WorkOrders carries separate optional fleet and dealer account and location ids, each
            // a plain long, and a required WorkOrderTypeId short (−32768 to 32767) beside an
            // optional WorkOrderType text, with nothing in the schema keeping the two consistent.
            // DefaultWheelTypeId, IsForFleet, IsSystemGenerated, RetreadShopId and Status are
            // required without defaults, CreatedAt and UpdatedAt default to datetime('now'), and
            // IsActive defaults to true.
            migrationBuilder.CreateTable(
                name: "WorkOrders",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    BillingShopId = table.Column<long>(type: "INTEGER", nullable: true),
                    CollectionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CollectorUserId = table.Column<long>(type: "INTEGER", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    CustomerReferenceNo = table.Column<string>(type: "TEXT", nullable: true),
                    DealerAccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    DealerAccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    DefaultWheelTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DeviceInformation = table.Column<string>(type: "TEXT", nullable: true),
                    FleetAccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    FleetAccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    IsForFleet = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsMultiFleet = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSystemGenerated = table.Column<bool>(type: "INTEGER", nullable: false),
                    LeaveScpCasingsOnSite = table.Column<bool>(type: "INTEGER", nullable: true),
                    RequestDeliveryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RequestedCollectionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SpecialInstruction = table.Column<string>(type: "TEXT", nullable: true),
                    Status = table.Column<byte>(type: "INTEGER", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true),
                    WorkOrderNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    WorkOrderType = table.Column<string>(type: "TEXT", nullable: true),
                    WorkOrderTypeId = table.Column<short>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key; WorkOrderNumber is optional and not unique, and Version
                    // is an optional BLOB with a maxLength of 8 that SQLite does not enforce.
                    table.PrimaryKey("PK_WorkOrders", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "WorkOrderSignature",
                columns: table => new
                {
                    WorkOrderId = table.Column<long>(type: "INTEGER", nullable: false),
                    CollectorName = table.Column<string>(type: "TEXT", nullable: true),
                    CollectorSignature = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CustomerName = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerSignature = table.Column<byte[]>(type: "BLOB", nullable: true)
                },
                constraints: table =>
                {
                    // WorkOrderId is the key, so a work order has at most one signature row
                    // holding both the collector and the customer signature; every other column,
                    // including both BLOBs, is nullable, and unlike DeliverySignatures the table
                    // has no UpdatedAt column.
                    table.PrimaryKey("PK_WorkOrderSignature", x => x.WorkOrderId);
                });
        }
    }
}
