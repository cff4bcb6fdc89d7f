/*
 * A named preference paired with a resource id string.
 */
namespace Retread.Mobile.Api.Models
{
    public class ScpPreference : BaseActiveApiModel
    {
        public string Name { get; set; }
        public string ResourceId { get; set; }
    }
}
