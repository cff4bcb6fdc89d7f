/*
 * String names of measurement systems; Metrics holds "Metric" and ThirtySeconds holds "32nds",
 * which differ from their field names.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public static class MeasurementSystem
    {
        public const string Imperial = "Imperial";

        public const string Metrics = "Metric";

        public const string MXCustomary = "MXCustomary";

        public const string ThirtySeconds = "32nds";
    }
}
