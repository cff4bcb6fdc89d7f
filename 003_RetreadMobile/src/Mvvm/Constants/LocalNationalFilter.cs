namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// Narrows an account search to local or national accounts (Account.IsLocal).
/// </summary>
public enum LocalNationalFilter
{
    All,
    Local,
    National,
}
