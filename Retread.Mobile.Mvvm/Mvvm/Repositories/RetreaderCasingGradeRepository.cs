/*
 * Reads retreader casing grades from the local database. A lookup by grade text returns null when
 * no undeleted grade matches; the list returns active, undeleted grades ordered by grade.
 */
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Repositories;

internal class RetreaderCasingGradeRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : IRetreaderCasingGradeRepository
{
    public Task<RetreaderCasingGrade> GetRetreaderCasingGradeByNameAsync(string grade)
        => dbFactory.ReadAsync(db => db.RetreaderCasingGrades.FirstOrDefaultAsync(x => x.Grade == grade && !x.Deleted))!;

    public Task<List<RetreaderCasingGrade>> GetRetreaderCasingGradesAsync()
        => dbFactory.ReadAsync(db => db.RetreaderCasingGrades.Where(x => x.IsActive && !x.Deleted).OrderBy(x => x.Grade).ToListAsync());
}
