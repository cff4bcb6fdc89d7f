/*
 * Connects the named controls of the load-truck delivery-note summary page to a
 * LoadTruckDeliveryNoteSummaryViewModel by setting each binding in code inside the constructor.
 * The bindings are typed lambdas, so they resolve against whatever view model is later assigned as
 * the page's BindingContext, which this constructor does not set. Key input, the sort button, the
 * menu button and list selection each run a view-model command.
 */
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckDeliveryNoteSummaryView
{
    public LoadTruckDeliveryNoteSummaryView()
    {
        // Must run before any SetBinding call, because it creates the named controls used below.
        InitializeComponent();

        TitleLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.PageTitle);

        MenuButton.SetBinding(Button.CommandProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ShowPageOptionsCommand);

        // Key input caught by the listener runs BarcodeScannedCommand on the view model.
        KeyListenerManualEntry.SetBinding(Plugin.Maui.KeyListener.KeyListener.CommandProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.BarcodeScannedCommand);

        TitleDisplayLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.Title);
        DeliveryNumberDisplayLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.DeliveryNoteNumber);

        // The transfer section shows only when IsFromWeb is true.
        TransferTitleFrame.SetBinding(IsVisibleProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.IsFromWeb);
        TransferTitle.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.AccountName);
        TransferLocation.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.AccountLocationName);
        TransferDateLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.DeliveryDateDisplay);

        StoreLocationTitle.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.AccountType);
        CasingScanListLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ScannedCasingCount);

        SortOptionsLayout.SetBinding(IsVisibleProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.BarcodeList.Count);
        SortByTitleLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.SortByLabel);

        // A string path is used because the text comes from a nested member, the Label of the
        // currently selected sort option. Building it with nameof means renaming either member
        // breaks the build instead of leaving a path that silently fails to resolve at run time.
        var sortOptionTitleLabelBinding = new Binding
        {
            Path = $"{nameof(LoadTruckDeliveryNoteSummaryViewModel.SelectedCasingSortOption)}.{nameof(CasingSortOption.Label)}",
            Mode = BindingMode.TwoWay
        };
        CasingSortOptionLabel.SetBinding(Label.TextProperty, sortOptionTitleLabelBinding);
        ShowSortOptionsButton.SetBinding(Button.CommandProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ShowSortOptionsCommand);

        ErrorCountLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ScanningErrorCount);
        ErrorsListLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ScanningErrorLabel);
        ErrorsFrame.SetBinding(IsVisibleProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ScanningErrorCount);

        EmptyScanListMessageLabel.SetBinding(Label.TextProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ScanToStart);
        // The converter shows the empty-list prompt only when the count is 0; with 3 scanned
        // barcodes it returns false and hides the prompt.
        EmptyScanListMessageLabel.SetBinding(IsVisibleProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.BarcodeList.Count, converter: new FuncConverter<int, bool>(static input => input == 0));
        BarcodeScanListView.SetBinding(ItemsView.ItemsSourceProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.BarcodeList);
        // Selecting an item in the list runs ShowItemErrorCommand.
        BarcodeScanListView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, static (LoadTruckDeliveryNoteSummaryViewModel vm) => vm.ShowItemErrorCommand);
    }
}
