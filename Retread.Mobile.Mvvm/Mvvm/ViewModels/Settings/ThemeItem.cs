/*
 * Bindable option pairing an id and a Theme with its display label, each exposed as a generated
 * property that raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using Retread.Mobile.Mvvm.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Settings
{
    public partial class ThemeItem : ObservableObject
    {
        [ObservableProperty]
        private int _id;

        [ObservableProperty]
        private Theme _theme;

        [ObservableProperty]
        private string _label;
    }
}
