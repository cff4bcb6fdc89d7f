namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// specifies the Year for which the casing was manufactured
    /// For 1980 to 1999, this is a 3 digit number = 2 digit rolling year + 1 digit decade.
    /// For 2000 and beyond this is always a 4-digit number = 4-digit year.
    /// Example: "Z8" = DOT 98.2099
    /// </summary>
    public class DOTYear: BaseApiModel
    {
        /// <summary>
        /// Always the four-digit year as text, even for the three-digit pre-2000 codes.
        /// </summary>
        public string YearYYYY { get; set; }

        /// <summary>
        /// Label shown to the user; it is not parsed back into a year.
        /// </summary>
        public string DisplayDOTYear { get; set; }
    }
}
