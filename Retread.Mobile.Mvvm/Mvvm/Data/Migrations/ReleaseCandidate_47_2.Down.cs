/*
 * Undoes this migration's schema changes by dropping two move-casing tables and removing a flag
 * column from the retread shops table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class ReleaseCandidate_47_2 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also deletes every row in it.
            migrationBuilder.DropTable(
                name: "MoveCasingCasings");

            migrationBuilder.DropTable(
                name: "MoveCasingDeliveryNotes");

            // The column's stored values are lost and are not restored if the migration is applied
            // again.
            migrationBuilder.DropColumn(
                name: "IsProductionTransferInUse",
                table: "RetreadShops");
        }
    }
}
