/*
 * Page whose constructor hands the navigation service to its base page, then builds its
 * components.
 */
namespace Retread.Mobile.Views.LoadTruck {
    using Retread.Mobile.Views;

    public partial class LoadTruckPendingNRTTransferSummaryView : global::Retread.Mobile.Views.BaseContentPage {
        
        public LoadTruckPendingNRTTransferSummaryView(Retread.Mobile.Mvvm.Services.INavigationService navigationService) : 
                base(navigationService) {
            // The base constructor has already run, so base setup comes before the components
            // exist.
            this.InitializeComponent();
        }
    }
}
