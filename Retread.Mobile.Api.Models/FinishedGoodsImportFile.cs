/*
 * Describes an imported finished-goods file for one shop: its URL, store number and record count,
 * and an optional link to an inventory snapshot.
 */
namespace Retread.Mobile.Api.Models
{
    public class FinishedGoodsImportFile : BaseApiModel
    {
        public string FileURL { get; set; }
        public int FileStoreNumber { get; set; }
        public long RetreadShopId { get; set; }
        public bool IsActive { get; set; }
        public long? InventorySnapshotId { get; set; }
        public int RecordCount { get; set; }
    }
}
