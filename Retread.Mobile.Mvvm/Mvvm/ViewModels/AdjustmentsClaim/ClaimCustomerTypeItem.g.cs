#pragma warning disable
namespace Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim
{
    public partial class ClaimCustomerTypeItem : global::CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        [global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
        private int _id;

        [global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
        private global::Retread.Mobile.Mvvm.Constants.ClaimCustomerType _customerType;

        [global::CommunityToolkit.Mvvm.ComponentModel.ObservablePropertyAttribute]
        private string _label;
    }
}
