/*
 * Builds the list row for each finished-goods item on the detail page, in code rather than markup.
 * Each row is a cell holding a vertical stack with a padded grid of labels and a thin separator
 * line. LoadDataTemplate creates a new set of controls on every call. Most labels bind to the row
 * item, while two captions bind to the page's view model, found by walking up the binding-context
 * tree. The item's IsScanned flag decides which labels show: an unscanned row shows a warning
 * icon, a caption, the work order and the production date, and a scanned row shows who scanned it
 * and when.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsDetailView : BaseContentPage
{
    private sealed partial class DetailListItemTemplateLoader
    {
        public FinishedGoodsDetailView root = null!;
        public object[] parentValues = null!;

        /// <summary>
        /// Returns the finished cell as an object. Every control is newly created here, so rows
        /// never share visual elements; only the static helpers below are reused.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var cell = new AlternatingColorViewCell();

            var container = new VerticalStackLayout
            {
                HorizontalOptions = LayoutOptions.Fill
            };
            container.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

            // Columns 0 and 3 are fixed 21-unit side gutters, and rows 0 and 6 are 11-unit top and
            // bottom padding. Content sits only in columns 1–2 and rows 1–5. Column 1 is as wide
            // as its widest content, and column 2 takes what is left.
            var grid = new Grid
            {
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(21)),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(21))
                },
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(11)),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(11))
                }
            };
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

            // Barcode with a warning icon while not yet scanned
            var barcodeStack = new HorizontalStackLayout
            {
                Spacing = 8
            };

            var warningIcon = new Label
            {
                Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
                VerticalOptions = LayoutOptions.Center,
                Style = GetResource<Style>("IconLabelStyle"),
                TextColor = GetResource<Color>("Red"),
                Margin = new Thickness(0, 0, 5, 0)
            };
            // NotScannedBinding inverts IsScanned, so the icon shows only while the item is
            // unscanned. The barcode label beside it has no visibility binding and always shows.
            warningIcon.SetBinding(VisualElement.IsVisibleProperty, NotScannedBinding());
            barcodeStack.Children.Add(warningIcon);

            var barcodeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Style = GetResource<Style>("ListItemTitleLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            barcodeLabel.SetBinding(Label.TextProperty, new Binding("Barcode"));
            barcodeStack.Children.Add(barcodeLabel);

            // Grid.Add takes the column first, then the row, so this places the barcode in column
            // 1, row 1.
            grid.Add(barcodeStack, 1, 1);

            var notScannedLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Style = GetResource<Style>("ListItemStrongLabelStyle")
            };
            // The caption text comes from the page's view model rather than the item, so every row
            // shows the same text.
            notScannedLabel.SetBinding(Label.TextProperty, new Binding("NotScannedLabel", source: PageViewModelSource()));
            notScannedLabel.SetBinding(VisualElement.IsVisibleProperty, NotScannedBinding());
            // Uses Red under the light theme and Pink under the dark theme.
            notScannedLabel.SetAppThemeColor(Label.TextColorProperty, GetResource<Color>("Red"), GetResource<Color>("Pink"));
            grid.Add(notScannedLabel, 2, 1);

            var workorderLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                Style = GetResource<Style>("ListItemLabelStyle")
            };
            workorderLabel.SetBinding(Label.TextProperty, new Binding("WorkorderNumberLineNumber"));
            workorderLabel.SetBinding(VisualElement.IsVisibleProperty, NotScannedBinding());
            grid.Add(workorderLabel, 1, 2);

            // Production date, shown while not yet scanned
            var productionDateStack = new HorizontalStackLayout
            {
                Spacing = 8,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The visibility is bound on the stack rather than on each label, so the caption and
            // the date hide together.
            productionDateStack.SetBinding(VisualElement.IsVisibleProperty, NotScannedBinding());

            var productionDateCaption = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = GetResource<Style>("ListItemInfoLabelStyle")
            };
            productionDateCaption.SetBinding(Label.TextProperty, new Binding("ProductionDateLabel", source: PageViewModelSource()));
            productionDateStack.Children.Add(productionDateCaption);

            var productionDateLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = GetResource<Style>("ListItemInfoLabelStyle")
            };
            // Formats the date as month/day/year, with no leading zeros on month or day and a
            // four-digit year.
            productionDateLabel.SetBinding(Label.TextProperty, new Binding("ProductionDate", stringFormat: "{0:M/d/yyyy}"));
            productionDateStack.Children.Add(productionDateLabel);

            grid.Add(productionDateStack, 2, 2);

            var accountLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Style = GetResource<Style>("ListItemInfoLabelStyle")
            };
            accountLabel.SetBinding(Label.TextProperty, new Binding("AccountName"));
            grid.Add(accountLabel, 1, 3);
            // Spanning columns 1 and 2 lets a long account name use the full content width, not
            // just the auto-sized first column.
            Grid.SetColumnSpan(accountLabel, 2);

            var accountLocationLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Style = GetResource<Style>("ListItemStrongLabelStyle")
            };
            accountLocationLabel.SetBinding(Label.TextProperty, new Binding("AccountLocationName"));
            grid.Add(accountLocationLabel, 1, 4);
            Grid.SetColumnSpan(accountLocationLabel, 2);

            var scannedByLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Style = GetResource<Style>("ListItemLabelStyle")
            };
            scannedByLabel.SetBinding(Label.TextProperty, new Binding("ScannedBy"));
            // This binds IsScanned directly, the opposite of the unscanned parts. Row 5 therefore
            // fills only once the item is scanned, as rows 1–2 lose their unscanned-only labels.
            scannedByLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned"));
            grid.Add(scannedByLabel, 1, 5);

            var scannedAtLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Style = GetResource<Style>("ListItemInfoLabelStyle")
            };
            // Shows a 24-hour time with seconds after the date.
            scannedAtLabel.SetBinding(Label.TextProperty, new Binding("ScannedAt", stringFormat: "{0:M/d/yyyy HH:mm:ss}"));
            scannedAtLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned"));
            grid.Add(scannedAtLabel, 2, 5);

            container.Children.Add(grid);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            // Gray2 under the light theme, LightBlue under the dark theme.
            separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResource<Color>("Gray2"), GetResource<Color>("LightBlue"));
            container.Children.Add(separator);

            cell.View = container;
            return cell;
        }

        /// <summary>
        /// Returns a new Binding, with its own converter, on every call. InvertedBoolConverter maps
        /// true to false and false to true.
        /// </summary>
        private static Binding NotScannedBinding() =>
            new Binding("IsScanned", converter: new InvertedBoolConverter());

        /// <summary>
        /// FindAncestorBindingContext climbs the element tree to the first ancestor whose
        /// BindingContext is a FinishedGoodsDetailViewModel, and binds to that context.
        /// </summary>
        private static RelativeBindingSource PageViewModelSource() =>
            new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsDetailViewModel));

        /// <summary>
        /// Looks a value up by key in the application-level resource dictionary.
        /// </summary>
        private static T GetResource<T>(string key)
        {
            if (Application.Current is not null
                && Application.Current.Resources.TryGetValue(key, out var value)
                && value is T typed)
            {
                return typed;
            }

            // Reached when there is no current Application, the key is missing, or the value is
            // not a T. For Style and Color this returns null, so a mistyped key leaves the
            // property null rather than throwing.
            return default!;
        }
    }
}
