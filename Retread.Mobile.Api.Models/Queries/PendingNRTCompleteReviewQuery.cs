/*
 * Request carrying a header id and the device information string.
 */
namespace Retread.Mobile.Api.Models.Queries
{
    public class PendingNRTCompleteReviewQuery
    {
        public long HeaderId { get; set; }

        public string DeviceInfo { get; set; }
    }
}
