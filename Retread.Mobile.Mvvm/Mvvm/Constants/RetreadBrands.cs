namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// Retread brands a claim names when the user may not pick one: Unknown_Off_List is the brand of
/// no list (no brand row holds its id).
/// </summary>
public enum RetreadBrands
{
    Unknown_Off_List = -1,
}
