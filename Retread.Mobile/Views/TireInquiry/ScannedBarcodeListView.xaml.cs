/*
 * A MAUI page that hands its navigation service to the base page and builds its XAML layout.
 */
using Retread.Mobile.Mvvm.Services;
using Microsoft.Maui.Controls.Xaml;

namespace Retread.Mobile.Views.TireInquiry;

[XamlFilePath("Views/TireInquiry/ScannedBarcodeListView.xaml")]
public partial class ScannedBarcodeListView : BaseContentPage
{
    public ScannedBarcodeListView(INavigationService navigationService) : base(navigationService)
    {
        // Builds the controls declared in the linked XAML file; they exist only after this call.
        InitializeComponent();
    }
}
