/*
 * Rebuilds the RetreaderCasingService table and adds ClaimAdjustmentTypes. Both are keyed on an Id
 * that SQLite numbers itself, unlike the caller-keyed Claims table of Release_53_4. The drop runs
 * before the create so that the new table can take the old name. BuildStoredModel passes a
 * caller's ModelBuilder to this migration's BuildTargetModel, so the caller gets the model as it
 * stood at this release.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Retread.Mobile.Mvvm.Data.Migrations;

[DbContext(typeof(RetreadMobileDbContext))]
[Migration("20250829063911_Release_53_5")]
public partial class Release_53_5 : Migration {
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Release_52_2 created RetreaderCasingService with other columns than the stored model's;
        // its rows are master data that the next sync brings back, so the table is made anew.
        migrationBuilder.DropTable(
            name: "RetreaderCasingService");

        // The columns carry no defaults, so every insert must supply Deleted, IsActive and the
        // audit values. Claims.ClaimAdjustmentTypeId holds these ids, but no foreign key links the
        // two tables.
        migrationBuilder.CreateTable(
            name: "ClaimAdjustmentTypes",
            columns: table => new
            {
                Id = table.Column<int>(type: "INTEGER", nullable: false)
                    .Annotation("Sqlite:Autoincrement", true),
                CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                Deleted = table.Column<bool>(type: "INTEGER", nullable: false),
                IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                Name = table.Column<string>(type: "TEXT", nullable: false),
                ResourceId = table.Column<string>(type: "TEXT", nullable: false),
                UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                UpdatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_ClaimAdjustmentTypes", x => x.Id);
            });

        // Same shape as ClaimAdjustmentTypes, plus the retreader's id and the service fields.
        // ServiceCategoryId is a byte stored as INTEGER, and ItemNumber and Version may be NULL.
        migrationBuilder.CreateTable(
            name: "RetreaderCasingService",
            columns: table => new
            {
                Id = table.Column<int>(type: "INTEGER", nullable: false)
                    .Annotation("Sqlite:Autoincrement", true),
                CreatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                Deleted = table.Column<bool>(type: "INTEGER", nullable: false),
                IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                ItemNumber = table.Column<string>(type: "TEXT", nullable: true),
                RetreaderId = table.Column<int>(type: "INTEGER", nullable: false),
                ServiceCategoryId = table.Column<byte>(type: "INTEGER", nullable: false),
                ServiceName = table.Column<string>(type: "TEXT", nullable: false),
                UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false),
                UpdatedBy = table.Column<string>(type: "TEXT", nullable: false),
                Version = table.Column<byte[]>(type: "BLOB", nullable: true)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_RetreaderCasingService", x => x.Id);
            });
    }

    /// <summary>
    /// Builds the model as this release stored it; the model snapshot adds the later changes.
    /// </summary>
    internal static void BuildStoredModel(ModelBuilder modelBuilder) => new Release_53_5().BuildTargetModel(modelBuilder);
}
