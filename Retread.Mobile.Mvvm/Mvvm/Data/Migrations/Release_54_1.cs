/*
 * Entity Framework Core migration that adds a nullable boolean IsRetreadClaimReason column to the
 * TireRemovalReasons, RetreadRejectConditions and Damage tables in Up, and drops those same three
 * columns in Down to reverse it.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Retread.Mobile.Mvvm.Data;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20250925044748_Release_54_1")]
    public partial class Release_54_1 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable with no default, so existing rows get null rather than false,
            // and the bool is stored in an INTEGER column.
            migrationBuilder.AddColumn<bool>(
                name: "IsRetreadClaimReason",
                table: "TireRemovalReasons",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "IsRetreadClaimReason",
                table: "RetreadRejectConditions",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "IsRetreadClaimReason",
                table: "Damage",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any IsRetreadClaimReason values already stored.
            migrationBuilder.DropColumn(
                name: "IsRetreadClaimReason",
                table: "TireRemovalReasons");

            migrationBuilder.DropColumn(
                name: "IsRetreadClaimReason",
                table: "RetreadRejectConditions");

            migrationBuilder.DropColumn(
                name: "IsRetreadClaimReason",
                table: "Damage");
        }
    }
}
