using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class Release_53_4 : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting this step deletes the Claims table and every claim stored locally.
            migrationBuilder.DropTable(
                name: "Claims");
        }
    }
}
