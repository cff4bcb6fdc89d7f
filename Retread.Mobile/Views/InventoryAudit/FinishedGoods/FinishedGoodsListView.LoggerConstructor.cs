/*
 * Ties the page's lifecycle to its view model: appearing subscribes to scanned-item changes and
 * starts initialization, and disappearing unsubscribes and cancels it.
 */
using System.Collections.Specialized;
using Microsoft.Extensions.Logging;
using Retread.Mobile.Mvvm.Helpers;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsListView : BaseContentPage
{
    public FinishedGoodsListView(ILogger<FinishedGoodsListView> logger, FinishedGoodsListViewModel viewModel)
    {
        this.logger = logger;
        this.viewModel = viewModel;

        // Set before InitializeComponent so bindings created there already see the view model.
        BindingContext = this.viewModel;

        InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        await SetOptionsAndLabels();

        // Paired with the removal in OnDisappearing, so handlers don't pile up when the page
        // reappears.
        viewModel.ScannedItems.CollectionChanged += ScannedItems_CollectionChanged;

        await DisplayLoadingPopup();

        await viewModel.InitializeCommand.ExecuteAsync(null);
    }

    protected override void OnDisappearing()
    {
        viewModel.ScannedItems.CollectionChanged -= ScannedItems_CollectionChanged;

        viewModel.CancelInitializeCommand.Execute(null);
    }

    void ScannedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Button updates run on the main thread, with the button disabled while its label is
        // recomputed.
        MainThread.InvokeOnMainThreadAsync(async () =>
        {
            DisableActionButton();
            await SetActionButtonLabel();
            EnableActionButton();
        }).SafeFireAndForget();
    }
}
