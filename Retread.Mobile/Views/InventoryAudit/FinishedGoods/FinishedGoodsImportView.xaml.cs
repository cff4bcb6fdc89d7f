/*
 * Builds the item template for the finished-goods import list in code, not XAML. Each row is a
 * cell with a disabled checkbox on the left and two caption/value lines on the right: file date
 * and tire count. Values bind to the row item. Captions bind through a relative source to the
 * ancestor FinishedGoodsImportViewModel, so one shared label text serves every row. Styles and
 * colors are looked up by key, first in the page resources and then in the application resources.
 */
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsImportView : BaseContentPage
{
    private FinishedGoodsImportView view = null!;

    public FinishedGoodsImportView()
    {
        InitializeComponent();
    }

    /// <summary>The file rows (the list's item template).</summary>
    private object LoadDataTemplate() => CreateImportItemTemplate().CreateContent();

    private DataTemplate CreateImportItemTemplate()
    {
        return new DataTemplate(() =>
        {
            // Walks up the visual tree to the first ancestor whose BindingContext is a
            // FinishedGoodsImportViewModel. Caption text therefore comes from the page's view
            // model, while plain bindings resolve against the row item.
            Binding ViewModelBinding(string path) => new Binding(
                path,
                source: new RelativeBindingSource(
                    RelativeBindingSourceMode.FindAncestorBindingContext,
                    typeof(FinishedGoodsImportViewModel)));

            var cell = new AlternatingColorViewCell();
            // Gives each templated cell its own name scope, so element names cannot collide
            // between the many rows created from one template.
            NameScope.SetNameScope(cell, new NameScope());

            var content = new VerticalStackLayout
            {
                HorizontalOptions = LayoutOptions.Fill
            };
            content.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

            // Two auto-height rows hold the date line and the tire line. The Auto column sizes to
            // the checkbox and the Star column takes the remaining width.
            var grid = new Grid
            {
                Margin = new Thickness(10, 16, 20, 17),
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)
                }
            };

            // The checkbox is disabled, so the user cannot toggle it here; it only displays the
            // item's IsChecked state.
            var checkbox = new CheckboxFormField
            {
                VerticalOptions = LayoutOptions.Center,
                IsEnabled = false
            };
            Grid.SetColumn(checkbox, 0);
            // Spanning both rows centers the checkbox vertically against the two text lines.
            Grid.SetRowSpan(checkbox, 2);
            checkbox.SetValue(BaseFormField.SeparatorVisibilityProperty, false);
            checkbox.SetBinding(CheckboxFormField.IsCheckedProperty, new Binding("IsChecked", BindingMode.TwoWay));
            grid.Children.Add(checkbox);

            var fileDateRow = new HorizontalStackLayout
            {
                Spacing = 8
            };
            Grid.SetColumn(fileDateRow, 1);
            Grid.SetRow(fileDateRow, 0);

            var fileDateCaption = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            fileDateCaption.SetBinding(Label.TextProperty, ViewModelBinding("FileDateLabel"));
            fileDateCaption.Style = FindResource("ListItemLabelStyle") as Style;
            var fileDateCaptionSpan = new Span();
            fileDateCaptionSpan.SetBinding(Span.TextProperty, ViewModelBinding("FileDateLabel"));
            // The caption is the view-model label text followed by a literal ": ", for example a
            // label of "File date" shows as "File date: ".
            fileDateCaption.FormattedText = new FormattedString
            {
                Spans =
                {
                    fileDateCaptionSpan,
                    new Span { Text = ": " }
                }
            };
            fileDateRow.Children.Add(fileDateCaption);

            var fileDateValue = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            fileDateValue.SetBinding(Label.TextProperty, new Binding("FileDate"));
            // If the style key is missing from both dictionaries, FindResource returns null and
            // the label keeps its default style.
            fileDateValue.Style = FindResource("ListItemStrongLabelStyle") as Style;
            fileDateRow.Children.Add(fileDateValue);
            grid.Children.Add(fileDateRow);

            var tiresRow = new HorizontalStackLayout
            {
                Spacing = 8
            };
            Grid.SetColumn(tiresRow, 1);
            Grid.SetRow(tiresRow, 1);

            var tiresCaption = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            tiresCaption.Style = FindResource("ListItemLabelStyle") as Style;
            var tiresCaptionSpan = new Span();
            tiresCaptionSpan.SetBinding(Span.TextProperty, ViewModelBinding("TiresLabel"));
            tiresCaption.FormattedText = new FormattedString
            {
                Spans =
                {
                    tiresCaptionSpan,
                    new Span { Text = ": " }
                }
            };
            tiresRow.Children.Add(tiresCaption);

            var tireCountValue = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            tireCountValue.SetBinding(Label.TextProperty, new Binding("TireCount"));
            tireCountValue.Style = FindResource("ListItemStrongLabelStyle") as Style;
            tiresRow.Children.Add(tireCountValue);
            grid.Children.Add(tiresRow);

            content.Children.Add(grid);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            // The 1-unit separator uses Gray2 under the light theme and LightBlue under the dark
            // theme.
            separator.SetAppThemeColor(
                VisualElement.BackgroundColorProperty,
                FindResource("Gray2") as Color,
                FindResource("LightBlue") as Color);
            content.Children.Add(separator);

            cell.View = content;
            return cell;
        });
    }

    /// <summary>
    /// Looks up the key in the page's Resources first, so a page-level entry overrides an
    /// application-level one with the same key. Returns null when neither dictionary has the key or
    /// when there is no current application.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var pageValue))
            return pageValue;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            return appValue;

        return null;
    }
}
