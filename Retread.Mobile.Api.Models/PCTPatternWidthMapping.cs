/*
 * Links one PCT pattern to one width and lists the shops the link applies to; that list starts
 * empty.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class PCTPatternWidthMapping : BaseActiveApiModel
    {
        public long PCTPatternId { get; set; }
        public long PCTWidthId { get; set; }
        public List<long> RetreadShopIds { get; set; } = new List<long>();
    }
}
