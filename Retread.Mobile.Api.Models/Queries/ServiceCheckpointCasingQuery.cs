/*
 * Request carrying a casing barcode and a retread shop id.
 */
namespace Retread.Mobile.Api.Models.Queries
{
    public class ServiceCheckpointCasingQuery
    {
        public string Barcode { get; set; }

        public long RetreadShopId { get; set; }
    }
}
