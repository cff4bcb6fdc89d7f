/*
 * Describes one feature toggle rule, named within a rule set and, optionally, a rule group; each
 * of these is held both as an id and as a name. It maps both ways to the shared FeatureToggleRule
 * entity.
 */
namespace Retread.Mobile.Mvvm.Data
{
    [AutoMap(typeof(Shared.Models.Feature.Entities.FeatureToggleRule), ReverseMap = true)]
    public class FeatureToggleRule
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The assigned source id.</summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int RuleSetId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Description { get; set; }

        /// <summary>The assigned ruleset reference id.</summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string RuleSetName { get; set; } = null!;

        /// <summary>The assigned ruleGroup id.</summary>
        [Column(TypeName = "INTEGER")]
        public int? RuleGroupId { get; set; }

        /// <summary>The assigned ruleGroup reference id.</summary>
        [Column(TypeName = "TEXT")]
        public string? RuleGroupName { get; set; }

        /// <summary>
        /// Name and RuleSetName are required, so neither may be null when saved.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        /// <summary>
        /// IsActive has no initializer, so a new rule starts inactive.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
