using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// A size, brand or series picker that also takes a name no list holds: its longest name, and
/// what a typed name becomes (the item returned).
/// </summary>
public class NewTireProductSearchParameter : SearchParameter
{
    public CharLimitThreshold MaxLength { get; set; }
    public Func<string, object> NewItem { get; set; }
}
