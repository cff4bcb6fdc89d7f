/*
 * Keeps the review page's list scrolled to its first item by subscribing to the bound view model's
 * ReviewItems collection and scrolling each time that collection changes.
 */
using System.Linq;
using Microsoft.Maui.Controls.Xaml;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Mvvm.Services;
using System.Collections.Specialized;
using Retread.Mobile.Views;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingInventoryReviewView : BaseContentPage
{
    private CasingInventoryReviewViewModel _vm;

    public CasingInventoryReviewView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        // Unhooking the previous view model first keeps a replaced binding context from still
        // firing scrolls on this page.
        if (_vm != null)
        {
            _vm.ReviewItems.CollectionChanged -= OnItemsCollectionChanged;
        }

        _vm = this.BindingContext as CasingInventoryReviewViewModel;

        if (_vm != null)
        {
            _vm.ReviewItems.CollectionChanged += OnItemsCollectionChanged;
        }

        base.OnBindingContextChanged();
    }

    private async void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // The short wait lets the list view take in the changed items before scrolling.
        await Task.Delay(100);

        this.reviewItemsListView.ScrollTo(
            _vm.ReviewItems.FirstOrDefault(),
            ScrollToPosition.MakeVisible,
            animated: true);
    }
}
