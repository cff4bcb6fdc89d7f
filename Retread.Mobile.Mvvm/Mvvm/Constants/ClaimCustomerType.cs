namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// Who a claim is for: the casing's owner (an account location) or another customer, whose name
/// and address are typed in (MessageKeys lblCasingOwner and Other).
/// </summary>
public enum ClaimCustomerType
{
    CasingOwner,
    Other,
}
