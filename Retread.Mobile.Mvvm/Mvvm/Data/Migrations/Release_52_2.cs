/*
 * Schema migration for the SQLite store of RetreadMobileDbContext. Up adds a nullable ServiceAt
 * timestamp and a ServiceBy number to each of five casing tables and creates the
 * RetreaderCasingService table. Down removes the same objects again. EF Core runs Up when the
 * database is moved forward past this migration and Down when it is rolled back past it, and
 * records the migration id in its history table either way.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20250528133658_Release_52_2")]
    public partial class Release_52_2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows already in the table get NULL and no default value
            // is needed. The SQLite provider stores the DateTime value as TEXT.
            migrationBuilder.AddColumn<DateTime>(
                name: "ServiceAt",
                table: "WorkOrderCasings",
                type: "TEXT",
                nullable: true);

            // ServiceBy is a 64-bit long held in SQLite INTEGER storage. It is added alongside
            // ServiceAt, so every table touched here gains the same pair of columns.
            migrationBuilder.AddColumn<long>(
                name: "ServiceBy",
                table: "WorkOrderCasings",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "ServiceAt",
                table: "MoveCasingCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "ServiceBy",
                table: "MoveCasingCasings",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "ServiceAt",
                table: "LoadTruckCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "ServiceBy",
                table: "LoadTruckCasings",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "ServiceAt",
                table: "DeliveryCasings",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "ServiceBy",
                table: "DeliveryCasings",
                type: "INTEGER",
                nullable: true);

            // The Casing table gets the same pair as the four per-operation casing tables above,
            // with the same types and nullability.
            migrationBuilder.AddColumn<DateTime>(
                name: "ServiceAt",
                table: "Casing",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "ServiceBy",
                table: "Casing",
                type: "INTEGER",
                nullable: true);

            // Only a primary key is declared for this table, with no foreign key or index. The
            // database therefore does not check CasingId or RetreaderId against other tables.
            // RetreaderId maps to a C# byte, so values are limited to 0–255 on the .NET side even
            // though SQLite stores them as INTEGER.
            migrationBuilder.CreateTable(
                name: "RetreaderCasingService",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CasingId = table.Column<int>(type: "INTEGER", nullable: false),
                    RetreaderId = table.Column<byte>(type: "INTEGER", nullable: false),
                    Serial = table.Column<string>(type: "TEXT", nullable: false),
                    Brand = table.Column<string>(type: "TEXT", nullable: true),
                    NeedsCarcassRepair = table.Column<bool>(type: "INTEGER", nullable: false),
                    NeedsRepair = table.Column<bool>(type: "INTEGER", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UpdatedBy = table.Column<string>(type: "TEXT", nullable: false),
                    Lock = table.Column<byte[]>(type: "BLOB", nullable: true)
                },
                constraints: table =>
                {
                    // The Sqlite:Autoincrement annotation on Id makes SQLite emit AUTOINCREMENT,
                    // so ids of deleted rows are not handed out again.
                    table.PrimaryKey("PK_RetreaderCasingService", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up. The table is dropped first, which discards all of its rows, and then
            // each added column is removed, which also loses any service data stored in it.
            migrationBuilder.DropTable(
                name: "RetreaderCasingService");

            migrationBuilder.DropColumn(
                name: "ServiceAt",
                table: "WorkOrderCasings");

            migrationBuilder.DropColumn(
                name: "ServiceBy",
                table: "WorkOrderCasings");

            migrationBuilder.DropColumn(
                name: "ServiceAt",
                table: "MoveCasingCasings");

            migrationBuilder.DropColumn(
                name: "ServiceBy",
                table: "MoveCasingCasings");

            migrationBuilder.DropColumn(
                name: "ServiceAt",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "ServiceBy",
                table: "LoadTruckCasings");

            migrationBuilder.DropColumn(
                name: "ServiceAt",
                table: "DeliveryCasings");

            migrationBuilder.DropColumn(
                name: "ServiceBy",
                table: "DeliveryCasings");

            migrationBuilder.DropColumn(
                name: "ServiceAt",
                table: "Casing");

            // After this last drop, the five tables are back to the columns they had before Up
            // ran.
            migrationBuilder.DropColumn(
                name: "ServiceBy",
                table: "Casing");
        }
    }
}
