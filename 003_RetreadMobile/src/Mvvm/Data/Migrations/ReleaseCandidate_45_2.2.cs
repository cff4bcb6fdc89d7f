using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    /// <inheritdoc />
    public partial class ReleaseCandidate_45_2 : Migration
    {
    }
}
