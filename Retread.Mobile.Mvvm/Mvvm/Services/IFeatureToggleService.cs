/*
 * Exposes a rule set, an async initializer and a synchronous per-feature check.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.Services;

public interface IFeatureToggleService
{
    FeatureToggleRuleSet CurrentRuleSet { get; }

    Task InitializeAsync();

    bool FeatureIsEnabled(string featureId);
}
