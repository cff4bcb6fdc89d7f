/*
 * Work order type codes are held as strings from "1" to "8", skipping "2" and "5", and are
 * numbered separately from WorkOrderTypeIds' 100–102.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public static class WorkOrderTypes
    {
        public const string CollectionOrder = "1";
        public const string CollectionRequest = "3";
        public const string ProductionOrder = "4";
        public const string StockOrder = "6";
        public const string Acquisition = "7";
        public const string BulkContainer = "8";
    }
}
