/*
 * A casing grade code with its description, defined for one retreader.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreaderCasingGrade : BaseActiveApiModel
    {
        public int RetreaderId { get; set; }
        public string Grade { get; set; }
        public string Description { get; set; }
    }
}
