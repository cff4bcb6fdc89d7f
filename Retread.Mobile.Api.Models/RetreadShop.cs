/*
 * Settings for one retread shop: unique name, type id, optional number, collection notification,
 * auto-sync interval, report language and name, and whether production transfer is in use.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShop : BaseActiveApiModel
    {
        public string UniqueName { get; set; }
        public byte ShopTypeId { get; set; }
        public int? ShopNumber { get; set; }
        public bool NotifyAtCollection { get; set; }
        public int AutoSyncInterval { get; set; }
        public string ReportLanguageCode { get; set; }
        public bool IsProductionTransferInUse { get; set; }
        public string ReportName { get; set; }
    }
}
