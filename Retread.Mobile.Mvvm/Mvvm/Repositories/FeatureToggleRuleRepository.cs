using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// The feature toggles synced from the API, which sends the rules of the user's rule set: that
/// rule set is the active one (EMIA while none is held), and its active rules the active features.
/// </summary>
internal class FeatureToggleRuleRepository(IDbContextFactory<RetreadMobileDbContext> dbFactory) : IFeatureToggleRuleRepository
{
    public async Task<List<string>> GetActiveFeaturesAsync()
    {
        var ruleSet = (int)await GetActiveRuleSetAsync();
        return await dbFactory.ReadAsync(db => db.FeatureToggleRules
            .Where(x => x.RuleSetId == ruleSet && x.IsActive && !x.Deleted).Select(x => x.Name).ToListAsync());
    }

    public async Task<FeatureToggleRuleSet> GetActiveRuleSetAsync()
        => (FeatureToggleRuleSet)(await dbFactory.ReadAsync(db => db.FeatureToggleRules
            .Where(x => !x.Deleted).Select(x => (int?)x.RuleSetId).FirstOrDefaultAsync()) ?? (int)FeatureToggleRuleSet.EMIA);
}
