using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Retread.Mobile.Mvvm.Data.Migrations;

[DbContext(typeof(RetreadMobileDbContext))]
[Migration("20250829063911_Release_53_5")]
public partial class Release_53_5 : Migration {
}
