/*
 * Extends Damage with a reject-condition flag and a list of retread shop ids that starts empty
 * rather than null.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class RetreadRejectCondition : Damage
    {
        public bool IsRetreadRejectCondition { get; set; }
        public List<long> RetreadShopIds { get; set; } = new List<long>();
    }
}
