/*
 * Outcome of a work-order upload: failed orders with error details, successful ids and
 * still-outstanding orders; every list starts null.
 */
namespace Retread.Mobile.Api.Models.Responses
{
    public class WorkOrderError
    {
        public long? WorkOrderId { get; set; } = null;

        public int? ErrorCode { get; set; } = null;

        public string ErrorMessage { get; set; } = null;
    }

    public class UploadWorkOrdersResult
    {
        public List<WorkOrderError> Failed { get; set; } = null;

        public List<long> Successful { get; set; } = null;

        public List<WorkOrder> Outstanding { get; set; }
    }
}
