using System.Globalization;

namespace Retread.Mobile.Mvvm.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Capitalises the first letter of each word and lowers the rest ("JOHN smith" gives
        /// "John Smith"). Null stays null.
        /// </summary>
        public static string? ProperCase(this string? value)
            => value == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower(CultureInfo.CurrentCulture));
    }
}
