namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// A raw material a shop counts: one of its favourite treads (PCT brand, pattern and width) or
/// cushion gums. The barcode is shown under the description.
/// </summary>
public partial class RawMaterialSearchListItemViewModel : BaseSearchListItemViewModel
{
    public RawMaterialSearchListItemViewModel(string barcode, string description, long? pctBrandPatternWidthId, long? cushionGumId, bool isDeleted)
    {
        Barcode = barcode;
        Description = description;
        PCTBrandPatternWidthId = pctBrandPatternWidthId;
        CushionGumId = cushionGumId;
        IsDeleted = isDeleted;
        DisplayText = description;
        SecondaryDisplayText = barcode;
    }

    public string Barcode { get; }

    public string Description { get; }

    public long? PCTBrandPatternWidthId { get; }

    public long? CushionGumId { get; }

    public bool IsDeleted { get; }
}
