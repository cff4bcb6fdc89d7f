/*
 * Builds the casing list page in code, binding each control by property name to the
 * CasingListViewModel set as its binding context. A header shows the work order, account,
 * requested delivery date, collected versus total casing counts, sign-off buttons and the current
 * sort choice. The casing list fills the middle row and an add button sits in the bottom row. A
 * hidden entry passes its text to the scan command on return. Choosing a casing opens it for
 * editing, and the selection is cleared each time the page appears.
 */
using CommunityToolkit.Maui.Converters;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class CasingListView : BaseContentPage
{
  public CasingListView(
  CasingListViewModel viewModel
  )
  {
    // Every binding below gives only a path, so each one resolves against this view model.
    BindingContext = viewModel;

    this.SetBinding(TitleProperty, nameof(CasingListViewModel.PageTitle));

    // The item shows only a vertical-ellipsis glyph; what it does comes entirely from the bound
    // command.
    var optionsItem = new ToolbarItem { Text = "⋮" };
    optionsItem.SetBinding(MenuItem.CommandProperty, nameof(CasingListViewModel.ShowOptionsCommand));
    ToolbarItems.Add(optionsItem);

    // Opacity 0 and a height of 1 keep the entry in the layout so it can take input without being
    // seen.
    var scannerEntry = new Entry { Opacity = 0, HeightRequest = 1 };
    scannerEntry.SetBinding(VisualElement.IsEnabledProperty, nameof(CasingListViewModel.EnableBarcodeScanning));
    scannerEntry.SetBinding(Entry.ReturnCommandProperty, nameof(CasingListViewModel.BarcodeScannedCommand));
    // The parameter is bound to the entry's own Text, so on return the command receives whatever
    // was entered, such as a scanned code.
    scannerEntry.SetBinding(Entry.ReturnCommandParameterProperty, new Binding(nameof(Entry.Text), source: scannerEntry));

    var workOrderLabel = new Label();
    workOrderLabel.SetBinding(Label.TextProperty, nameof(CasingListViewModel.WorkOrderLabel));
    var workOrderNumber = new Label { FontAttributes = FontAttributes.Bold };
    workOrderNumber.SetBinding(Label.TextProperty, nameof(CasingListViewModel.WorkOrderNumber));

    var accountName = new Label { FontAttributes = FontAttributes.Bold };
    accountName.SetBinding(Label.TextProperty, nameof(CasingListViewModel.AccountName));
    var accountLocationName = new Label();
    accountLocationName.SetBinding(Label.TextProperty, nameof(CasingListViewModel.AccountLocationName));

    var requestedDateRow = new HorizontalStackLayout { Spacing = 4 };
    // The whole row is hidden while RequestedDate is null, so neither the caption nor an empty
    // date appears.
    requestedDateRow.SetBinding(VisualElement.IsVisibleProperty, nameof(CasingListViewModel.RequestedDate), converter: new IsNotNullConverter());
    var reqDeliveryLabel = new Label();
    reqDeliveryLabel.SetBinding(Label.TextProperty, nameof(CasingListViewModel.ReqDeliveryLabel));
    var requestedDate = new Label();
    // "{0:d}" renders the date in the current culture's short date pattern.
    requestedDate.SetBinding(Label.TextProperty, nameof(CasingListViewModel.RequestedDate), stringFormat: "{0:d}");
    requestedDateRow.Children.Add(reqDeliveryLabel);
    requestedDateRow.Children.Add(requestedDate);

    var accountTypeLabel = new Label();
    accountTypeLabel.SetBinding(Label.TextProperty, nameof(CasingListViewModel.AccountTypeLabel));

    var collectedSpan = new Span();
    collectedSpan.SetBinding(Span.TextProperty, nameof(CasingListViewModel.CollectedCasingCount));
    var casingCountSpan = new Span();
    casingCountSpan.SetBinding(Span.TextProperty, nameof(CasingListViewModel.CasingCount));
    // The three spans read as "collected / total"; for example, 3 collected of 10 shows "3 / 10".
    var casingCounts = new Label
    {
      FormattedText = new FormattedString
      {
        Spans = { collectedSpan, new Span { Text = " / " }, casingCountSpan }
      }
    };

    var collectorSignOff = new Button();
    collectorSignOff.SetBinding(Button.TextProperty, nameof(CasingListViewModel.CollectorSignOffLabel));
    collectorSignOff.SetBinding(Button.CommandProperty, nameof(CasingListViewModel.ShowCollectorSignoffCommand));

    var customerSignOff = new Button();
    customerSignOff.SetBinding(Button.TextProperty, nameof(CasingListViewModel.CustomerSignOffLabel));
    customerSignOff.SetBinding(Button.CommandProperty, nameof(CasingListViewModel.ShowCustomerSignoffCommand));

    var sortByLabel = new Label();
    sortByLabel.SetBinding(Label.TextProperty, nameof(CasingListViewModel.SortByLabel));
    var selectedSortOption = new Label { FontAttributes = FontAttributes.Bold };
    // The path reaches through SelectedCasingSortOption to its Label, so the text follows changes
    // to the selected option.
    selectedSortOption.SetBinding(Label.TextProperty, "SelectedCasingSortOption.Label");
    var sortRow = new HorizontalStackLayout { Spacing = 4, Children = { sortByLabel, selectedSortOption } };
    // The gesture sits on the row, so tapping either the caption or the chosen option opens the
    // sort choices.
    var sortTap = new TapGestureRecognizer();
    sortTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CasingListViewModel.ShowSortOptionsCommand));
    sortRow.GestureRecognizers.Add(sortTap);

    var casingList = new CollectionView { SelectionMode = SelectionMode.Single };
    casingList.SetBinding(ItemsView.ItemsSourceProperty, nameof(CasingListViewModel.CasingList));
    casingList.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(CasingListViewModel.GoToCasingEditCommand));
    // The command receives the list's SelectedItem, which is the casing just chosen.
    casingList.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding(nameof(SelectableItemsView.SelectedItem), source: casingList));
    // Clearing the selection on return lets the same casing be chosen again. The command is
    // unhooked meanwhile, since a cleared selection would hand it no casing to open.
    Appearing += (s, e) =>
    {
      casingList.SelectionChangedCommand = null;
      casingList.SelectedItem = null;
      casingList.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(CasingListViewModel.GoToCasingEditCommand));
    };

    var scanToStart = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
    // The prompt is visible only while the list is null or empty.
    scanToStart.SetBinding(VisualElement.IsVisibleProperty, nameof(CasingListViewModel.CasingList), converter: new IsListNullOrEmptyConverter());
    scanToStart.SetBinding(Label.TextProperty, nameof(CasingListViewModel.ScanToStart));

    var addNew = new Button();
    addNew.SetBinding(Button.TextProperty, nameof(CasingListViewModel.AddNewLabel));
    addNew.SetBinding(Button.CommandProperty, nameof(CasingListViewModel.GoToCasingAddCommand));

    var header = new VerticalStackLayout
    {
      Spacing = 4,
      Padding = 8,
      Children =
      {
        scannerEntry,
        new HorizontalStackLayout { Spacing = 4, Children = { workOrderLabel, workOrderNumber } },
        accountName,
        accountLocationName,
        requestedDateRow,
        accountTypeLabel,
        casingCounts,
        new HorizontalStackLayout { Spacing = 8, Children = { collectorSignOff, customerSignOff } },
        sortRow
      }
    };

    // The header and button rows size to their content, and the star row gives the list all the
    // remaining height.
    var grid = new Grid
    {
      RowDefinitions =
      {
        new RowDefinition(GridLength.Auto),
        new RowDefinition(GridLength.Star),
        new RowDefinition(GridLength.Auto)
      }
    };
    grid.Add(header, 0, 0);
    grid.Add(casingList, 0, 1);
    // The prompt shares the list's cell and is added after it, so it is drawn over the list.
    grid.Add(scanToStart, 0, 1);
    // The add button stays in its own row below the list.
    grid.Add(addNew, 0, 2);

    Content = grid;
  }
}
