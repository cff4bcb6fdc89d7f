/*
 * Adds the non-null IsScanReversed flag to PCTInventoryDetails, the table behind the context's
 * PCTInventoryDetails set, and Down removes it again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20251103000000_Release_55_1")]
    public partial class Release_55_1 : Migration
    { 
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows already counted were scanned forward, so they start as not reversed.
            migrationBuilder.AddColumn<bool>(
                name: "IsScanReversed",
                table: "PCTInventoryDetails",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses which scans were marked reversed, while the rows
            // themselves remain.
            migrationBuilder.DropColumn(
                name: "IsScanReversed",
                table: "PCTInventoryDetails");
        }
    }
}
