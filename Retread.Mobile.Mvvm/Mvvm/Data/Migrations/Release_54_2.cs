/*
 * Adds a ReportName text column to RetreadShops, and Down removes it; the other values of existing
 * rows are kept.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20250929045710_Release_54_2")]
    public partial class Release_54_2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so shops already stored read back with no report name until the next sync.
            migrationBuilder.AddColumn<string>(
                name: "ReportName",
                table: "RetreadShops",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down discards every stored report name along with the column.
            migrationBuilder.DropColumn(
                name: "ReportName",
                table: "RetreadShops");
        }
    }
}
