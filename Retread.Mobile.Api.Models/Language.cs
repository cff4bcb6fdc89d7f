/*
 * Pairs a locale id with the name shown for that locale.
 */
namespace Retread.Mobile.Api.Models
{
    public class Language : BaseApiModel
    {
        public string LocaleId { get; set; }
        public string DisplayLocaleName { get; set; }
    }
}
