/*
 * Bindable option pairing an id and a CopyMethodType with its display label, each exposed as a
 * change-notifying generated property.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Settings
{
    public partial class CopyMethodItem : ObservableObject
    {
        [ObservableProperty]
        private int _id;

        [ObservableProperty]
        private CopyMethodType _copyMethod;

        [ObservableProperty]
        private string _label;
    }
}
