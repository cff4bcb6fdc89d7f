/*
 * Code-behind for a page whose UI comes from its XAML; navigation is handled by the base page.
 */
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Search
{
    public partial class SiteSelectionView : BaseContentPage
    {
        public SiteSelectionView(INavigationService navigationService) : base(navigationService)
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
