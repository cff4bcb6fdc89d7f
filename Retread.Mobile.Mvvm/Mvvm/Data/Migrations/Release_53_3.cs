/*
 * Adds four nullable columns to each of five casing tables (WorkOrderCasings, MoveCasingCasings,
 * LoadTruckCasings, DeliveryCasings and Casing): LoadIndex1, LoadIndex2 and SpeedSymbol as text,
 * and MudSnowAlpineLabeling as an integer. Up adds the twenty columns one table at a time. Down
 * drops the same twenty, in the same table order, to return the schema to its state before this
 * migration. The attributes tie the class to RetreadMobileDbContext, and EF Core uses the
 * migration id to order it among the other migrations.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20250804113115_Release_53_3")]
    public partial class Release_53_3 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every new column is nullable, so existing WorkOrderCasings rows get NULL and no
            // default value is needed. A non-nullable column would need a default before rows that
            // already exist could take it.
            migrationBuilder.AddColumn<string>(
                name: "LoadIndex1",
                table: "WorkOrderCasings",
                type: "TEXT",
                nullable: true);

            // LoadIndex2 sits beside LoadIndex1 as a second text field, so a casing can carry two
            // load index values or leave either one NULL.
            migrationBuilder.AddColumn<string>(
                name: "LoadIndex2",
                table: "WorkOrderCasings",
                type: "TEXT",
                nullable: true);

            // MudSnowAlpineLabeling is a nullable int, so NULL (never set) stays distinct from 0.
            // If the model maps it to an enum, the stored integer is that enum's underlying value.
            migrationBuilder.AddColumn<int>(
                name: "MudSnowAlpineLabeling",
                table: "WorkOrderCasings",
                type: "INTEGER",
                nullable: true);

            // SpeedSymbol is kept as text like the load indexes, and has no length limit at this
            // level.
            migrationBuilder.AddColumn<string>(
                name: "SpeedSymbol",
                table: "WorkOrderCasings",
                type: "TEXT",
                nullable: true);

            // MoveCasingCasings gets the same four columns with the same types, so a casing's
            // values can be carried through this table without conversion.
            migrationBuilder.AddColumn<string>(
                name: "LoadIndex1",
                table: "MoveCasingCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LoadIndex2",
                table: "MoveCasingCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "MudSnowAlpineLabeling",
                table: "MoveCasingCasings",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SpeedSymbol",
                table: "MoveCasingCasings",
                type: "TEXT",
                nullable: true);

            // LoadTruckCasings repeats the set. The tables are handled alike, so adding a column
            // to one table and not the others would break the symmetry the model snapshot expects.
            migrationBuilder.AddColumn<string>(
                name: "LoadIndex1",
                table: "LoadTruckCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LoadIndex2",
                table: "LoadTruckCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "MudSnowAlpineLabeling",
                table: "LoadTruckCasings",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SpeedSymbol",
                table: "LoadTruckCasings",
                type: "TEXT",
                nullable: true);

            // DeliveryCasings gets the same four columns, which keeps every casing-related table
            // in step.
            migrationBuilder.AddColumn<string>(
                name: "LoadIndex1",
                table: "DeliveryCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LoadIndex2",
                table: "DeliveryCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "MudSnowAlpineLabeling",
                table: "DeliveryCasings",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SpeedSymbol",
                table: "DeliveryCasings",
                type: "TEXT",
                nullable: true);

            // Load indexes are stored as TEXT, so sorting or comparing them in the database is
            // textual: "100" sorts before "91".
            migrationBuilder.AddColumn<string>(
                name: "LoadIndex1",
                table: "Casing",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "LoadIndex2",
                table: "Casing",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "MudSnowAlpineLabeling",
                table: "Casing",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "SpeedSymbol",
                table: "Casing",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a column deletes any values stored in it, so rolling back loses the data
            // entered into these fields since Up ran.
            migrationBuilder.DropColumn(
                name: "LoadIndex1",
                table: "WorkOrderCasings");

            migrationBuilder.DropColumn(
                name: "LoadIndex2",
                table: "WorkOrderCasings");

            migrationBuilder.DropColumn(
                name: "MudSnowAlpineLabeling",
                table: "WorkOrderCasings");

            migrationBuilder.DropColumn(
                name: "SpeedSymbol",
                table: "WorkOrderCasings");

            // Down handles one table at a time, matching the order Up used. Each DropColumn names
            // a column that Up created, so running Down without Up first would fail.
            migrationBuilder.DropColumn(
                name: "LoadIndex1",
                table: "MoveCasingCasings");

            migrationBuilder.DropColumn(
                name: "LoadIndex2",
                table: "MoveCasingCasings");

            migrationBuilder.DropColumn(
                name: "MudSnowAlpineLabeling",
                table: "MoveCasingCasings");

            migrationBuilder.DropColumn(
                name: "SpeedSymbol",
                table: "MoveCasingCasings");

            migrationBuilder.DropColumn(
                name: "LoadIndex1",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "LoadIndex2",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "MudSnowAlpineLabeling",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "SpeedSymbol",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "LoadIndex1",
                table: "DeliveryCasings");

            migrationBuilder.DropColumn(
                name: "LoadIndex2",
                table: "DeliveryCasings");

            migrationBuilder.DropColumn(
                name: "MudSnowAlpineLabeling",
                table: "DeliveryCasings");

            migrationBuilder.DropColumn(
                name: "SpeedSymbol",
                table: "DeliveryCasings");

            // The Casing table is cleared last, as it was added to last in Up.
            migrationBuilder.DropColumn(
                name: "LoadIndex1",
                table: "Casing");

            migrationBuilder.DropColumn(
                name: "LoadIndex2",
                table: "Casing");

            migrationBuilder.DropColumn(
                name: "MudSnowAlpineLabeling",
                table: "Casing");

            // After this final drop, the five tables have the same columns they had before this
            // migration.
            migrationBuilder.DropColumn(
                name: "SpeedSymbol",
                table: "Casing");
        }
    }
}
