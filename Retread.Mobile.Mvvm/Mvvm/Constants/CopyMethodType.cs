namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// How a casing is copied (MessageKeys Copy and CopyByScan).
/// </summary>
public enum CopyMethodType
{
    Copy,
    CopyByScan,
}
