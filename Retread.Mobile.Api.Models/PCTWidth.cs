/*
 * A named PCT width with its code and its cushion gum amounts per circumference, in both imperial
 * and metric units.
 */
namespace Retread.Mobile.Api.Models
{
    public class PCTWidth : BaseActiveApiModel
    {
        public string Name { get; set; }
        public string PCTWidthCodeJALVIRIA { get; set; }
        public decimal? CushionGumLBPerINCircumference { get; set; }
        public decimal? CushionGumKGPerMMCircumference { get; set; }
    }
}
