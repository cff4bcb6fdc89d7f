using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>A casing of a move-casing note whose new barcode other casings on the server already hold.</summary>
public class MoveCasingsDuplicatedBarcode
{
    public string Barcode { get; set; }

    public MoveCasingCasingSummary Casing { get; set; }

    /// <summary>The other casings with that barcode.</summary>
    public List<CasingBarcodeDuplicate> Duplicates { get; set; } = [];
}
