/*
 * Rolls the database back from this migration by dropping each table in the listed order, which
 * deletes the tables together with all their rows. Entity Framework Core calls Down when the
 * schema is migrated to a point before this migration.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class InitialMigration : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each call only names a table, so Down needs no column, key or index details. If any
            // of these tables holds a foreign key to another, the referencing table must be
            // dropped before the table it points to. Reordering these calls can then make the
            // rollback fail partway.
            migrationBuilder.DropTable(
                name: "AccountLocations");

            migrationBuilder.DropTable(
                name: "AccountProfiles");

            migrationBuilder.DropTable(
                name: "Accounts");

            migrationBuilder.DropTable(
                name: "Casing");

            migrationBuilder.DropTable(
                name: "CasingStatus");

            migrationBuilder.DropTable(
                name: "CollectorEmailReportHistory");

            migrationBuilder.DropTable(
                name: "Collectors");

            migrationBuilder.DropTable(
                name: "CompanyAccountMappings");

            migrationBuilder.DropTable(
                name: "Damage");

            migrationBuilder.DropTable(
                name: "DealerDOTs");

            migrationBuilder.DropTable(
                name: "DOTYears");

            migrationBuilder.DropTable(
                name: "FeatureToggleRules");

            migrationBuilder.DropTable(
                name: "ItemCodes");

            migrationBuilder.DropTable(
                name: "Languages");

            migrationBuilder.DropTable(
                name: "PCTPatternMappings");

            migrationBuilder.DropTable(
                name: "PCTPatternWidthMappings");

            migrationBuilder.DropTable(
                name: "PCTWidths");

            migrationBuilder.DropTable(
                name: "RetreaderCasingGrades");

            migrationBuilder.DropTable(
                name: "RetreadRejectConditions");

            migrationBuilder.DropTable(
                name: "RetreadShops");

            migrationBuilder.DropTable(
                name: "RetreadShopTireSizeMaps");

            migrationBuilder.DropTable(
                name: "RetreadSizeBrandPatterns");

            migrationBuilder.DropTable(
                name: "ScpPreferences");

            migrationBuilder.DropTable(
                name: "Stations");

            migrationBuilder.DropTable(
                name: "SyncMetadata");

            migrationBuilder.DropTable(
                name: "TireRemovalReasons");

            migrationBuilder.DropTable(
                name: "TireSizeBrandPatterns");

            migrationBuilder.DropTable(
                name: "Translations");

            // Table names are exact string literals and must match the names the tables were
            // created with. Some are singular, such as "User" and "UserFavorite", while others are
            // plural, so they cannot be derived from a naming rule; renaming a table means
            // updating its string here.
            migrationBuilder.DropTable(
                name: "User");

            migrationBuilder.DropTable(
                name: "UserAccountLocationMapping");

            migrationBuilder.DropTable(
                name: "UserFavorite");

            migrationBuilder.DropTable(
                name: "UserFavoriteAccountLocationMappings");

            migrationBuilder.DropTable(
                name: "UserFavoriteTireBrands");

            migrationBuilder.DropTable(
                name: "UserFavoriteTirePatterns");

            migrationBuilder.DropTable(
                name: "UserFavoriteTireSizes");

            migrationBuilder.DropTable(
                name: "UserSettings");

            migrationBuilder.DropTable(
                name: "WheelTypes");

            migrationBuilder.DropTable(
                name: "WorkOrderCasings");

            migrationBuilder.DropTable(
                name: "WorkOrders");

            // This is the last drop, so once it succeeds every table listed in this method is
            // gone.
            migrationBuilder.DropTable(
                name: "WorkOrderSignature");
        }
    }
}
