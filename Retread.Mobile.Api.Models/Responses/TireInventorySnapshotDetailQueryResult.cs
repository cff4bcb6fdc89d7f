namespace Retread.Mobile.Api.Models.Responses
{
    /// <summary>
    /// The snapshot detail that was scanned, plus any other snapshot details that share its
    /// barcode.
    /// </summary>
    public class TireInventorySnapshotDetailQueryResult : BaseCompleteApiModel
    {
        /// <summary>
        /// Summary of the TireInventorySnapshotDetail 
        /// </summary>
        public TireInventorySnapshotDetail TireInventorySnapshotDetail { get; set; } = null;

        /// <summary>
        /// List of Snapshot contain the barcode duplications
        /// </summary>
        public List<TireInventorySnapshotDetail> DuplicateBarcodeList { get; set; } = [];
    }
}
