/*
 * Page code-behind that passes its navigation service to the base page and loads its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Views;

namespace Retread.Mobile.Views.LoadTruck;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AddEditProductReturnView : BaseContentPage
{
    public AddEditProductReturnView(INavigationService navigationService)
          : base(navigationService)
    {
        InitializeComponent();
    }
}
