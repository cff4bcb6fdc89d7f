using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20250929045710_Release_54_2")]
    public partial class Release_54_2 : Migration
    {
    }
}
