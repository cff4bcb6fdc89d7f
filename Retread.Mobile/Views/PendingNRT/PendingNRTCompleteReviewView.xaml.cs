/*
 * Page that hands its navigation service to the base page and then builds its layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTCompleteReviewView : BaseContentPage
{
    public PendingNRTCompleteReviewView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
