using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class ReleaseCandidate_45_2 : Migration
    {
        /// <summary>
        /// Not applied: the class carries no [Migration] attribute, and InitialMigration creates
        /// the tables that its Down drops.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
