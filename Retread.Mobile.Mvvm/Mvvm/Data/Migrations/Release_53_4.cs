/*
 * Creates the local Claims table in the SQLite database, and Down removes it. Column types follow
 * the provider's storage: decimal and DateTime values are kept as TEXT, booleans and integer ids
 * as INTEGER, and Version as a nullable BLOB. Only two columns get store defaults, Deleted as
 * false and UpdatedAt as datetime('now'). These are the same two that Synced in
 * RetreadMobileDbContext sets for Claim. IsActive has none because Claim is configured without
 * activeByDefault. CreatedBy and UpdatedBy are NOT NULL, matching the IsRequired calls on Claim,
 * so SQLite rejects an insert that leaves either one null.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class Release_53_4 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Created without CasingId and the PCT ids, which Release_54_4 and Release_54_5 add.
            migrationBuilder.CreateTable(
                name: "Claims",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    AccountId = table.Column<long>(type: "INTEGER", nullable: true),
                    AccountLocationId = table.Column<long>(type: "INTEGER", nullable: true),
                    AverageTreadRemaining = table.Column<decimal>(type: "TEXT", nullable: true),
                    CasingPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    Cause = table.Column<string>(type: "TEXT", nullable: true),
                    ClaimAdjustmentType = table.Column<string>(type: "TEXT", nullable: true),
                    ClaimAdjustmentTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    ClaimDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ClaimNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    ClaimStatusId = table.Column<int>(type: "INTEGER", nullable: true),
                    Code = table.Column<int>(type: "INTEGER", nullable: true),
                    Condition = table.Column<long>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    CustomerAccountName = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerAddressLine1 = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerAddressLine2 = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerPlaceName = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerPostalCode = table.Column<string>(type: "TEXT", nullable: true),
                    CustomerRegionName = table.Column<string>(type: "TEXT", nullable: true),
                    Deleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    DemountingDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EndOfLifeTreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    FailureDamageCategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    FailureDamageId = table.Column<int>(type: "INTEGER", nullable: true),
                    FleetDepotId = table.Column<int>(type: "INTEGER", nullable: true),
                    FleetId = table.Column<int>(type: "INTEGER", nullable: true),
                    InspectionDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNoStoreAdjustment = table.Column<bool>(type: "INTEGER", nullable: false),
                    JobCardId = table.Column<long>(type: "INTEGER", nullable: false),
                    LastRetreadedDOTYearId = table.Column<long>(type: "INTEGER", nullable: true),
                    LastRetreadedWeekNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    ManufacturingDealerDOTId = table.Column<int>(type: "INTEGER", nullable: true),
                    MountingDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    OriginalTreadDepth = table.Column<decimal>(type: "TEXT", nullable: true),
                    PCTBrandPatternWidthMappingId = table.Column<long>(type: "INTEGER", nullable: true),
                    PercentAdjustmentDue = table.Column<decimal>(type: "TEXT", nullable: true),
                    PercentTreadRemaining = table.Column<decimal>(type: "TEXT", nullable: true),
                    PostClaimActionId = table.Column<int>(type: "INTEGER", nullable: true),
                    RTD = table.Column<decimal>(type: "TEXT", nullable: true),
                    RepairPrice = table.Column<decimal>(type: "TEXT", nullable: true),
                    RetreadShopId = table.Column<long>(type: "INTEGER", nullable: false),
                    SurrogateId = table.Column<int>(type: "INTEGER", nullable: false),
                    TreadRemainingReading1 = table.Column<decimal>(type: "TEXT", nullable: true),
                    TreadRemainingReading2 = table.Column<decimal>(type: "TEXT", nullable: true),
                    TreadRemainingReading3 = table.Column<decimal>(type: "TEXT", nullable: true),
                    TreadRemainingReading4 = table.Column<decimal>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UpdatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    ValidFrom = table.Column<DateTime>(type: "TEXT", nullable: false),
                    ValidTo = table.Column<DateTime>(type: "TEXT", nullable: false),
                    Version = table.Column<byte[]>(type: "BLOB", nullable: true)
                },
                constraints: table =>
                {
                    // The key is Id alone and has no Sqlite:Autoincrement annotation, so a claim's
                    // id is whatever value the app writes, as Synced's ValueGeneratedNever
                    // expects. UpsertInterceptor looks up an already stored claim by this key:
                    // saving an added Claim with Id 42 when row 42 exists becomes an UPDATE of
                    // that row instead of a failing INSERT. No index or foreign key is declared,
                    // so AccountId, JobCardId, ClaimAdjustmentTypeId and the other ids are plain
                    // values that SQLite never checks against another table.
                    table.PrimaryKey("PK_Claims", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting this step deletes the Claims table and every claim stored locally.
            migrationBuilder.DropTable(
                name: "Claims");
        }
    }
}
