/*
 * Migrates ReceivingSessionCasings to a composite primary key on ReceivingSiteId and CasingId.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class ReleaseCandidate_44_2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropped first because a table holds only one primary key and the new key reuses this
            // name.
            migrationBuilder.DropPrimaryKey(
                name: "PK_ReceivingSessionCasings",
                table: "ReceivingSessionCasings");

            // Fails if existing rows repeat a ReceivingSiteId and CasingId pair.
            migrationBuilder.AddPrimaryKey(
                name: "PK_ReceivingSessionCasings",
                table: "ReceivingSessionCasings",
                columns: new[] { "ReceivingSiteId", "CasingId" });
        }
    }
}
