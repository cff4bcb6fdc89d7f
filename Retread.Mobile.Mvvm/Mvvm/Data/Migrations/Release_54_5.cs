/*
 * Entity Framework Core migration that adds three nullable long columns (PCTBrandId, PCTPatternId,
 * PCTWidthId) to the Claims table, and whose Down removes them again. The attributes bind it to
 * RetreadMobileDbContext and give it the identifier that sets its place in the migration sequence.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20251016062926_Release_54_5")]
    public partial class Release_54_5 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Claims rows get null here and no default value is needed.
            migrationBuilder.AddColumn<long>(
                name: "PCTBrandId",
                table: "Claims",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "PCTPatternId",
                table: "Claims",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "PCTWidthId",
                table: "Claims",
                type: "INTEGER",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the three columns Up added, discarding any values stored in them.
            migrationBuilder.DropColumn(
                name: "PCTBrandId",
                table: "Claims");

            migrationBuilder.DropColumn(
                name: "PCTPatternId",
                table: "Claims");

            migrationBuilder.DropColumn(
                name: "PCTWidthId",
                table: "Claims");
        }
    }
}
