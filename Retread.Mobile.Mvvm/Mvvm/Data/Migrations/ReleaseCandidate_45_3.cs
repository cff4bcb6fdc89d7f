/*
 * An EF Core migration registered against RetreadMobileDbContext whose Up step makes no schema
 * change, while its Down step drops two snapshot-detail tables and removes the RepairDesignationId
 * and WaitingSync columns from several tables.
 */
namespace Retread.Mobile.Mvvm.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20240502153341_ReleaseCandidate_45_3")]
    public partial class ReleaseCandidate_45_3 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// EF Core runs this when the database is rolled back past this migration, applying the
        /// operations in the order they are written.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also discards every row it holds, so these snapshot details do not
            // survive a rollback.
            migrationBuilder.DropTable(
                name: "CasingSnapshotDetails");

            migrationBuilder.DropTable(
                name: "FinishedGoodsSnapshotDetails");

            // The drops below remove RepairDesignationId from four tables and WaitingSync from
            // two, along with any data in those columns.
            migrationBuilder.DropColumn(
                name: "RepairDesignationId",
                table: "WorkOrderCasings");

            migrationBuilder.DropColumn(
                name: "WaitingSync",
                table: "PCTInventorySnapshotDetails");

            migrationBuilder.DropColumn(
                name: "WaitingSync",
                table: "PCTInventoryDetails");

            migrationBuilder.DropColumn(
                name: "RepairDesignationId",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "RepairDesignationId",
                table: "DeliveryCasings");

            migrationBuilder.DropColumn(
                name: "RepairDesignationId",
                table: "Casing");
        }
    }
}
