/*
 * Keeps the review list scrolled to its first item whenever the view model's ReviewItems
 * collection changes. Each binding-context change moves the CollectionChanged subscription from
 * the old view model to the new one.
 */
using CommunityToolkit.Maui.Markup;
using Microsoft.Maui;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using System.Collections.Specialized;
using Microsoft.Maui.Storage;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsReviewView : BaseContentPage
{
    private FinishedGoodsReviewViewModel? _vm = null;

    public FinishedGoodsReviewView(INavigationService navigationService) : base(navigationService)
    {
		InitializeComponent();
    }
    protected override void OnBindingContextChanged()
    {
        // Unhooking the previous view model first stops a replaced context from still triggering
        // scrolls here.
        if(_vm != null)
        {
            _vm.ReviewItems.CollectionChanged -= OnItemsCollectionChanged;
        }

        _vm = BindingContext as FinishedGoodsReviewViewModel;

        if(_vm != null)
        {
            _vm.ReviewItems.CollectionChanged += OnItemsCollectionChanged;
        }

        base.OnBindingContextChanged();
    }

    async void OnItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // The short delay gives the list view time to take in the change before scrolling.
        await Task.Delay(100);
        reviewItemsListView.ScrollTo(_vm!.ReviewItems.FirstOrDefault()!, Microsoft.Maui.Controls.ScrollToPosition.Start, true);
    }
}
