/*
 * Internal contract that returns the list of available Language records.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories;

internal interface ILanguageRepository
{
    Task<List<Language>> GetLanguagesAsync();
}
