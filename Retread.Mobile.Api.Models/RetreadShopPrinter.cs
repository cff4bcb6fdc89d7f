/*
 * A named label printer for one shop, reached by its IP address and printing in one label format.
 */
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class RetreadShopPrinter : BaseApiModel
    {
        public long RetreadShopId { get; set; }
        public string Name { get; set; }
        public string IPAddress { get; set; }
        public LabelFormat LabelFormat { get; set; }
    }
}
