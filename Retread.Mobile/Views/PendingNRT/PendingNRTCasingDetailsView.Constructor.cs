/*
 * Builds the casing details page by handing the navigation service to the base page, then loading
 * its layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTCasingDetailsView : BaseContentPage
{
    public PendingNRTCasingDetailsView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
    }
}
