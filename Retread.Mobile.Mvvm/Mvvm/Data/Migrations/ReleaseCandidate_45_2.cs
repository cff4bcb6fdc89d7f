/*
 * Reverts a database schema change through Entity Framework Core's Down step: it drops six tables,
 * removes the UpdatedAt column from DeliverySignatures, renames a column in
 * DeliveryEmailReportHistory and re-adds two non-nullable columns with defaults.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    public partial class ReleaseCandidate_45_2 : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "CushionGums");

            migrationBuilder.DropTable(
                name: "InventorySnapshots");

            migrationBuilder.DropTable(
                name: "PCTInventoryDetails");

            migrationBuilder.DropTable(
                name: "PCTInventorySnapshotDetails");

            migrationBuilder.DropTable(
                name: "RetreadShopFavoriteCushionGumMappings");

            migrationBuilder.DropTable(
                name: "RetreadShopFavoritePCTMappings");

            migrationBuilder.DropColumn(
                name: "UpdatedAt",
                table: "DeliverySignatures");

            // The column is renamed to the spelling DriverUseId exactly as written, so any model
            // or query reading this table after rollback must use that name.
            migrationBuilder.RenameColumn(
                name: "DriverUserId",
                table: "DeliveryEmailReportHistory",
                newName: "DriverUseId");

            // Existing rows receive an empty string, because a non-nullable column added to a
            // table that already holds rows needs a default value.
            migrationBuilder.AddColumn<string>(
                name: "Recipients",
                table: "DeliveryEmailReportHistory",
                type: "TEXT",
                nullable: false,
                defaultValue: "");

            // The bool is stored as an INTEGER (0 or 1), and every existing casing row starts as
            // not delivered.
            migrationBuilder.AddColumn<bool>(
                name: "IsDelivered",
                table: "DeliveryCasings",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }
    }
}
