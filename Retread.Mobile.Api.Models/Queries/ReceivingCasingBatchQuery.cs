/*
 * Wraps several receiving casing lookups in one request; the list starts empty.
 */
namespace Retread.Mobile.Api.Models.Queries
{
    public class ReceivingCasingBatchQuery
    {
        public List<ReceivingCasingQuery> Casings { get; set; } = [];
    }
}
