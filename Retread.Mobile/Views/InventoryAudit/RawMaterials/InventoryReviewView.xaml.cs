/*
 * Builds the page's whole layout in code: the constructor hands the navigation service to the base
 * page and then calls InitializeComponent. InitializeComponent registers a variance color
 * converter and the row template in the page's own resources, points the base page's action button
 * at CompleteReviewCommand, and fills a five-row grid with the site label, a stripe, the header, a
 * border and the item list. Header labels and rows bind to the binding context, and item taps pass
 * through an event-to-command behavior into GoToDetailCommand. Resource lookups try the page's
 * dictionary before the application's. Rows built by ReviewListItemTemplateLoader take item values
 * from each item and captions from the ancestor InventoryReviewViewModel.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using CommunityToolkit.Maui.Behaviors;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;


namespace Retread.Mobile.Views.InventoryAudit.RawMaterials {
    public partial class InventoryReviewView : global::Retread.Mobile.Views.BaseContentPage {

        /// <summary>
        /// The layout is built inside the constructor, so Content and the page resources exist
        /// before the page can be shown.
        /// </summary>
        public InventoryReviewView(INavigationService navigationService) : base(navigationService)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The site, the audit's header, the chosen filter and sort with the button that changes
        /// them, and the items; the action button completes the audit and tapping an item opens
        /// its counts.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            var varianceToColorConverter = new VarianceToColorConverter();
            varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.ZeroColorProperty, Resource<Color>("Black"), Resource<Color>("White"));
            varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.PositiveColorProperty, Resource<Color>("Green"), Resource<Color>("LightGreen"));
            varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.NegativeColorProperty, Resource<Color>("Red"), Resource<Color>("Pink"));
            Resources.Add("VarianceToColorConverter", varianceToColorConverter);
            Resources.Add("InventoryReviewListItemTemplate", new DataTemplate(new ReviewListItemTemplateLoader { parentValues = [this] }.LoadDataTemplate));

            SetValue(ShowActionButtonProperty, true);
            SetValue(ActionButtonGlyphProperty, FontAwesomeIcons.CHECK);
            SetBinding(ActionButtonCommandProperty, new Binding("CompleteReviewCommand"));
            SetValue(ShowBottomBorderProperty, false);

            var contentGrid = new Grid
            {
                Style = Resource<Style>("ContentStyle"),
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
            };

            var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
            siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: Resource<IValueConverter>("RetreadShopToIconConverter")));
            var siteNameSpan = new Span();
            siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));
            contentGrid.Add(new Label
            {
                Style = Resource<Style>("NavigationBarSubtitleStyle"),
                HorizontalTextAlignment = TextAlignment.Center,
                FormattedText = new FormattedString { Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan } },
            }, 0, 0);
            contentGrid.Add(new BoxView { HeightRequest = 3, BackgroundColor = Resource<Color>("Yellow") }, 0, 1);

            var headerGrid = new Grid
            {
                Padding = new Thickness(20, 11),
                RowSpacing = 0,
                Style = Resource<Style>("HeaderGridStyle"),
                ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            };
            headerGrid.Add(HeaderLabel("ListItemInfoLabelStyle", new Binding("TypeLabel")), 0, 0);
            headerGrid.Add(HeaderLabel("ListItemInfoLabelStyle", new Binding("StartDateLabel"), LayoutOptions.End), 1, 0);
            headerGrid.Add(HeaderLabel("ListItemStrongLabelStyle", new Binding("ReferenceNumberLabel"), null, new Binding("Snapshot.ReferenceNumber")), 0, 1);
            headerGrid.Add(HeaderLabel("ListItemLabelStyle", new Binding("Snapshot.UpdatedAt", stringFormat: "{0:d}"), LayoutOptions.End), 1, 1);
            headerGrid.Add(HeaderLabel("ListItemInfoLabelStyle", new Binding("FilterByLabel"), null, new Binding("SelectedFilterOptionText")), 0, 2);
            headerGrid.Add(HeaderLabel("ListItemInfoLabelStyle", new Binding("SortByLabel"), LayoutOptions.End, new Binding("SelectedSortOptionText")), 1, 2);
            var optionsButton = new Button { Style = Resource<Style>("SecondaryHeaderIconButtonStyle"), Text = FontAwesomeIcons.SORT_DOWN, HorizontalOptions = LayoutOptions.End, Padding = new Thickness(3) };
            optionsButton.SetBinding(Button.CommandProperty, new Binding("ShowFilterSortOptionsCommand"));
            headerGrid.Add(optionsButton, 1, 0);
            Grid.SetRowSpan(optionsButton, 2);
            contentGrid.Add(headerGrid, 0, 2);

            var border = new BoxView { HeightRequest = 3 };
            border.SetAppThemeColor(VisualElement.BackgroundColorProperty, Resource<Color>("Gray2"), Resource<Color>("LightBlue"));
            contentGrid.Add(border, 0, 3);

            var reviewItemsListView = new AlternatingColorListView { ItemTemplate = Resource<DataTemplate>("InventoryReviewListItemTemplate") };
            reviewItemsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("ReviewItems"));
            var itemTapped = new EventToCommandBehavior { EventName = "ItemTapped", EventArgsConverter = Resource<IValueConverter>("ItemTappedEventArgsConverter") };
            itemTapped.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("GoToDetailCommand"));
            reviewItemsListView.Behaviors.Add(itemTapped);
            contentGrid.Add(reviewItemsListView, 0, 4);

            Content = contentGrid;
        }

        /// <summary>A header text, or a caption and its value ("caption: value").</summary>
        private Label HeaderLabel(string style, Binding text, LayoutOptions? horizontalOptions = null, Binding? value = null)
        {
            // A null horizontalOptions falls back to Start. The 5-unit bottom margin is the only
            // space between the three header rows, because the header grid sets RowSpacing to 0.
            var label = new Label { Style = Resource<Style>(style), Margin = new Thickness(0, 0, 0, 5), HorizontalOptions = horizontalOptions ?? LayoutOptions.Start };
            // Without a value binding, the text binding drives the label's plain Text. TypeLabel
            // and StartDateLabel are built this way.
            if (value == null)
            {
                label.SetBinding(Label.TextProperty, text);
                return label;
            }

            // With a value binding, the label is made of three spans: the caption from text, a
            // literal ": ", and the value in bold. For FilterByLabel with
            // SelectedFilterOptionText, only the selected option is bold.
            var caption = new Span();
            caption.SetBinding(Span.TextProperty, text);
            var shown = new Span { FontAttributes = FontAttributes.Bold };
            shown.SetBinding(Span.TextProperty, value);
            label.FormattedText = new FormattedString { Spans = { caption, new Span { Text = ": " }, shown } };
            return label;
        }

        /// <summary>
        /// The page's own dictionary is tried first, which is how the converter and row template
        /// are found. Otherwise the application dictionary's indexer is used, which throws when the
        /// key is absent there too. A value of the wrong type fails the cast.
        /// </summary>
        private T Resource<T>(string key) => (T)(Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key]);

        private sealed partial class ReviewListItemTemplateLoader
        {
            /// <summary>The page, whose resources the row looks in first.</summary>
            public object[] parentValues = null!;

            /// <summary>
            /// The DataTemplate calls this each time the list needs a new row. Each call builds a
            /// fresh cell and control tree, so rows share no controls. Bindings without an explicit
            /// source resolve against that row's item.
            /// </summary>
            internal object LoadDataTemplate()
            {
                AlternatingColorViewCell cell = new AlternatingColorViewCell();
                VerticalStackLayout layout = new VerticalStackLayout();

                // The middle Auto column holds only the 1-unit separator, which splits quantity
                // variance on the left from weight variance on the right. The five rows are the
                // notice, description, barcode with count, captions and values.
                Grid grid = new Grid
                {
                    Padding = new Thickness(20, 12),
                    RowSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Auto),
                        new ColumnDefinition(GridLength.Star)
                    },
                    RowDefinitions =
                    {
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto)
                    }
                };
                // The row's fill comes from the item's own BackgroundColor property.
                grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

                Label recentlyUpdatedLabel = new Label();
                Grid.SetRow(recentlyUpdatedLabel, 0);
                Grid.SetColumn(recentlyUpdatedLabel, 0);
                Grid.SetColumnSpan(recentlyUpdatedLabel, 3);
                recentlyUpdatedLabel.Style = (Style)FindResource("ListItemLabelStyle");
                // The notice shows only while the item's NeedsReview is true. When it is hidden,
                // the first Auto row has nothing to size and collapses.
                recentlyUpdatedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("NeedsReview"));
                Span iconSpan = new Span
                {
                    Text = FontAwesomeIcons.CIRCLE_INFO,
                    FontFamily = "FontAwesomeSolid"
                };
                iconSpan.SetAppThemeColor(Span.TextColorProperty, (Color)FindResource("Blue"), (Color)FindResource("LightBlue"));
                Span spaceSpan = new Span { Text = " " };
                Span textSpan = new Span { FontAttributes = FontAttributes.Italic };
                // The caption text lives on the page's view model, not on the item, so it is bound
                // through the ancestor lookup.
                textSpan.SetBinding(Span.TextProperty, ParentBinding("RecentlyUpdatedLabel"));
                FormattedString formattedText = new FormattedString();
                formattedText.Spans.Add(iconSpan);
                formattedText.Spans.Add(spaceSpan);
                formattedText.Spans.Add(textSpan);
                recentlyUpdatedLabel.FormattedText = formattedText;
                grid.Children.Add(recentlyUpdatedLabel);

                Label descriptionLabel = new Label { LineBreakMode = LineBreakMode.WordWrap };
                Grid.SetRow(descriptionLabel, 1);
                Grid.SetColumn(descriptionLabel, 0);
                Grid.SetColumnSpan(descriptionLabel, 3);
                // Spanning all three columns lets a long description wrap across the full row
                // width.
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
                descriptionLabel.Style = (Style)FindResource("ListItemStrongLabelStyle");
                grid.Children.Add(descriptionLabel);

                Label barcodeLabel = new Label();
                Grid.SetRow(barcodeLabel, 2);
                Grid.SetColumn(barcodeLabel, 0);
                // The barcode stays in column 0 so that column 2 of the same row is free for the
                // count.
                barcodeLabel.SetBinding(Label.TextProperty, new Binding("Barcode"));
                barcodeLabel.Style = (Style)FindResource("ListItemLabelStyle");
                grid.Children.Add(barcodeLabel);

                // The nested grid puts the count caption and the quantity side by side in column
                // 2. Both are end-aligned, so they sit against the right edge.
                Grid countGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Star)
                    }
                };
                Grid.SetRow(countGrid, 2);
                Grid.SetColumn(countGrid, 2);

                Label countCaptionLabel = new Label { HorizontalOptions = LayoutOptions.End };
                Grid.SetRow(countCaptionLabel, 0);
                Grid.SetColumn(countCaptionLabel, 0);
                countCaptionLabel.SetBinding(Label.TextProperty, ParentBinding("CountLabel"));
                countCaptionLabel.Style = (Style)FindResource("ListItemLabelStyle");
                countGrid.Children.Add(countCaptionLabel);

                Label quantityLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    Margin = new Thickness(10, 0, 0, 0)
                };
                Grid.SetRow(quantityLabel, 0);
                Grid.SetColumn(quantityLabel, 1);
                // The "#,##0.00" format groups thousands and always shows two decimals. For
                // example, 1234.5 becomes "1,234.50" and 0 becomes "0.00", with separators
                // following the current culture.
                quantityLabel.SetBinding(Label.TextProperty, new Binding("Quantity", stringFormat: "{0:#,##0.00}"));
                quantityLabel.Style = (Style)FindResource("ListItemStrongLabelStyle");
                countGrid.Children.Add(quantityLabel);
                grid.Children.Add(countGrid);

                Label quantityVarianceCaptionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(quantityVarianceCaptionLabel, 3);
                Grid.SetColumn(quantityVarianceCaptionLabel, 0);
                quantityVarianceCaptionLabel.SetBinding(Label.TextProperty, ParentBinding("QtyVarLabel"));
                quantityVarianceCaptionLabel.Style = (Style)FindResource("ListItemLabelStyle");
                grid.Children.Add(quantityVarianceCaptionLabel);

                Label weightVarianceCaptionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(weightVarianceCaptionLabel, 3);
                Grid.SetColumn(weightVarianceCaptionLabel, 2);
                weightVarianceCaptionLabel.SetBinding(Label.TextProperty, ParentBinding("WeightVarLabel"));
                weightVarianceCaptionLabel.Style = (Style)FindResource("ListItemLabelStyle");
                grid.Children.Add(weightVarianceCaptionLabel);

                BoxView separator = new BoxView
                {
                    WidthRequest = 1,
                    Margin = new Thickness(20, 0),
                    VerticalOptions = LayoutOptions.Fill
                };
                Grid.SetRow(separator, 3);
                Grid.SetColumn(separator, 1);
                // Spanning rows 3 and 4 lets one separator divide both the captions and the values
                // beneath them.
                Grid.SetRowSpan(separator, 2);
                separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("Black"), (Color)FindResource("White"));
                grid.Children.Add(separator);

                // This resolves to the converter the page registered, found through parentValues.
                // Without the page, it falls back to the application, or null if the key is
                // missing.
                IValueConverter varianceToColorConverter = (IValueConverter)FindResource("VarianceToColorConverter");

                Label quantityVarianceLabel = new Label { HorizontalOptions = LayoutOptions.End };
                Grid.SetRow(quantityVarianceLabel, 4);
                Grid.SetColumn(quantityVarianceLabel, 0);
                quantityVarianceLabel.SetBinding(Label.TextProperty, new Binding("QuantityVariance", stringFormat: "{0:#,##0.00}"));
                // The same QuantityVariance value sets the text color through the page's
                // converter, which was given theme-dependent zero, positive and negative colors.
                quantityVarianceLabel.SetBinding(Label.TextColorProperty, new Binding("QuantityVariance", converter: varianceToColorConverter));
                quantityVarianceLabel.Style = (Style)FindResource("ListItemTitleLabelStyle");
                grid.Children.Add(quantityVarianceLabel);

                Label weightVarianceLabel = new Label { HorizontalOptions = LayoutOptions.End };
                Grid.SetRow(weightVarianceLabel, 4);
                Grid.SetColumn(weightVarianceLabel, 2);
                weightVarianceLabel.SetBinding(Label.TextProperty, new Binding("WeightVariance", stringFormat: "{0:#,##0.00}"));
                // Weight variance uses the same format and converter as quantity variance, so both
                // columns read alike.
                weightVarianceLabel.SetBinding(Label.TextColorProperty, new Binding("WeightVariance", converter: varianceToColorConverter));
                weightVarianceLabel.Style = (Style)FindResource("ListItemTitleLabelStyle");
                grid.Children.Add(weightVarianceLabel);

                layout.Children.Add(grid);

                // The 1-unit divider under the grid, inside the vertical stack, marks the boundary
                // between consecutive rows.
                BoxView divider = new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.Fill
                };
                divider.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("Gray2"), (Color)FindResource("LightBlue"));
                layout.Children.Add(divider);

                cell.View = layout;
                return cell;
            }

            /// <summary>
            /// FindAncestorBindingContext walks up the visual tree to the first ancestor whose
            /// BindingContext is an InventoryReviewViewModel. That way, every row reads captions
            /// such as CountLabel from the page's view model. The method is static because it uses
            /// no instance state.
            /// </summary>
            static Binding ParentBinding(string path)
            {
                return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryReviewViewModel)));
            }

            /// <summary>
            /// Entries of parentValues are tried in order, and any that are not VisualElements are
            /// skipped. After that the application dictionary is tried. Unlike the page's
            /// Resource&lt;T&gt;, a missing key yields null rather than an exception, so callers
            /// receive a null style or color.
            /// </summary>
            object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
                            return value;
                    }
                }
                // Application.Current is checked for null because the application may be absent.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;
                return null;
            }
        }
    }
}
