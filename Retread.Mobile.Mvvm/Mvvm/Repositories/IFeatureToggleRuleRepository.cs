/*
 * Exposes the active feature names as strings and the active FeatureToggleRuleSet.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.Repositories;

public interface IFeatureToggleRuleRepository
{
    Task<List<string>> GetActiveFeaturesAsync();
    Task<FeatureToggleRuleSet> GetActiveRuleSetAsync();
}
