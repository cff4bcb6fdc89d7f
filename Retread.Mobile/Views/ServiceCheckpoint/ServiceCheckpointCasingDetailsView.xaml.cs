/*
 * Page code-behind that hands its navigation service to the base page, then builds its
 * XAML-declared controls.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.ServiceCheckpoint
{
    public partial class ServiceCheckpointCasingDetailsView : BaseContentPage
    {
        public ServiceCheckpointCasingDetailsView(
            INavigationService navigationService)
            : base(navigationService)
        {
            // Runs after the base constructor has stored nothing else here; it loads the matching
            // XAML layout.
            InitializeComponent();
        }
    }
}
