/*
 * An Entity Framework Core migration whose Up step extends a SQLite schema: it adds a required
 * boolean flag to the existing RetreadShops table, then creates the MoveCasingCasings and
 * MoveCasingDeliveryNotes tables. The DbContext attribute ties it to RetreadMobileDbContext, and
 * the timestamped Migration id fixes where it runs among the other migrations. The three
 * operations are independent. None declares a foreign key or index, so the many *_Id columns are
 * plain integers that the database never checks against other tables. Store types follow the
 * SQLite provider's mapping: bool, integer and byte values become INTEGER, DateTime and decimal
 * become TEXT, and byte[] becomes BLOB.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20240826141543_ReleaseCandidate_47_2")]
    public partial class ReleaseCandidate_47_2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite can only add a NOT NULL column through ALTER TABLE when the column has a
            // non-null default. The defaultValue of false is stored as 0, so every shop row that
            // exists when the migration runs reads as not using production transfer until it is
            // updated.
            migrationBuilder.AddColumn<bool>(
                name: "IsProductionTransferInUse",
                table: "RetreadShops",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Each column's C# type (int, long, short, byte, bool) only decides how the value is
            // read back into .NET. SQLite stores all of them as 64-bit INTEGER, so an int column
            // such as Customer_Id and a long column such as Pattern_Id hold the same kind of value
            // on disk. Decimal columns such as InflationPressure and BuffedDiameter are stored as
            // TEXT, so comparing or ordering them in SQL follows text rules rather than numeric
            // ones; for example, '10.5' sorts before '9.0'. Non-nullable columns without a
            // default, such as CompanyNumber, ShopNumber, CasingNumber, JobNumber and the Is*
            // flags, must be given on every insert, or the NOT NULL constraint rejects the row.
            // Only the last three columns have defaults. Created falls back to SQLite's
            // datetime('now'), which gives UTC text shaped like 2024-01-31 13:45:00. IsDeleted
            // falls back to 0. ExportedToRetreadPro falls back to 1, so a row inserted without
            // that value counts as already exported. LastUpdated here is nullable and has no
            // default.
            migrationBuilder.CreateTable(
                name: "MoveCasingCasings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    CompanyNumber = table.Column<long>(type: "INTEGER", nullable: false),
                    ShopNumber = table.Column<long>(type: "INTEGER", nullable: false),
                    Customer_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    CasingNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    Brand_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    Pattern_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Design_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Tread_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Ply_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    DotNumber = table.Column<string>(type: "TEXT", nullable: true),
                    TreadDepth = table.Column<int>(type: "INTEGER", nullable: true),
                    JobNumber = table.Column<long>(type: "INTEGER", nullable: false),
                    RetreadCount = table.Column<int>(type: "INTEGER", nullable: true),
                    InflationPressure = table.Column<decimal>(type: "TEXT", nullable: true),
                    Position_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    Vehicle_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    FleetNumber = table.Column<string>(type: "TEXT", nullable: true),
                    RegistrationNumber = table.Column<string>(type: "TEXT", nullable: true),
                    OrderNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    Inspection_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    InspectionResult = table.Column<string>(type: "TEXT", nullable: true),
                    IsRepairable = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsWarranty = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRush = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsRejected = table.Column<bool>(type: "INTEGER", nullable: false),
                    RejectionReason_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Rejected = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RejectedBy_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Repair_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Repaired = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RepairedBy = table.Column<string>(type: "TEXT", nullable: true),
                    RepairNotes = table.Column<string>(type: "TEXT", nullable: true),
                    SkiveNotes = table.Column<string>(type: "TEXT", nullable: true),
                    PatchCount = table.Column<int>(type: "INTEGER", nullable: true),
                    Builder_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Built = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Curing_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    CuringNotes = table.Column<string>(type: "TEXT", nullable: true),
                    CuringStarted = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CuringEnded = table.Column<DateTime>(type: "TEXT", nullable: true),
                    FinalInspectionBy = table.Column<string>(type: "TEXT", nullable: true),
                    FinalInspectionNotes = table.Column<string>(type: "TEXT", nullable: true),
                    WarehouseLocation_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    MoveCasingDeliveryNoteFrom_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    MoveCasingDeliveryNoteTo_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Casing_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    Size_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    OnMrIndex = table.Column<bool>(type: "INTEGER", nullable: true),
                    SerialNumber = table.Column<string>(type: "TEXT", nullable: true),
                    BarCode = table.Column<string>(type: "TEXT", nullable: true),
                    IsPreExisting = table.Column<bool>(type: "INTEGER", nullable: false),
                    OriginatingCompanyNumber = table.Column<long>(type: "INTEGER", nullable: true),
                    OriginatingShopNumber = table.Column<long>(type: "INTEGER", nullable: true),
                    RETPlyRating_Id = table.Column<short>(type: "INTEGER", nullable: true),
                    IsEll = table.Column<bool>(type: "INTEGER", nullable: false),
                    BuffedDiameter = table.Column<decimal>(type: "TEXT", nullable: true),
                    LocationInWarehouse_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    MrPassed = table.Column<DateTime>(type: "TEXT", nullable: true),
                    MrPassedBy = table.Column<string>(type: "TEXT", nullable: true),
                    PatchesProvided = table.Column<int>(type: "INTEGER", nullable: false),
                    MrFailed = table.Column<DateTime>(type: "TEXT", nullable: true),
                    MrFailedBy = table.Column<string>(type: "TEXT", nullable: true),
                    MrFailedReason_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    Grade_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    Classification_Id = table.Column<int>(type: "INTEGER", nullable: true),
                    CustomerCasing_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    IsScrapped = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsReturned = table.Column<bool>(type: "INTEGER", nullable: false),
                    CasingState = table.Column<byte>(type: "INTEGER", nullable: false),
                    Revision = table.Column<long>(type: "INTEGER", nullable: false),
                    CreatedBy_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Source = table.Column<byte>(type: "INTEGER", nullable: true),
                    ErrorImportingToRetreadPro = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedBy_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    LastUpdated = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    ExportedToRetreadPro = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true)
                },
                constraints: table =>
                {
                    // The key is the single Id column, declared INTEGER. In SQLite that makes Id
                    // an alias of the rowid, so an insert that leaves Id out gets the next rowid.
                    // Supplying an existing Id fails on the primary-key constraint.
                    table.PrimaryKey("PK_MoveCasingCasings", x => x.Id);
                });

            // Delivery notes use a long Id. This matches the long MoveCasingDeliveryNoteFrom_Id
            // and MoveCasingDeliveryNoteTo_Id columns on MoveCasingCasings, but nothing in the
            // schema links the two tables, so a casing can name a note Id that does not exist.
            // CreatedBy and LastUpdatedBy are required and have no default, so every insert must
            // supply them. Their maxLength of 50 is recorded in the model, but SQLite does not
            // enforce TEXT lengths, so longer strings are still stored if written directly. The
            // same applies to the 8-byte maxLength on the CreationGuid BLOB. Unlike the casing
            // table, LastUpdated here is non-nullable and defaults to datetime('now'), as Created
            // does, so a new note starts with matching creation and update times.
            // ExportedToRetreadPro again defaults to true. PalletNumber and DeliveryNoteState are
            // required and have no default.
            migrationBuilder.CreateTable(
                name: "MoveCasingDeliveryNotes",
                columns: table => new
                {
                    Id = table.Column<long>(type: "INTEGER", nullable: false),
                    DeliveryNoteNumber = table.Column<long>(type: "INTEGER", nullable: false),
                    Carrier_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    CarrierName = table.Column<string>(type: "TEXT", nullable: true),
                    DispatchLocation_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    ReceivingLocation_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    Dispatched = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Received = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeliveryNoteState = table.Column<byte>(type: "INTEGER", nullable: false),
                    WaybillNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Loaded = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LoadNumber = table.Column<string>(type: "TEXT", nullable: true),
                    PalletNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    DispatchedBy_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    ReceivedBy_Id = table.Column<long>(type: "INTEGER", nullable: true),
                    ImportedToRetreadProNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    ErrorImportingToRetreadPro = table.Column<string>(type: "TEXT", nullable: true),
                    ImportedToRetreadPro = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ReceivedCount = table.Column<int>(type: "INTEGER", nullable: true),
                    ExportState = table.Column<byte>(type: "INTEGER", nullable: true),
                    Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    IsDeleted = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: false),
                    ExportedToRetreadPro = table.Column<bool>(type: "INTEGER", nullable: false, defaultValue: true),
                    CreatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    LastUpdated = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    LastUpdatedBy = table.Column<string>(type: "TEXT", maxLength: 50, nullable: false),
                    CreationGuid = table.Column<byte[]>(type: "BLOB", maxLength: 8, nullable: true)
                },
                constraints: table =>
                {
                    // A single-column INTEGER key, as on MoveCasingCasings, so Id is again a rowid
                    // alias. DeliveryNoteNumber has no unique constraint, so the database accepts
                    // two notes with the same number.
                    table.PrimaryKey("PK_MoveCasingDeliveryNotes", x => x.Id);
                });
        }
    }
}
