using Retread.Mobile.Mvvm.ViewModels.LoadTruck;

#if ANDROID
using Retread.Mobile.Views.Shared;
#endif

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckInternalTransferSummaryView
{
    public LoadTruckInternalTransferSummaryView(LoadTruckInternalTransferSummaryViewModel viewModel)
    {
        InitializeComponent();

        BindingContext = viewModel;
        ViewModel = viewModel;
    }
}
