/*
 * Describes one named feature-toggle rule, with both the id and the name of its required rule set
 * and of its optional rule group.
 */
namespace Retread.Mobile.Api.Models
{
    public class FeatureToggleRule : BaseActiveApiModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int RuleSetId { get; set; }
        public string RuleSetName { get; set; }
        public int? RuleGroupId { get; set; }
        public string RuleGroupName { get; set; }
    }
}
