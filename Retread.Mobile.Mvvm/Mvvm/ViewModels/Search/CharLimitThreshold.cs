/*
 * Per-field character limits for search, stored as the enum's integer values, with TireBrand and
 * TireSeries sharing 50.
 */
namespace Retread.Mobile.Mvvm.ViewModels.Search
{
    public enum CharLimitThreshold
    {
        TireSize = 20,
        TireBrand = 50,
        TireSeries = 50
    }
}
