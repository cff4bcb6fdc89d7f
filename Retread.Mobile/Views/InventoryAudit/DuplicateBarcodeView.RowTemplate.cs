/*
 * Builds the row template for the duplicate-barcode list. A DataTemplate factory creates, for each
 * cell, a six-row grid of labels bound to a DuplicateBarcodeItemViewModel, a one-pixel separator
 * coloured by theme, and an AlternatingColorViewCell that stacks the two. Every style, converter
 * and colour is looked up by key through FindResource, which checks the page's own resources
 * before the application's. Two caption labels in the last row read their text from an ancestor
 * DuplicateBarcodeViewModel instead of the item, so the template expects to sit under a binding
 * context of that type.
 */
using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class DuplicateBarcodeView : BaseContentPage
{
    #region Other Methods
    /// <summary>
    /// The factory lambda runs each time a cell is created, so every FindResource lookup and
    /// converter cast inside it repeats per cell rather than once per call to this method.
    /// </summary>
    public object LoadDataTemplate()
    {
        // Each cell gets a fresh grid, separator and wrapper. Views built in here must not be
        // shared between cells.
        // Returned as object so callers assign it where a template is expected.
        return new DataTemplate(() =>
        {
            // No child is placed in column 0, so that Auto column takes no width and content
            // starts at the left padding of 20. Columns 1 and 2 share the remaining width equally,
            // and column 3 is sized to its content. Rows from top to bottom hold barcode and item
            // code, account location, workorder and account type, tire details, retread or RPO
            // details, then DOT age and life.
            var grid = new Grid
            {
                Padding = new Thickness(20, 11, 14, 11),
                RowSpacing = 0,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                Children = {
                    new Label
                    {
                        // The barcode sits in column 1 only, so it shares row 0 with the item code
                        // label in column 3 without overlapping it.
                        Style = (Style)FindResource("ListItemTitleLabelStyle")
                    }
                    .Row(0)
                    .Column(1)
                    .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.Barcode)),
                    new Label
                    {
                        Style = (Style)FindResource("ListItemTitleLabelStyle"),
                        VerticalOptions = LayoutOptions.Center
                    }
                    .Row(0)
                    .Column(3)
                    .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.ItemCode))
                    .Bind(Label.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.ItemCode), converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")),
                    new Label
                    {
                        Style = (Style)FindResource("ListItemStrongLabelStyle"),
                        LineBreakMode = LineBreakMode.WordWrap,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Start
                    }
                    .Row(1)
                    .Column(1)
                    .ColumnSpan(2)
                    .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.AccountLocationName)),
                    new Label
                    {
                        Style = (Style)FindResource("ListItemLabelStyle"),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.Start
                    }
                    .Row(2)
                    .Column(1)
                    .ColumnSpan(2)
                    .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.WorkorderNumberLineNumber)),
                    new Label
                    {
                        Style = (Style)FindResource("ListItemLabelStyle"),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.End
                    }
                    .Row(2)
                    .Column(3)
                    .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.AccountType)),
                    new HorizontalStackLayout
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Spacing = 10,
                        Children = {
                            new Label
                            {
                                // The three tire labels share one line with 10 units between them.
                                // Each truncates at its tail instead of wrapping, so this row
                                // stays one line high however long the values are.
                                Style = (Style)FindResource("ListItemStrongLabelStyle"),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation
                            }
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.TireSize)),
                            new Label
                            {
                                Style = (Style)FindResource("ListItemStrongLabelStyle"),
                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                LineBreakMode = LineBreakMode.TailTruncation
                            }
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.TireBrand)),
                            new Label
                            {
                                Style = (Style)FindResource("ListItemStrongLabelStyle"),
                                LineBreakMode = LineBreakMode.TailTruncation
                            }
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.TirePattern))
                        }
                    }
                    .Row(3)
                    .Column(1)
                    .ColumnSpan(2),
                    new HorizontalStackLayout
                    {
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Spacing = 10,
                        Children = {
                            new Label
                            {
                                // Row 4, columns 1 to 2, holds two alternatives in the same cell.
                                // This retread stack is shown only when RpoLabel is null or
                                // whitespace, and the RPO label below it only when RpoLabel has
                                // text. The two converters are opposites, so exactly one of them
                                // is visible for any item.
                                Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
                                LineBreakMode = LineBreakMode.TailTruncation
                            }
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.RetreadPattern)),
                            new Label
                            {
                                Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
                                LineBreakMode = LineBreakMode.TailTruncation
                            }
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.RetreadWidth))
                        }
                    }
                    .Row(4)
                    .Column(1)
                    .ColumnSpan(2)
                    .Bind(VisualElement.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.RpoLabel), converter: (IValueConverter)FindResource("IsStringNullOrWhiteSpaceConverter")),
                    new Label
                    {
                        Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        LineBreakMode = LineBreakMode.TailTruncation
                    }
                    .Row(4)
                    .Column(1)
                    .ColumnSpan(2)
                    .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.RpoLabel))
                    .Bind(Label.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.RpoLabel), converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")),
                    new Grid
                    {
                        ColumnDefinitions = {
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Star },
                        },
                        Children = {
                            new Label
                            {
                                // This nested grid splits its span, columns 1 to 3 of the outer
                                // grid, into four equal caption/value columns. Each caption binds
                                // its text to DuplicateBarcodeViewModel through
                                // FindAncestorBindingContext, but its visibility binds to the
                                // item. A caption and its value therefore appear and disappear
                                // together. DotAge is hidden when null or whitespace. Life uses a
                                // plain null check, so any non-null Life shows both of its labels
                                // whatever its value.
                                Style = (Style)FindResource("ListItemLabelStyle")
                            }
                            .Column(0)
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeViewModel.DotAgeLabel), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DuplicateBarcodeViewModel)))
                            .Bind(Label.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.DotAge), converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")),
                            new Label
                            {
                                Style = (Style)FindResource("ListItemStrongInfoLabelStyle")
                            }
                            .Column(1)
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.DotAge))
                            .Bind(Label.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.DotAge), converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")),
                            new Label
                            {
                                Style = (Style)FindResource("ListItemLabelStyle")
                            }
                            .Column(2)
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeViewModel.TimesRetreadedLabel), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DuplicateBarcodeViewModel)))
                            .Bind(Label.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.Life), converter: (IValueConverter)FindResource("IsNotNullConverter")),
                            new Label
                            {
                                Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
                                HorizontalOptions = LayoutOptions.End,
                            }
                            .Column(3)
                            .Bind(Label.TextProperty, nameof(DuplicateBarcodeItemViewModel.Life))
                            .Bind(Label.IsVisibleProperty, nameof(DuplicateBarcodeItemViewModel.Life), converter: (IValueConverter)FindResource("IsNotNullConverter"))
                        }
                    }
                    .Row(5)
                    .Column(1)
                    .ColumnSpan(3)
                }
            }
            .Row(1)
            .Bind(
                VisualElement.BackgroundColorProperty,
                nameof(DuplicateBarcodeItemViewModel.BackgroundColor),
                mode: BindingMode.OneWay
            );

            // A fixed 1-unit-high bar drawn under the grid as the row divider. It fills the cell
            // width regardless of content.
            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            // Uses the Gray2 resource under the light theme and LightBlue under the dark theme,
            // and switches automatically when the app theme changes. Neither colour follows the
            // item's BackgroundColor.
            separator.SetAppThemeColor(
                VisualElement.BackgroundColorProperty,
                (Color)FindResource("Gray2"),
                (Color)FindResource("LightBlue"));

            // Both the grid and this wrapper stack bind BackgroundColor one-way to the item's
            // BackgroundColor, so the colour set on the item view model fills the whole cell
            // behind the grid and separator. The separator keeps its own theme colour because it
            // paints over the stack.
            return new AlternatingColorViewCell
            {
                View = new VerticalStackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Children = {
                        grid,
                        separator
                    }
                }
                .Bind(
                    VisualElement.BackgroundColorProperty,
                    nameof(DuplicateBarcodeItemViewModel.BackgroundColor),
                    mode: BindingMode.OneWay
                ),
            };
        });
    }

    /// <summary>
    /// Resolves a resource key for the template. It searches the page-level Resources first, so a
    /// page entry overrides an application entry with the same key. If the key is absent from both,
    /// it returns null, and the callers' casts then pass null on as the style, converter or colour.
    /// </summary>
    private object FindResource(string key)
    {
        // This lookup runs against the page's ResourceDictionary, and on a hit the application
        // dictionary is never consulted.
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // The null-forgiving operator assumes an Application is running. If the key is missing
        // here too, TryGetValue leaves value at its default, null, which is returned as is.
        Application.Current!.Resources.TryGetValue(key, out value);
        return value;
    }

    #endregion

}
