namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// Narrows an account search to local or national accounts (the account's AccountTypeIds).
/// </summary>
public enum LocalNationalFilter
{
    All,
    Local,
    National,
}
