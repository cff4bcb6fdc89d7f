/*
 * Rolls back this Entity Framework Core migration by dropping three tables, so the database schema
 * returns to its state before the migration.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class ReleaseCandidate_44_2 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also deletes its rows, so rolling back loses any data stored in
            // these three tables.
            migrationBuilder.DropTable(
                name: "DeliveryNote");

            migrationBuilder.DropTable(
                name: "LoadTruckDeliveryNotes");

            migrationBuilder.DropTable(
                name: "ReceivingSessionCasings");
        }
    }
}
