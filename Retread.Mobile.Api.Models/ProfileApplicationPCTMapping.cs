/*
 * Sets limits for one pattern or tread type inside a profile application. It points back by
 * ProfileApplicationId and holds its allowed sizes as a nested list. Every limit is nullable, so
 * null and a limit of 0 are different values here.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class ProfileApplicationPCTMapping : BaseActiveApiModel
    {
        public int ProfileApplicationId { get; set; }
        public int? PatternId { get; set; }
        public int? TreadTypeId { get; set; }
        /// <summary>
        /// A short here but an int in AccountProfileSummary, so copying into the summary widens
        /// without loss, while the reverse can overflow above 32767.
        /// </summary>
        public short? CasingAgeInMonthsMax { get; set; }
        public int? MinRTD { get; set; }
        public int? TimesRetreadMaxLifetime { get; set; }
        /// <summary>
        /// Section limits run over five numbered classes, while reinforce has only class 1 plus the
        /// general new and lifetime limits.
        /// </summary>
        public int? SectionClass1MaxLifetime { get; set; }
        public int? SectionClass2MaxLifetime { get; set; }
        public int? SectionClass3MaxLifetime { get; set; }
        public int? SectionClass4MaxLifetime { get; set; }
        public int? SectionClass5MaxLifetime { get; set; }
        public int? ReinforceClass1MaxLifetime { get; set; }
        public int? ReinforceMaxNew { get; set; }
        public int? ReinforceMaxLifetime { get; set; }
        public int? SectionMaxNew { get; set; }
        public int? SectionMaxLifetime { get; set; }
        public int? NailholeMaxNew { get; set; }
        public int? NailholeMaxLifetime { get; set; }
        public int? RepairMaxLifetime { get; set; }
        public int? BeadMaxNew { get; set; }
        public int? SpotMaxNew { get; set; }

        public List<ProfileApplicationPCTSizeMapping>? ProfileApplicationPCTSizeMappings { get; set; }
    }
}
