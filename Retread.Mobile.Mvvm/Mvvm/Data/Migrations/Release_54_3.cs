/*
 * Adds a nullable byte column named DamageCauseCategory to the TireRemovalReasons,
 * RetreadRejectConditions and Damage tables when applied, and removes it from all three tables
 * when rolled back through Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20251006043328_Release_54_3")]
    public partial class Release_54_3 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows already in the table need no default and read back
            // as null until a category is set; the byte value is stored in an INTEGER column.
            migrationBuilder.AddColumn<byte>(
                name: "DamageCauseCategory",
                table: "TireRemovalReasons",
                type: "INTEGER",
                nullable: true);
            migrationBuilder.AddColumn<byte>(
                name: "DamageCauseCategory",
                table: "RetreadRejectConditions",
                type: "INTEGER",
                nullable: true);
            migrationBuilder.AddColumn<byte>(
                name: "DamageCauseCategory",
                table: "Damage",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any category values written since Up ran; the three
            // drops are independent, so their order does not matter.
            migrationBuilder.DropColumn(
                name: "DamageCauseCategory",
                table: "TireRemovalReasons");
            migrationBuilder.DropColumn(
                name: "DamageCauseCategory",
                table: "RetreadRejectConditions");
            migrationBuilder.DropColumn(
                name: "DamageCauseCategory",
                table: "Damage");
        }
    }
}
