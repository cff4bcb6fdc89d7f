/*
 * Ties one reject cause id to a profile version by ProfileVersionId.
 */
namespace Retread.Mobile.Api.Models
{
    public class ProfileRestrictedNRTReason : BaseActiveApiModel
    {
        public int ProfileVersionId { get; set; }
        public int RejectCauseId { get; set; }
    }
}
