/*
 * Ties one repair material model id to a profile version by ProfileVersionId.
 */
namespace Retread.Mobile.Api.Models
{
    public class ProfileRestrictedRepair : BaseActiveApiModel
    {
        public int ProfileVersionId { get; set; }
        public long RepairMaterialModelId { get; set; }
    }
}
