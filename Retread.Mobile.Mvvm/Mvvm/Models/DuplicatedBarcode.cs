using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>A casing of the device whose barcode other casings on the server already hold.</summary>
public class DuplicatedBarcode
{
    public long CasingId { get; set; }

    public string Barcode { get; set; } = string.Empty;

    /// <summary>The other casings with that barcode; empty when the barcode is free.</summary>
    public List<CasingBarcodeDuplicate> Duplicates { get; set; } = [];
}
