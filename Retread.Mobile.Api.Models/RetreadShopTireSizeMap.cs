/*
 * Lists the tire size ids that a shop uses, optionally within one product group.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class RetreadShopTireSizeMap : BaseApiModel
    {
        public long RetreadShopId { get; set; }
        public int? ProductGroupId { get; set; }
        public List<int> SizeIds { get; set; }
    }
}
