/*
 * Code-behind for a page that hands the navigation service to its base page and loads its XAML
 * markup.
 */
namespace Retread.Mobile.Views.ServiceCheckpoint;

using Retread.Mobile.Mvvm.Services;

public partial class ServiceCheckpointDuplicateBarcodeView : BaseContentPage
{
    /// <summary>
    /// The base constructor runs before InitializeComponent, so the navigation service is already
    /// passed on when the XAML loads.
    /// </summary>
    public ServiceCheckpointDuplicateBarcodeView (INavigationService navigationService) : base(navigationService) => InitializeComponent ();
}
