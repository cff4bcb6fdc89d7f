/*
 * Fetches one RetreaderCasingGrade by its name, or all of them.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IRetreaderCasingGradeRepository
{
    Task<RetreaderCasingGrade> GetRetreaderCasingGradeByNameAsync(string grade);
    Task<List<RetreaderCasingGrade>> GetRetreaderCasingGradesAsync();
}
