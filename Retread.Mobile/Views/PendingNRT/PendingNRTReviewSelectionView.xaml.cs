/*
 * Content page that passes the injected navigation service to its base page, then builds its
 * layout from the paired XAML markup.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;

namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTReviewSelectionView : BaseContentPage
{
    public PendingNRTReviewSelectionView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }
}
