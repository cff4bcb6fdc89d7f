/*
 * Defines the raw-materials inventory list page and the builder for its scanned-item rows. Each
 * call to the nested loader makes a new cell. Item fields bind to the row's own context, captions
 * bind to the nearest InventoryListViewModel ancestor, and the options command binds through root.
 * Styles and colours are also looked up through root.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryListView : BaseContentPage
{
    /// <summary>
    /// The navigation service is passed to the base page, so this view has no separate navigation
    /// reference.
    /// </summary>
    public InventoryListView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the page's controls, and must run before any named element is used.
        InitializeComponent();
    }

    private InventoryListView view = null!;

    /// <summary>
    /// Builds a row of the scanned items: a spinner while the count waits to sync, the item and
    /// its scan order, its barcode, the quantity and weight, and the options button, which reaches
    /// the page (root) for its command. The captions come from the page's view model.
    /// </summary>
    private sealed class ScannedItemTemplateLoader
    {
        public object[] parentValues = null!;
        /// <summary>
        /// Must be set before LoadDataTemplate runs, since resource lookups and the options command
        /// binding both go through it.
        /// </summary>
        public InventoryListView root = null!;

        public object LoadDataTemplate()
        {
            // Column 0 (Auto) holds the spinner, columns 1 and 2 (Star) split the remaining width
            // evenly, and column 3 (Auto) holds the options button; the three Auto rows hold name,
            // barcode and amounts.
            var grid = new Grid
            {
                RowSpacing = 0,
                Padding = new Thickness(20, 11, 14, 11),
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            };
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

            var waitingSync = new ActivityIndicator { Margin = new Thickness(3, 0), WidthRequest = 16, HeightRequest = 16 };
            waitingSync.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("InventoryDetail.WaitingSync", BindingMode.OneWay));
            // Bound to the same flag as IsRunning, so the spinner is seen only while the count
            // waits to sync; otherwise column 0 holds nothing visible.
            waitingSync.SetBinding(VisualElement.IsVisibleProperty, new Binding("InventoryDetail.WaitingSync", BindingMode.OneWay));
            waitingSync.SetAppThemeColor(ActivityIndicator.ColorProperty, FindResource<Color>("Black"), FindResource<Color>("White"));
            grid.Add(waitingSync, 0, 0);

            // Word wrap in an Auto row lets a long description make the row taller instead of
            // being cut off.
            grid.Add(RowLabel(new Binding("Description"), "ListItemStrongLabelStyle", LineBreakMode.WordWrap), 1, 0);
            // The format pads to three digits: 7 shows as 007 and 42 as 042, while 1234 stays
            // 1234.
            var scannedOrder = RowLabel(new Binding("ScannedOrder", stringFormat: "{0:000}"), "ListItemInfoLabelStyle", LineBreakMode.NoWrap);
            scannedOrder.HorizontalOptions = LayoutOptions.End;
            scannedOrder.VerticalOptions = LayoutOptions.Start;
            grid.Add(scannedOrder, 2, 0);
            var barcode = RowLabel(new Binding("Barcode"), "ListItemLabelStyle", LineBreakMode.NoWrap);
            barcode.Margin = new Thickness(0, 6, 0, 8);
            grid.Add(barcode, 1, 1);

            // Caption and value share cell (1,2): the caption keeps its start position and the
            // value is set to End, so they sit at opposite edges.
            grid.Add(RowLabel(PageBinding("QtyLabel"), "ListItemLabelStyle", LineBreakMode.TailTruncation), 1, 2);
            // Two decimals with grouping: 1234.5 shows as 1,234.50 and 0 as 0.00, with separators
            // taken from the current culture.
            var quantity = RowLabel(new Binding("Quantity", stringFormat: "{0:#,##0.00}"), "ListItemStrongLabelStyle", LineBreakMode.TailTruncation);
            quantity.HorizontalOptions = LayoutOptions.End;
            grid.Add(quantity, 1, 2);
            var weightCaption = RowLabel(PageBinding("WeightLabel"), "ListItemLabelStyle", LineBreakMode.TailTruncation);
            weightCaption.Margin = new Thickness(20, 0, 0, 0);
            grid.Add(weightCaption, 2, 2);
            var weight = RowLabel(new Binding("Weight", stringFormat: "{0:#,##0.00}"), "ListItemStrongLabelStyle", LineBreakMode.TailTruncation);
            weight.Margin = new Thickness(20, 0, 0, 0);
            weight.HorizontalOptions = LayoutOptions.End;
            grid.Add(weight, 2, 2);

            var options = new EventToCommandBehavior { EventName = "Clicked" };
            // Read from the page's BindingContext through root rather than by an ancestor search,
            // so it does not depend on where the cell sits in the tree.
            options.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowItemOptionsCommand", source: root));
            // "." passes the row's own item as the parameter, so the command knows which item was
            // tapped.
            options.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            var optionsButton = new Button
            {
                Margin = new Thickness(12, 0, 0, 0),
                Padding = new Thickness(3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Style = FindResource<Style>("ListItemEllipsisButtonStyle"),
                Text = FontAwesomeIcons.VERTICAL_ELLIPSIS,
                Behaviors = { options },
            };
            grid.Add(optionsButton, 3, 0);
            Grid.SetRowSpan(optionsButton, 3);

            var separator = new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill };
            separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
            // The separator sits below the grid and outside its padding, so the line runs the full
            // width under each row.
            return new AlternatingColorViewCell { View = new VerticalStackLayout { grid, separator } };
        }

        private Label RowLabel(BindingBase text, string style, LineBreakMode lineBreakMode)
        {
            var label = new Label { Style = FindResource<Style>(style), LineBreakMode = lineBreakMode };
            label.SetBinding(Label.TextProperty, text);
            return label;
        }

        /// <summary>
        /// Resolved by walking up to the first ancestor whose BindingContext is an
        /// InventoryListViewModel; a cell not yet under the page has no source for these captions.
        /// </summary>
        private static Binding PageBinding(string path)
            => new(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryListViewModel)));

        private T FindResource<T>(string key) => root.FindResource<T>(key);
    }
}
