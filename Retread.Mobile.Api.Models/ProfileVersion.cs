/*
 * Holds one version of a profile with notes, approver, an optional effective window and a
 * priority, plus nullable lists of applications, restricted NRT reasons and restricted repairs.
 * Either end of the window may be null, and Priority reads as 0 when unset.
 */
using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class ProfileVersion : BaseActiveApiModel
    {
        public string? Notes { get; set; }
        public string? ApprovedBy { get; set; }
        public int? ScrappedRuleId { get; set; }
        public DateTime? EffectiveFrom { get; set; }
        public DateTime? EffectiveTo { get; set; }
        public int Priority { get; set; }
        public bool IsSecondShearographyRequired { get; set; }

        public List<ProfileApplication>? ProfileApplications { get; set; }
        public List<ProfileRestrictedNRTReason>? ProfileRestrictedNRTReasons { get; set; }
        public List<ProfileRestrictedRepair>? ProfileRestrictedRepairs { get; set; }
    }
}
