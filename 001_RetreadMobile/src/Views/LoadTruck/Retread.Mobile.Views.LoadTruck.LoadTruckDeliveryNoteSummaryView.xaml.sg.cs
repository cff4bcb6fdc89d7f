#pragma warning disable
namespace Retread.Mobile.Views.LoadTruck;

using System.Xml.Serialization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Diagnostics;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

public partial class LoadTruckDeliveryNoteSummaryView : global::Retread.Mobile.Views.Base.BaseContentPage
{
    /// <summary>
    /// The navigation service is required here and passed straight to the shared page base, so this
    /// page cannot be created without one.
    /// </summary>
    public LoadTruckDeliveryNoteSummaryView(global::Retread.Mobile.Mvvm.Services.INavigationService navigationService) : base(navigationService)
    {
        // Builds the controls declared in the page's XAML.
        InitializeComponent();
    }
}
#pragma warning restore
