using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    public partial class InitialMigration : Migration
    {
    }
}
