/*
 * Holds the active feature ids in memory after InitializeAsync reads them and the rule set from
 * the repository; until it runs, every feature reads as off.
 */
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Repositories;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>The active feature toggles, read from the synced rules by InitializeAsync.</summary>
internal class FeatureToggleService(IFeatureToggleRuleRepository featureToggleRuleRepository) : IFeatureToggleService
{
    private HashSet<string> _activeFeatures = [];

    public FeatureToggleRuleSet CurrentRuleSet { get; private set; }

    public async Task InitializeAsync()
    {
        CurrentRuleSet = await featureToggleRuleRepository.GetActiveRuleSetAsync();
        _activeFeatures = (await featureToggleRuleRepository.GetActiveFeaturesAsync()).ToHashSet();
    }

    /// <summary>
    /// An ordinal, case-sensitive match against the ids loaded last.
    /// </summary>
    public bool FeatureIsEnabled(string featureId) => _activeFeatures.Contains(featureId);
}
