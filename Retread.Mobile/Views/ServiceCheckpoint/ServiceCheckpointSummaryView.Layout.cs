/*
 * Builds the service checkpoint summary page in code as a seven-row grid. From top to bottom it
 * holds a header with the scanned casing's details, an add-service button, the service list, and a
 * footer with Other and Pass buttons. When ServiceListItems.Count equals 0, a message shows in the
 * list's row instead. All bindings use paths on the page's binding context, while styles, colors
 * and converters are looked up through GetStaticResource. Tapping a row runs GoToEditCommand, and
 * each row's options button runs ShowItemOptionsCommand.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.ApplicationInsights;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointSummaryView : BaseContentPage
{
    private ServiceCheckpointSummaryView view;
    /// <summary>
    /// Assigned only in InitializeComponent, so it is null until that has run.
    /// </summary>
    private AlternatingColorListView ServiceListView;

    /// <summary>
    /// The ServiceListItem template is added to page resources before the list view looks it up.
    /// Keep that order.
    /// </summary>
    private void InitializeComponent()
    {
        view = this;

        this.SetBinding(ActionButtonCommandProperty, "ShowPageOptionsCommand");
        SetValue(ShowActionButtonProperty, true);

        Resources.Add("ServiceListItem", new DataTemplate(LoadServiceListItemTemplate));

        var contentGrid = new Grid
        {
            Style = (Style)GetStaticResource("ContentStyle"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        var topSeparator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = (Color)GetStaticResource("Yellow"),
            Margin = new Thickness(0)
        };
        contentGrid.Children.Add(topSeparator);

        var headerGrid = new Grid
        {
            Padding = new Thickness(20, 11),
            RowSpacing = 0,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            Style = (Style)GetStaticResource("HeaderGridStyle")
        };
        Grid.SetRow(headerGrid, 1);

        var barcodeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = (Style)GetStaticResource("ListItemTitleLabelStyle")
        };
        barcodeLabel.SetBinding(Label.TextProperty, "ScannedCasing.Barcode");
        headerGrid.Children.Add(barcodeLabel);

        var itemCodeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            Style = (Style)GetStaticResource("ListItemStrongLabelStyle")
        };
        itemCodeLabel.SetBinding(Label.TextProperty, "ScannedCasing.ItemCode");
        Grid.SetColumn(itemCodeLabel, 1);
        headerGrid.Children.Add(itemCodeLabel);

        var accountLocationLabel = new Label
        {
            Style = (Style)GetStaticResource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.WordWrap
        };
        accountLocationLabel.SetBinding(Label.TextProperty, "ScannedCasing.AccountLocation");
        Grid.SetColumnSpan(accountLocationLabel, 2);
        Grid.SetRow(accountLocationLabel, 1);
        headerGrid.Children.Add(accountLocationLabel);

        var workOrderLabel = new Label
        {
            Style = (Style)GetStaticResource("ListItemLabelStyle")
        };
        workOrderLabel.SetBinding(Label.TextProperty, "ScannedCasing.WorkOrderDetails");
        Grid.SetRow(workOrderLabel, 2);
        headerGrid.Children.Add(workOrderLabel);

        var rtdLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetColumn(rtdLayout, 1);
        Grid.SetRow(rtdLayout, 2);
        rtdLayout.SetBinding(IsVisibleProperty, new Binding("ScannedCasing.RTD", converter: (IValueConverter)GetStaticResource("IsNotNullConverter")));

        var rtdCaptionLabel = new Label
        {
            Style = (Style)GetStaticResource("ListItemLabelStyle")
        };
        rtdCaptionLabel.SetBinding(Label.TextProperty, "RtdLabel");
        rtdLayout.Children.Add(rtdCaptionLabel);

        var rtdValueLabel = new Label
        {
            Style = (Style)GetStaticResource("ListItemLabelStyle")
        };
        rtdValueLabel.SetBinding(Label.TextProperty, "ScannedCasing.RTD");
        rtdLayout.Children.Add(rtdValueLabel);
        headerGrid.Children.Add(rtdLayout);

        var tireDetailsLabel = new Label
        {
            Style = (Style)GetStaticResource("ListItemLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tireDetailsLabel.SetBinding(Label.TextProperty, "ScannedCasing.TireDetails");
        Grid.SetRow(tireDetailsLabel, 3);
        Grid.SetColumnSpan(tireDetailsLabel, 2);
        headerGrid.Children.Add(tireDetailsLabel);

        var dotAgeLayout = new HorizontalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 5, 0, 0)
        };
        Grid.SetRow(dotAgeLayout, 4);
        dotAgeLayout.SetBinding(IsVisibleProperty, new Binding("ScannedCasing.DotAge", converter: (IValueConverter)GetStaticResource("IsStringNotNullOrWhiteSpaceConverter")));

        var dotAgeCaptionLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)GetStaticResource("ListItemInfoLabelStyle")
        };
        dotAgeCaptionLabel.SetBinding(Label.TextProperty, "DotAgeLabel");
        dotAgeLayout.Children.Add(dotAgeCaptionLabel);

        var dotAgeValueLabel = new Label
        {
            Margin = new Thickness(5, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)GetStaticResource("ListItemStrongInfoLabelStyle")
        };
        dotAgeValueLabel.SetBinding(Label.TextProperty, "ScannedCasing.DotAge");
        dotAgeLayout.Children.Add(dotAgeValueLabel);
        headerGrid.Children.Add(dotAgeLayout);

        var lifeLayout = new HorizontalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.End,
            Margin = new Thickness(0, 5, 0, 0)
        };
        Grid.SetRow(lifeLayout, 4);
        Grid.SetColumn(lifeLayout, 1);
        lifeLayout.SetBinding(IsVisibleProperty, new Binding("ScannedCasing.Life", converter: (IValueConverter)GetStaticResource("IsNotNullConverter")));

        var timesRetreadedLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)GetStaticResource("ListItemInfoLabelStyle")
        };
        timesRetreadedLabel.SetBinding(Label.TextProperty, "TimesRetreadedLabel");
        lifeLayout.Children.Add(timesRetreadedLabel);

        var lifeValueLabel = new Label
        {
            Margin = new Thickness(5, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)GetStaticResource("ListItemStrongInfoLabelStyle")
        };
        lifeValueLabel.SetBinding(Label.TextProperty, "ScannedCasing.Life");
        lifeLayout.Children.Add(lifeValueLabel);
        headerGrid.Children.Add(lifeLayout);

        contentGrid.Children.Add(headerGrid);

        var headerSeparator = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(headerSeparator, 2);
        headerSeparator.SetAppThemeColor(BackgroundColorProperty, (Color)GetStaticResource("Gray2"), (Color)GetStaticResource("LightBlue"));
        contentGrid.Children.Add(headerSeparator);

        var addServiceButton = new GlyphButton
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(addServiceButton, 3);
        addServiceButton.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(5));
        addServiceButton.SetBinding(GlyphButton.TextProperty, "AddServiceLabel");
        addServiceButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Default);
        addServiceButton.SetBinding(GlyphButton.CommandProperty, "AddServiceCommand");
        contentGrid.Children.Add(addServiceButton);

        var emptyListLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)GetStaticResource("ListItemLargeLabelStyle")
        };
        Grid.SetRow(emptyListLabel, 4);
        emptyListLabel.SetBinding(Label.TextProperty, "EmptyListLabel");
        emptyListLabel.SetBinding(IsVisibleProperty, new Binding("ServiceListItems.Count", converter: (IValueConverter)GetStaticResource("IsEqualConverter"), converterParameter: 0));
        contentGrid.Children.Add(emptyListLabel);

        ServiceListView = new AlternatingColorListView
        {
            StyleId = "ServiceListView",
            ItemTemplate = (DataTemplate)GetStaticResource("ServiceListItem")
        };
        Grid.SetRow(ServiceListView, 4);
        ServiceListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "ServiceListItems");

        var itemTappedBehavior = new EventToCommandBehavior
        {
            EventName = "ItemTapped",
            EventArgsConverter = (IValueConverter)GetStaticResource("ItemTappedEventArgsConverter")
        };
        itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "GoToEditCommand");
        ServiceListView.Behaviors.Add(itemTappedBehavior);
        contentGrid.Children.Add(ServiceListView);

        var footerSeparator = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(footerSeparator, 5);
        footerSeparator.SetAppThemeColor(BackgroundColorProperty, (Color)GetStaticResource("Gray2"), (Color)GetStaticResource("LightBlue"));
        contentGrid.Children.Add(footerSeparator);

        var footerBackground = new BoxView
        {
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(footerBackground, 6);
        footerBackground.SetAppThemeColor(BackgroundColorProperty, (Color)GetStaticResource("Gray3"), (Color)GetStaticResource("BlueGray"));
        contentGrid.Children.Add(footerBackground);

        var footerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            }
        };
        Grid.SetRow(footerGrid, 6);

        var otherButton = new GlyphButton
        {
            Margin = new Thickness(10, 10),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetColumn(otherButton, 0);
        otherButton.SetBinding(GlyphButton.TextProperty, "OtherLabel");
        otherButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Other);
        otherButton.SetBinding(GlyphButton.CommandProperty, "OtherCasingServicesCommand");
        footerGrid.Children.Add(otherButton);

        var passButton = new GlyphButton
        {
            Margin = new Thickness(10, 10),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetColumn(passButton, 1);
        passButton.SetBinding(GlyphButton.TextProperty, "PassLabel");
        passButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Pass);
        passButton.SetBinding(GlyphButton.CommandProperty, "PassCasingServicesCommand");
        footerGrid.Children.Add(passButton);

        contentGrid.Children.Add(footerGrid);

        Content = contentGrid;
    }

    /// <summary>
    /// One service row: its name, quantity and the button for its options.
    /// </summary>
    private object LoadServiceListItemTemplate()
    {
        var name = new Label { Style = (Style)GetStaticResource("ListItemStrongInfoLabelStyle"), HorizontalOptions = LayoutOptions.Start, VerticalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.TailTruncation };
        name.SetBinding(Label.TextProperty, nameof(ServiceCheckpointSummaryItemViewModel.ServiceName));
        var quantity = new Label { Style = (Style)GetStaticResource("ListItemStrongInfoLabelStyle"), HorizontalOptions = LayoutOptions.Center, VerticalTextAlignment = TextAlignment.Center };
        quantity.SetBinding(Label.TextProperty, nameof(ServiceCheckpointSummaryItemViewModel.Quantity));
        var options = new Button { Text = FontAwesomeIcons.VERTICAL_ELLIPSIS, Margin = new Thickness(12, 0, 0, 0), Padding = new Thickness(3), Style = (Style)GetStaticResource("ListItemEllipsisButtonStyle") };
        // Each row's binding context is its item, so the page command is reached through the
        // page's own BindingContext, with this as the source.
        options.SetBinding(Button.CommandProperty, new Binding("BindingContext.ShowItemOptionsCommand", source: this));
        // The "." path passes the row's item itself as the command parameter.
        options.SetBinding(Button.CommandParameterProperty, ".");
        // The star column gives the name whatever width is left, where it truncates, while
        // quantity and the options button size to their content.
        var row = new Grid { Padding = new Thickness(20, 12, 14, 12), ColumnDefinitions = { new(GridLength.Star), new(GridLength.Auto), new(GridLength.Auto) } };
        row.SetBinding(BackgroundColorProperty, nameof(ServiceCheckpointSummaryItemViewModel.BackgroundColor));
        row.Add(name, 0);
        row.Add(quantity, 1);
        row.Add(options, 2);
        return new AlternatingColorViewCell { View = row };
    }

    private object GetStaticResource(string key)
    {
        // Page resources take precedence over application resources with the same key.
        if (Resources.TryGetValue(key, out var value))
            return value;

        // Guards against there being no current application, which would otherwise throw.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        // Returns null when neither dictionary has the key.
        return null;
    }
}
