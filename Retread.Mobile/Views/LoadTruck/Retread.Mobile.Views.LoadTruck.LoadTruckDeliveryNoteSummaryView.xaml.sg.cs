/*
 * Sets up the delivery note summary page by adding a code-built barcode DataTemplate to the page
 * resources under the key CasingListItem, then loading the XAML.
 */
#pragma warning disable
namespace Retread.Mobile.Views.LoadTruck;

using System.Xml.Serialization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Diagnostics;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

public partial class LoadTruckDeliveryNoteSummaryView : global::Retread.Mobile.Views.BaseContentPage
{
    public LoadTruckDeliveryNoteSummaryView(global::Retread.Mobile.Mvvm.Services.INavigationService navigationService) : base(navigationService)
    {
        // The list's CasingListItem is the barcode cell built in code; the XAML reads it.
        Resources.Add("CasingListItem", new DataTemplate(new BarcodeItemTemplate(this).LoadDataTemplate));
        // Runs after Resources.Add so that the key already exists when the XAML looks it up.
        InitializeComponent();
    }
}
#pragma warning restore
