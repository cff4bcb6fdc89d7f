#pragma warning disable 1591

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Retread.Mobile.Mvvm.Data;

namespace Retread.Mobile.Mvvm.Data.Migrations
{
    [DbContext(typeof(RetreadMobileDbContext))]
    [Migration("20240321141527_Release_44")]
    partial class Release_44
    {
    }
}
