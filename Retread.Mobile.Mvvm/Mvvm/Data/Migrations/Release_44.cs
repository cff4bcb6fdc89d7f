/*
 * Entity Framework Core migration whose Up leaves the schema unchanged and whose Down rolls the
 * database back by dropping four tables and several columns, then making DeliveryNoteNumber
 * required again in two tables. The steps in Down run in the order written when this migration is
 * reverted.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Retread.Mobile.Mvvm.Data.Migrations;
public partial class Release_44 : Migration
{
    /// <summary>
    /// InitialMigration already creates the tables and columns that Down removes.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping a table removes its rows too, so reverting past this migration loses any data
        // held in these four tables.
        migrationBuilder.DropTable(name: "LoadTruckCasings");

        migrationBuilder.DropTable(name: "Locations");

        migrationBuilder.DropTable(name: "PendingDeliveryNotes");

        migrationBuilder.DropTable(name: "RetreadShopPrinters");

        // Values stored in each dropped column are lost on rollback.
        migrationBuilder.DropColumn(name: "ImageUpdated", table: "WorkOrderCasings");

        migrationBuilder.DropColumn(name: "CreatedAt", table: "LoadTruckDeliveryNotes");

        migrationBuilder.DropColumn(name: "CreatedBy", table: "LoadTruckDeliveryNotes");

        migrationBuilder.DropColumn(name: "UpdatedBy", table: "LoadTruckDeliveryNotes");

        migrationBuilder.DropColumn(name: "Version", table: "LoadTruckDeliveryNotes");

        migrationBuilder.DropColumn(name: "CreatedAt", table: "DeliveryNote");

        migrationBuilder.DropColumn(name: "CreatedBy", table: "DeliveryNote");

        migrationBuilder.DropColumn(name: "UpdatedBy", table: "DeliveryNote");

        migrationBuilder.DropColumn(name: "Version", table: "DeliveryNote");

        migrationBuilder.DropColumn(name: "ImageUpdated", table: "Casing");

        migrationBuilder.DropColumn(name: "FleetKey", table: "AccountLocations");

        // Going back to non-nullable means rows that now hold null need a value, and defaultValue
        // supplies it.
        migrationBuilder.AlterColumn<string>(
            name: "DeliveryNoteNumber",
            table: "LoadTruckDeliveryNotes",
            type: "TEXT",
            nullable: false,
            defaultValue: "",
            oldClrType: typeof(string),
            oldType: "TEXT",
            oldNullable: true);

        // Same change for DeliveryNote, so both tables again require a DeliveryNoteNumber.
        migrationBuilder.AlterColumn<string>(
            name: "DeliveryNoteNumber",
            table: "DeliveryNote",
            type: "TEXT",
            nullable: false,
            defaultValue: "",
            oldClrType: typeof(string),
            oldType: "TEXT",
            oldNullable: true);
    }
}
