using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class Release_55_1 : Migration
    { 

    }
}
