/*
 * Rolls the schema back when this migration is undone: drops four tables and re-adds the
 * PhotoBytes column on WorkOrderCasings.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations;

public partial class ReleaseCandidate_45_1 : Migration
{
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "DeliveryCasings");

        migrationBuilder.DropTable(
            name: "DeliveryEmailReportHistory");

        migrationBuilder.DropTable(
            name: "DeliverySignatures");

        migrationBuilder.DropTable(
            name: "Dispositions");

        // Nullable, so existing rows get null here; no earlier photo bytes come back.
        migrationBuilder.AddColumn<byte[]>(
            name: "PhotoBytes",
            table: "WorkOrderCasings",
            type: "BLOB",
            nullable: true);
    }
}
