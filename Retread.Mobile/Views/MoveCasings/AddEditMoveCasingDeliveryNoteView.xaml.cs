/*
 * Code-behind for a compiled XAML page that hands its navigation service to the base page and
 * builds its controls.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;

namespace Retread.Mobile.Views.MoveCasings;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AddEditMoveCasingDeliveryNoteView : BaseContentPage
{
    public AddEditMoveCasingDeliveryNoteView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the controls declared in the XAML markup; they don't exist until this runs.
        InitializeComponent();
    }
}
