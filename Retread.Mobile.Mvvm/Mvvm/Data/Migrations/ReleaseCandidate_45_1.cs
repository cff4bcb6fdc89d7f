/*
 * Schema migration for the app's local SQLite database, applied by Entity Framework Core through
 * the Up method of a Migration subclass bound to RetreadMobileDbContext. Up runs in one pass: it
 * first removes the PhotoBytes column from WorkOrderCasings, then creates four new tables for
 * delivery casings, delivery email report history, delivery signatures and dispositions. Column
 * types follow SQLite storage classes, so whole numbers and booleans become INTEGER, strings,
 * decimals and DateTime values become TEXT, and raw bytes become BLOB. None of the new tables
 * declares a foreign key, so they depend on no other table and the order in which they are created
 * carries no constraint.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20240404134032_ReleaseCandidate_45_1")]
    public partial class ReleaseCandidate_45_1 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any bytes stored in it for existing WorkOrderCasings
            // rows, and nothing in Up copies them elsewhere first. The DeliveryCasings table
            // created next likewise has a PhotoFileName text column and no byte column for photos.
            migrationBuilder.DropColumn(
                name: "PhotoBytes",
                table: "WorkOrderCasings");

            // Each DeliveryCasings row is keyed by Id. DeliveryId and ManagementGroupId are plain
            // required numbers with no foreign key, so the database does not check that the
            // referenced rows exist. Most columns are nullable, but the non-null ones without a
            // default, such as ProductCategoryId, Column13, Column62, Column72 and the
            // UploadFailed, TbbTagsScanned and RegrooveOverride flags, must be supplied on every
            // insert. Decimals such as InitialRemovalCost and Column58 are stored as TEXT, so
            // their digits are kept exactly, but SQL comparisons on them are string comparisons:
            // for example, '10.5' sorts before '9'.
            migrationBuilder.CreateTable(
                name: "DeliveryCasings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    DeliveryId = table.Column<long>(type: "INTEGER", nullable: false),
                    ManagementGroupId = table.Column<long>(type: "INTEGER", nullable: false),
                    ManufacturerId = table.Column<int>(type: "INTEGER", nullable: true),
                    ProductCategoryId = table.Column<int>(type: "INTEGER", nullable: false),
                    RetreadMethodId = table.Column<int>(type: "INTEGER", nullable: true),
                    SizeId = table.Column<long>(type: "INTEGER", nullable: true),
                    SortOrder = table.Column<long>(type: "INTEGER", nullable: true),
                    Column09 = table.Column<long>(type: "INTEGER", nullable: true),
                    RemovalReasonId = table.Column<int>(type: "INTEGER", nullable: true),
                    RetreaderCode = table.Column<string>(type: "TEXT", nullable: true),
                    TreadDesignId = table.Column<int>(type: "INTEGER", nullable: true),
                    Column13 = table.Column<long>(type: "INTEGER", nullable: false),
                    StockNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    InitialRemovalCost = table.Column<decimal>(type: "TEXT", nullable: true),
                    CasingTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    Column17 = table.Column<long>(type: "INTEGER", nullable: true),
                    CasingCode = table.Column<string>(type: "TEXT", nullable: true),
                    SizeText = table.Column<string>(type: "TEXT", nullable: true),
                    RemovalReasonText = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    Column22 = table.Column<long>(type: "INTEGER", nullable: true),
                    PhotoFileName = table.Column<string>(type: "TEXT", nullable: true),
                    IsBuffable = table.Column<bool>(type: "INTEGER", nullable: true),
                    UploadFailed = table.Column<bool>(type: "INTEGER", nullable: false),
                    TbbTagsScanned = table.Column<bool>(type: "INTEGER", nullable: false),
                    RegrooveOverride = table.Column<bool>(type: "INTEGER", nullable: false),
                    Column28 = table.Column<long>(type: "INTEGER", nullable: true),
                    ManufactureDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Column30 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column31 = table.Column<long>(type: "INTEGER", nullable: true),
                    SyncKey = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ConsignorPlantCode = table.Column<string>(type: "TEXT", nullable: true),
                    DotNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Column35 = table.Column<string>(type: "TEXT", nullable: true),
                    RegrooveTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    Column37 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column38 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Column39 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column40 = table.Column<string>(type: "TEXT", nullable: true),
                    Column41 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Column42 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Column43 = table.Column<string>(type: "TEXT", nullable: true),
                    Column44 = table.Column<string>(type: "TEXT", nullable: true),
                    Column45 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column46 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column47 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column48 = table.Column<int>(type: "INTEGER", nullable: true),
                    Column49 = table.Column<int>(type: "INTEGER", nullable: true),
                    Column50 = table.Column<bool>(type: "INTEGER", nullable: true),
                    Column51 = table.Column<string>(type: "TEXT", nullable: true),
                    Column52 = table.Column<string>(type: "TEXT", nullable: true),
                    Column53 = table.Column<bool>(type: "INTEGER", nullable: false),
                    Column54 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column55 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column56 = table.Column<short>(type: "INTEGER", nullable: true),
                    Column57 = table.Column<bool>(type: "INTEGER", nullable: false),
                    Column58 = table.Column<decimal>(type: "TEXT", nullable: true),
                    Column59 = table.Column<int>(type: "INTEGER", nullable: true),
                    Column60 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Column61 = table.Column<string>(type: "TEXT", nullable: true),
                    Column62 = table.Column<int>(type: "INTEGER", nullable: false),
                    Column63 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Column64 = table.Column<string>(type: "TEXT", nullable: true),
                    Column65 = table.Column<int>(type: "INTEGER", nullable: true),
                    Column66 = table.Column<int>(type: "INTEGER", nullable: true),
                    Column67 = table.Column<int>(type: "INTEGER", nullable: true),
                    Column68 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column69 = table.Column<bool>(type: "INTEGER", nullable: false),
                    Column70 = table.Column<bool>(type: "INTEGER", nullable: false),
                    Column71 = table.Column<bool>(type: "INTEGER", nullable: false),
                    Column72 = table.Column<long>(type: "INTEGER", nullable: false),
                    Column73 = table.Column<long>(type: "INTEGER", nullable: true),
                    Column74 = table.Column<byte>(type: "INTEGER", nullable: true),
                    Column75 = table.Column<string>(type: "TEXT", nullable: true),
                    Column76 = table.Column<long>(type: "INTEGER", nullable: true),
                    LastModified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    WasHandResearched = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    TbbAvailable = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true)
                },
                constraints: table =>
                {
                    // The primary key is the single Id column. LastModified, WasHandResearched and
                    // TbbAvailable are the only columns here with database defaults. An insert
                    // that leaves them out gets the current UTC time from SQLite's
                    // datetime('now'), in the form YYYY-MM-DD HH:MM:SS, then false and true
                    // respectively.
                    table.PrimaryKey("PK_DeliveryCasings", x => x.Id);
                });

            // Each row ties a required OperatorId to an optional DeliveryId and EmailAddress, so a
            // row can exist with no delivery at all. ReportCopy and Column07 are the only required
            // text columns. Timestamp falls back to datetime('now') and UploadFailed to false when
            // an insert omits them.
            migrationBuilder.CreateTable(
                name: "DeliveryEmailReportHistory",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    OperatorId = table.Column<long>(type: "INTEGER", nullable: false),
                    DeliveryId = table.Column<long>(type: "INTEGER", nullable: true),
                    EmailAddress = table.Column<string>(type: "TEXT", nullable: true),
                    ReportCopy = table.Column<string>(type: "TEXT", nullable: false),
                    Column06 = table.Column<string>(type: "TEXT", nullable: true),
                    Column07 = table.Column<string>(type: "TEXT", nullable: false),
                    Column08 = table.Column<string>(type: "TEXT", nullable: true),
                    Column09 = table.Column<string>(type: "TEXT", nullable: true),
                    Timestamp = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    UploadFailed = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    // The key is Id alone, and no unique index is created, so several rows may
                    // share the same DeliveryId, OperatorId or EmailAddress.
                    table.PrimaryKey("PK_DeliveryEmailReportHistory", x => x.Id);
                });

            // The driver's signature and the consignor representative's signature are each held in
            // both a TEXT column and a BLOB column. All four are nullable, so a row can record one
            // signer, both or neither, and the text and byte forms of one signature are not
            // required to be present together.
            migrationBuilder.CreateTable(
                name: "DeliverySignatures",
                columns: table => new
                {
                    DeliveryNoteId = table.Column<long>(type: "INTEGER", nullable: false),
                    DeliveryDriverSignature = table.Column<string>(type: "TEXT", nullable: true),
                    DeliveryDriverSignatureBytes = table.Column<byte[]>(type: "BLOB", nullable: true),
                    ConsignorRepresentativeSignature = table.Column<string>(type: "TEXT", nullable: true),
                    ConsignorRepresentativeSignatureBytes = table.Column<byte[]>(type: "BLOB", nullable: true)
                },
                constraints: table =>
                {
                    // The key is DeliveryNoteId rather than a separate Id, so the table holds at
                    // most one signature row per delivery note. Inserting a second row for the
                    // same note fails with a primary key conflict instead of adding another row.
                    table.PrimaryKey("PK_DeliverySignatures", x => x.DeliveryNoteId);
                });

            // Description and SortOrder are both required. ModifiedOffline defaults to false when
            // omitted, but NeverQueued is NOT NULL with no default, so every insert must give it a
            // value explicitly or SQLite rejects the row.
            migrationBuilder.CreateTable(
                name: "Dispositions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    SortOrder = table.Column<int>(type: "INTEGER", nullable: false),
                    LastModified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    ModifiedOffline = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    NeverQueued = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key and SortOrder is not unique, so two dispositions can
                    // share the same SortOrder value. Their relative order then depends on any
                    // further ordering a query adds.
                    table.PrimaryKey("PK_Dispositions", x => x.Id);
                });
        }
    }
}
