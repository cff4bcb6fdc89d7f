/*
 * Builds the summary screen in code. It sets the page title, adds an options toolbar item, and
 * returns a vertical stack holding a barcode entry, header and count labels, a tappable list of
 * barcodes and a prompt. Bindings that give only a path resolve against the page's BindingContext,
 * so they show data once that context is a LoadTruckProductReturnSummaryViewModel. The method adds
 * to the page's ToolbarItems directly but only returns the stack, so the caller has to place it on
 * the page.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;

namespace Retread.Mobile.Views.LoadTruck;

[XamlFilePath("Views/LoadTruck/LoadTruckProductReturnSummaryView.xaml")]
public partial class LoadTruckProductReturnSummaryView : BaseContentPage {
    private View BuildSummaryLayout() {
        // The title follows the view model's PageTitle rather than being fixed here.
        this.SetBinding(TitleProperty, nameof(LoadTruckProductReturnSummaryViewModel.PageTitle));

        var optionsItem = new ToolbarItem { Text = "..." };
        optionsItem.SetBinding(MenuItem.CommandProperty, nameof(LoadTruckProductReturnSummaryViewModel.ShowPageOptionsCommand));
        ToolbarItems.Add(optionsItem);

        var barcodeEntry = new Entry();
        barcodeEntry.SetBinding(Entry.ReturnCommandProperty, nameof(LoadTruckProductReturnSummaryViewModel.BarcodeScannedCommand));
        // The parameter binds to this entry's own Text, so pressing Return hands the current text
        // to BarcodeScannedCommand.
        barcodeEntry.SetBinding(Entry.ReturnCommandParameterProperty, new Binding(nameof(Entry.Text), source: barcodeEntry));

        var titleLabel = new Label();
        titleLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.Title));

        var storeLabel = new Label();
        storeLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.StoreDisplay));

        var docDateLabel = new Label();
        docDateLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.RequestedDocDateDisplay));

        var scannedCountLabel = new Label();
        scannedCountLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.ScannedCasingCount));

        var errorCountLabel = new Label();
        errorCountLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.ScanningErrorCount));

        var errorLabel = new Label();
        errorLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.ScanningErrorLabel));
        // IntToBoolConverter turns 0 into false and any other number into true, so the error label
        // hides at a count of 0 and shows at a count of 2.
        errorLabel.SetBinding(IsVisibleProperty, nameof(LoadTruckProductReturnSummaryViewModel.ScanningErrorCount), converter: new IntToBoolConverter());

        var barcodeList = new CollectionView {
            ItemTemplate = new DataTemplate(() => {
                var itemLabel = new Label();
                // The "." path binds to the item itself, so each entry shows the item's text form.
                itemLabel.SetBinding(Label.TextProperty, ".");
                var tap = new TapGestureRecognizer();
                // Inside the template the BindingContext is the list item, so the command is taken
                // from the nearest ancestor whose BindingContext is the view model.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding(nameof(LoadTruckProductReturnSummaryViewModel.ShowItemErrorCommand),
                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(LoadTruckProductReturnSummaryViewModel))));
                // The tapped item itself becomes the command's argument.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                itemLabel.GestureRecognizers.Add(tap);
                return itemLabel;
            })
        };
        barcodeList.SetBinding(ItemsView.ItemsSourceProperty, nameof(LoadTruckProductReturnSummaryViewModel.BarcodeList));
        // The same converter hides the list while BarcodeList has no items.
        barcodeList.SetBinding(IsVisibleProperty, "BarcodeList.Count", converter: new IntToBoolConverter());

        var scanToStartLabel = new Label();
        scanToStartLabel.SetBinding(Label.TextProperty, nameof(LoadTruckProductReturnSummaryViewModel.ScanToStart));

        // Children render top to bottom in this order.
        return new VerticalStackLayout {
            Children = {
                barcodeEntry,
                titleLabel,
                storeLabel,
                docDateLabel,
                scannedCountLabel,
                errorCountLabel,
                errorLabel,
                barcodeList,
                scanToStartLabel
            }
        };
    }
}
