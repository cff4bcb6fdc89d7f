/*
 * Int report formats; PDF is 0, so it is the default.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ReportFormat : int
    {
        PDF = 0,
        CSV = 1
    }
}
