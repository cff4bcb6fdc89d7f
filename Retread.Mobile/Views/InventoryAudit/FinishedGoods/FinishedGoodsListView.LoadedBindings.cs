/*
 * Connects the page's toolbar, back button, scanner, site and snapshot labels, sort controls,
 * error counters and item carousel to view-model members once the page has loaded. Each path
 * resolves against the page's binding context at runtime, so the string paths (such as
 * "Site.UniqueName") are not checked when compiling, and renaming a view-model member silently
 * leaves its control blank.
 */
namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

using CommunityToolkit.Maui.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsListView : BaseContentPage
{
    /// <summary>
    /// Controls show their defaults until this handler has run and set their bindings.
    /// </summary>
    private void OnPageLoaded(object sender, EventArgs e)
    {
        page_toolbarItem_options.SetBinding(ToolbarItem.CommandProperty, nameof(FinishedGoodsListViewModel.ShowPageOptionsCommand));
        // The inverted IsBusy value disables the back button while the view model is busy.
        nav_backButton.SetBinding(ImageButton.IsEnabledProperty, "IsBusy", BindingMode.Default, new InverseBoolConverter());
        scanner.SetBinding(BarcodeScannerButton.CommandProperty, nameof(FinishedGoodsListViewModel.BarcodeScannedCommand));
        lbl_siteName.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.Site));
        lbl_siteUniqueName.SetBinding(Label.TextProperty, "Site.UniqueName");
        container_siteInfo_typeLabel.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.TypeLabel));
        container_siteInfo_snapshotNumberLabel.SetBinding(Label.TextProperty, "Snapshot.ReferenceNumber");
        container_siteInfo_snapshotCreatedDateLabel.SetBinding(Label.TextProperty, "Snapshot.UpdatedAt", BindingMode.Default, new DateTimeDateOnlyConverter());
        // Both account labels bind the same path with the same converter, so any change to one
        // should be made to the other.
        container_siteInfo_snapshotaccountLabel.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.AccountName), BindingMode.Default, new EmptyIsLoadingConverter());
        container_snapshotAccountLabel.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.AccountName), BindingMode.Default, new EmptyIsLoadingConverter());
        container_siteInfo_snapshotCreatedByLabel.SetBinding(Label.TextProperty, "Snapshot.CreatedByName");
        // The same button takes both its Text and its Command from the view model.
        container_siteInfo_sortByizeButton.SetBinding(Button.TextProperty, nameof(FinishedGoodsListViewModel.SortByLabel));
        container_siteInfo_sortByLabel.SetBinding(Label.TextProperty, "SelectedCasingSortOption.Label");
        container_siteInfo_sortByizeButton.SetBinding(Button.CommandProperty, nameof(FinishedGoodsListViewModel.ShowSortOptionsCommand));
        container_scanningErrorCountLabel.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.ScanningErrorCount));
        container_siteInfo_scanningErrorCountLabel.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.ScanningErrorLabel));
        // The toolkit's IntToBoolConverter maps zero to false, which hides the count label when
        // there are no scanning errors.
        container_scanningErrorCountLabel.SetBinding(Label.IsVisibleProperty, nameof(FinishedGoodsListViewModel.ScanningErrorCount), BindingMode.Default, new IntToBoolConverter());
        carousel.SetBinding(ItemsView.ItemsSourceProperty, nameof(FinishedGoodsListViewModel.ScannedItems));
        carousel_itemTapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, nameof(FinishedGoodsListViewModel.ShowItemErrorCommand));

        // This label is built in code because it becomes the carousel's EmptyView, which is shown
        // when ScannedItems has no items.
        var scanToAddItemLabel = new Label();
        scanToAddItemLabel.SetBinding(Label.TextProperty, nameof(FinishedGoodsListViewModel.ScanToAddItemLabel));
        scanToAddItemLabel.SetBinding(Label.IsVisibleProperty, "ScannedItems.Count", BindingMode.Default, new ZeroIsVisibleConverter());
        carousel.EmptyView = scanToAddItemLabel;
    }
}
