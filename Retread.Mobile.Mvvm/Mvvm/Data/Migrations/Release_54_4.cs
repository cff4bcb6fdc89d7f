/*
 * Adds a required integer CasingId column to the Claims table when applied, and removes it again
 * when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Sqlite.Metadata;
using Retread.Mobile.Mvvm.Data;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20251013095002_Release_54_4")]
    public partial class Release_54_4 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing Claims rows need a value; each of them gets
            // 0.
            migrationBuilder.AddColumn<long>(
                name: "CasingId",
                table: "Claims",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0L);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up; any CasingId values stored since then are discarded.
            migrationBuilder.DropColumn(
                name: "CasingId",
                table: "Claims");
        }
    }
}
