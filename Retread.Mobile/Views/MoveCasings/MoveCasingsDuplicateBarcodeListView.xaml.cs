/*
 * Builds the duplicate barcode page in code: bound title, a check action button wired to the done
 * command, two header lines, a document title, and a list whose rows come from
 * CreateDuplicateBarcodeCell and whose taps go to the reconcile command.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.MoveCasings;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.MoveCasings;

public partial class MoveCasingsDuplicateBarcodeListView : BaseContentPage
{
    private MoveCasingsDuplicateBarcodeListView view;

    public MoveCasingsDuplicateBarcodeListView()
	{
		// Runs the code-built layout defined below in this file.
		this.InitializeComponent();
    }

    /// <summary>
    /// Builds the layout in code, binding to MoveCasingsDuplicateBarcodeListViewModel member names.
    /// </summary>
    private void InitializeComponent()
    {
        view = this;

        this.SetBinding(Page.TitleProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.PageTitle));
        SetValue(BaseContentPage.ShowActionButtonProperty, true);
        SetValue(BaseContentPage.ActionButtonGlyphProperty, FontAwesomeIcons.CHECK);
        this.SetBinding(BaseContentPage.ActionButtonCommandProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.DoneCommand));

        var contentGrid = new Grid
        {
            Style = (Style)FindResource("ContentStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)),
        };

        var headerGrid = new Grid
        {
            Padding = new Thickness(10),
        };
        Grid.SetRow(headerGrid, 0);
        headerGrid.SetAppTheme(VisualElement.BackgroundColorProperty, FindResource("Blue"), FindResource("Black"));
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var headerLine1Label = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)FindResource("SecondaryHeaderLabelStyle"),
        };
        Grid.SetRow(headerLine1Label, 0);
        headerLine1Label.SetBinding(Label.TextProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.HeaderLine1));
        headerGrid.Children.Add(headerLine1Label);

        var headerLine2Label = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)FindResource("SecondaryHeaderLabelStyle"),
        };
        Grid.SetRow(headerLine2Label, 1);
        headerLine2Label.SetBinding(Label.TextProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.HeaderLine2));
        headerGrid.Children.Add(headerLine2Label);

        contentGrid.Children.Add(headerGrid);

        var documentTitleLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(5),
            Style = (Style)FindResource("GroupHeaderLabelStyle"),
        };
        Grid.SetRow(documentTitleLabel, 1);
        documentTitleLabel.SetBinding(Label.TextProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.DocumentTitle));
        contentGrid.Children.Add(documentTitleLabel);

        var duplicateBarcodeListView = new AlternatingColorListView
        {
            HasUnevenRows = true,
        };
        Grid.SetRow(duplicateBarcodeListView, 2);
        duplicateBarcodeListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.DuplicateBarcodes));

        var itemTappedBehavior = new EventToCommandBehavior
        {
            EventName = "ItemTapped",
        };
        itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, nameof(MoveCasingsDuplicateBarcodeListViewModel.ReconcileListItemCommand));
        itemTappedBehavior.EventArgsConverter = (IValueConverter)FindResource("ItemTappedEventArgsConverter");
        duplicateBarcodeListView.Behaviors.Add(itemTappedBehavior);

        duplicateBarcodeListView.ItemTemplate = new DataTemplate(CreateDuplicateBarcodeCell);
        contentGrid.Children.Add(duplicateBarcodeListView);

        Content = contentGrid;
    }
}
