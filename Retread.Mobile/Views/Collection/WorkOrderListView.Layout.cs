/*
 * Builds the work order page in code: the grouped and flat lists share one item template and one
 * grid cell, an empty-list label sits beneath them, and the footer button adds work orders.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderListView : BaseContentPage
{
    /// <summary>
    /// Both lists are shown while Loading is true; otherwise ShowGrouped picks exactly one of them.
    /// </summary>
    private void InitializeComponent()
    {
        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("view", this);
        SetBinding(TitleProperty, new Binding("PageTitle"));
        SetValue(ShowActionButtonProperty, true);
        SetBinding(ActionButtonCommandProperty, new Binding("ShowOptionsCommand"));
        SetBinding(EnableBarcodeScanProperty, new Binding("EnableBarcodeScanning"));
        SetBinding(BarcodeScanCommandProperty, new Binding("BarcodeScannedCommand"));

        var workOrderListItem = new DataTemplate(CreateWorkOrderListItem);
        Resources.Add("WorkOrderListItem", workOrderListItem);

        var layout = new Grid
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            RowDefinitions =
            {
                new RowDefinition(new GridLength(50)),
                new RowDefinition(new GridLength(2)),
                new RowDefinition(GridLength.Star),
                new RowDefinition(new GridLength(3)),
                new RowDefinition(GridLength.Auto)
            },
            Style = (Style)FindResource("ContentStyle")
        };

        var displayModeSelector = new SegmentedControl
        {
            Margin = new Thickness(10, 5),
            HorizontalOptions = LayoutOptions.Fill
        };
        displayModeSelector.SetBinding(SegmentedControl.ItemsSourceProperty, new Binding("WorkOrderDisplayModes"));
        displayModeSelector.SetBinding(SegmentedControl.SelectedItemProperty, new Binding("SelectedDisplayMode", BindingMode.TwoWay));
        displayModeSelector.Style = (Style)FindResource("SegmentedControlTypeSelectorStyle");
        layout.Children.Add(displayModeSelector);

        var topSeparator = new BoxView
        {
            HeightRequest = 2,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(topSeparator, 1);
        topSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("Gray2"), (Color)FindResource("LightBlue"));
        layout.Children.Add(topSeparator);

        var emptyLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        Grid.SetRow(emptyLabel, 2);
        emptyLabel.SetBinding(IsVisibleProperty, new Binding("HasWorkOrders", converter: (IValueConverter)FindResource("InvertedBoolConverter")));
        emptyLabel.SetBinding(Label.TextProperty, new Binding("EmptyListText"));
        emptyLabel.Style = (Style)FindResource("EmptyLabelStyle");
        layout.Children.Add(emptyLabel);

        var listContainer = new Grid
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(listContainer, 2);

        var groupedList = new AlternatingColorListView
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            ItemTemplate = workOrderListItem,
            IsGroupingEnabled = true,
            HasUnevenRows = true,
            BackgroundColor = Colors.Transparent
        };
        groupedList.SetBinding(ListView.ItemsSourceProperty, new Binding("GroupedWorkOrders"));
        groupedList.SetBinding(IsVisibleProperty, new MultiBinding
        {
            Converter = (IMultiValueConverter)FindResource("AnyAreTrueConverter"),
            Bindings =
            {
                new Binding("Loading"),
                new Binding("ShowGrouped")
            }
        });
        var groupedTapped = new EventToCommandBehavior
        {
            EventName = "ItemTapped",
            EventArgsConverter = (IValueConverter)FindResource("ItemTappedEventArgsConverter")
        };
        groupedTapped.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("GoToWorkOrderCommand"));
        groupedList.Behaviors.Add(groupedTapped);
        groupedList.GroupHeaderTemplate = new DataTemplate(CreateGroupHeader);
        listContainer.Children.Add(groupedList);

        var flatList = new AlternatingColorListView
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            ItemTemplate = workOrderListItem,
            HasUnevenRows = true,
            BackgroundColor = Colors.Transparent
        };
        flatList.SetBinding(ListView.ItemsSourceProperty, new Binding("WorkOrders"));
        flatList.SetBinding(IsVisibleProperty, new MultiBinding
        {
            Converter = (IMultiValueConverter)FindResource("AnyAreTrueConverter"),
            Bindings =
            {
                new Binding("Loading"),
                new Binding("ShowGrouped", converter: (IValueConverter)FindResource("InvertedBoolConverter"))
            }
        });
        var flatTapped = new EventToCommandBehavior
        {
            EventName = "ItemTapped",
            EventArgsConverter = (IValueConverter)FindResource("ItemTappedEventArgsConverter")
        };
        flatTapped.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("GoToWorkOrderCommand"));
        flatList.Behaviors.Add(flatTapped);
        listContainer.Children.Add(flatList);

        layout.Children.Add(listContainer);

        var bottomSeparator = new BoxView
        {
            HeightRequest = 3,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(bottomSeparator, 3);
        bottomSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("Gray2"), (Color)FindResource("LightBlue"));
        layout.Children.Add(bottomSeparator);

        var footerBackground = new BoxView
        {
            VerticalOptions = LayoutOptions.Fill,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(footerBackground, 4);
        footerBackground.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("Gray3"), (Color)FindResource("BlueGray"));
        layout.Children.Add(footerBackground);

        var addNewButton = new GlyphButton
        {
            Margin = new Thickness(10, 10),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Fill
        };
        Grid.SetRow(addNewButton, 4);
        addNewButton.SetValue(GlyphButton.GlyphProperty, FontAwesomeIcons.PLUS);
        addNewButton.SetBinding(GlyphButton.TextProperty, new Binding("AddNewLabel"));
        addNewButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Default);
        addNewButton.SetBinding(IsVisibleProperty, new Binding("AddNewIsVisible"));
        addNewButton.SetBinding(GlyphButton.CommandProperty, new Binding("AddNewWorkOrderCommand"));
        layout.Children.Add(addNewButton);

        Content = layout;
    }

    private object FindResource(string key)
    {
        // Page resources are checked first, so a page-level key overrides the application-wide
        // one.
        if (Resources.TryGetValue(key, out var value))
            return value;

        // Returns null when no application exists.
        return Application.Current?.Resources[key];
    }
}
