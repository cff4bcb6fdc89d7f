/*
 * Builds, in code, the cell for one row of the duplicate-barcode list. The cell is a five-row,
 * three-column grid with a separator line under it, wrapped in an AlternatingColorViewCell. Every
 * style, color and converter comes through GetResource, which checks the page's resources before
 * the application's. Almost every label binds to a property of the row item. The one exception is
 * the DOT age caption, which reads DotAgeText from the nearest ancestor
 * DuplicateBarcodeListViewModel. The options button turns its Clicked event into a command and
 * passes the row item as the parameter.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class DuplicateBarcodeListView : BaseContentPage
{
    /// <summary>
    /// Looks in the page's own dictionary first, so a page-level key shadows an application key
    /// with the same name. If neither dictionary has the key, it throws instead of returning null,
    /// so a wrong key fails while the cell is being built.
    /// </summary>
    private object GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // When Application.Current is null, the application lookup is skipped and the method goes
        // straight to the exception.
        if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        throw new KeyNotFoundException($"Resource '{key}' was not found.");
    }

    private AlternatingColorViewCell CreateDuplicateBarcodeCell()
    {
        // Fetched once and shared by every IsVisible binding below that tests a string property of
        // the row.
        var isNotEmptyConverter = (IValueConverter)GetResource("IsStringNotNullOrWhiteSpaceConverter");

        // Column 1 takes the width left over after the two Auto columns. Column 2 holds only the
        // options button. Rows run as follows: 0 holds the status icon and barcode, 1 the tire
        // summary, 2 the retread summary, 3 the DOT age caption and value, 4 the duplicate
        // summary. Because every row is Auto, a hidden label's row takes no height.
        var grid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Padding = new Thickness(0, 1, 1, 0),
            RowSpacing = 0,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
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
        // The row item supplies its own background color through this binding.
        grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

        var reconciledLabel = new Label
        {
            Text = FontAwesomeIcons.CHECK_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            Style = (Style)GetResource("IconLabelStyle"),
            TextColor = (Color)GetResource("Green"),
            Margin = new Thickness(6, 0, 0, 0)
        };
        // Both status icons sit in the same cell, and IsReconciled and IsNotReconciled decide
        // which one shows. If both were true they would overlap; if both were false, neither would
        // show.
        Grid.SetColumn(reconciledLabel, 0);
        Grid.SetColumnSpan(reconciledLabel, 2);
        Grid.SetRow(reconciledLabel, 0);
        reconciledLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsReconciled"));
        grid.Children.Add(reconciledLabel);

        var notReconciledLabel = new Label
        {
            Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Center,
            Style = (Style)GetResource("IconLabelStyle"),
            TextColor = (Color)GetResource("Red"),
            Margin = new Thickness(6, 0, 0, 0)
        };
        Grid.SetColumn(notReconciledLabel, 0);
        Grid.SetColumnSpan(notReconciledLabel, 2);
        Grid.SetRow(notReconciledLabel, 0);
        notReconciledLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotReconciled"));
        grid.Children.Add(notReconciledLabel);

        // The 40-unit left margin clears the icon drawn in the same cell, whose 24-unit width plus
        // 6-unit margin reaches 30, so the barcode text starts just past it.
        var barcodeLabel = new Label
        {
            Margin = new Thickness(40, 0, 0, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)GetResource("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        Grid.SetColumn(barcodeLabel, 0);
        Grid.SetColumnSpan(barcodeLabel, 2);
        Grid.SetRow(barcodeLabel, 0);
        barcodeLabel.SetBinding(Label.TextProperty, new Binding("Barcode"));
        grid.Children.Add(barcodeLabel);

        var tireSummaryLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)GetResource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(10, 5, 5, 5)
        };
        Grid.SetColumn(tireSummaryLabel, 0);
        Grid.SetColumnSpan(tireSummaryLabel, 2);
        Grid.SetRow(tireSummaryLabel, 1);
        tireSummaryLabel.SetBinding(Label.TextProperty, new Binding("TireSummary"));
        // Text and visibility both come from TireSummary, so an empty summary hides the label and
        // its Auto row shrinks away.
        tireSummaryLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("TireSummary", converter: isNotEmptyConverter));
        grid.Children.Add(tireSummaryLabel);

        var retreadSummaryLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(10, 5, 5, 5)
        };
        Grid.SetColumn(retreadSummaryLabel, 0);
        Grid.SetColumnSpan(retreadSummaryLabel, 2);
        Grid.SetRow(retreadSummaryLabel, 2);
        retreadSummaryLabel.SetBinding(Label.TextProperty, new Binding("RetreadSummary"));
        // Works the same way as the tire summary, using RetreadSummary in row 2.
        retreadSummaryLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RetreadSummary", converter: isNotEmptyConverter));
        grid.Children.Add(retreadSummaryLabel);

        var dotAgeTextLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)GetResource("ListItemInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(10, 5, 5, 5)
        };
        Grid.SetColumn(dotAgeTextLabel, 0);
        Grid.SetRow(dotAgeTextLabel, 3);
        // The caption text comes from the list's view model, so every row shows the same caption.
        // The binding searches up the visual tree for a binding context of that view-model type.
        dotAgeTextLabel.SetBinding(Label.TextProperty, new Binding(
            "DotAgeText",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DuplicateBarcodeListViewModel))));
        // Visibility is tested on the row's DotAge, not on the caption, so the caption hides
        // whenever the value next to it is empty.
        dotAgeTextLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DotAge", converter: isNotEmptyConverter));
        grid.Children.Add(dotAgeTextLabel);

        var dotAgeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(10, 5, 5, 5)
        };
        // The value goes in the star column next to the caption in column 0, so it takes whatever
        // width the caption leaves.
        Grid.SetColumn(dotAgeLabel, 1);
        Grid.SetRow(dotAgeLabel, 3);
        dotAgeLabel.SetBinding(Label.TextProperty, new Binding("DotAge"));
        dotAgeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DotAge", converter: isNotEmptyConverter));
        grid.Children.Add(dotAgeLabel);

        // WordWrap lets a long duplicate message wrap over several lines, unlike the other labels,
        // which truncate.
        var duplicateSummaryLabel = new Label
        {
            Margin = new Thickness(10, 0, 0, 0),
            Style = (Style)GetResource("FormFieldStrongErrorLabelStyle"),
            LineBreakMode = LineBreakMode.WordWrap
        };
        Grid.SetColumn(duplicateSummaryLabel, 0);
        Grid.SetRow(duplicateSummaryLabel, 4);
        // Spans all three columns, so it may take the full row width.
        Grid.SetColumnSpan(duplicateSummaryLabel, 3);
        duplicateSummaryLabel.SetBinding(Label.TextProperty, new Binding("DuplicateSummary"));
        duplicateSummaryLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DuplicateSummary", converter: isNotEmptyConverter));
        grid.Children.Add(duplicateSummaryLabel);

        var optionsButton = new Button
        {
            Margin = new Thickness(0),
            Padding = new Thickness(3),
            Style = (Style)GetResource("ListItemEllipsisButtonStyle"),
            Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
        };
        Grid.SetColumn(optionsButton, 2);
        Grid.SetRow(optionsButton, 0);
        // Spanning all five rows keeps the button in its own column beside the whole content,
        // whichever rows are visible.
        Grid.SetRowSpan(optionsButton, 5);
        // The behavior runs the bound command when the button raises Clicked.
        var clickedBehavior = new EventToCommandBehavior { EventName = "Clicked" };
        clickedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowCasingOptionsCommand", source: view));
        // "." binds to the cell's own binding context, so the command receives the row item this
        // button belongs to.
        clickedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
        optionsButton.Behaviors.Add(clickedBehavior);
        grid.Children.Add(optionsButton);

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill
        };
        // The first color applies in the light theme and the second in the dark theme, and the
        // color updates when the app theme changes.
        separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetResource("Gray2"), (Color)GetResource("LightBlue"));

        // The separator sits outside the grid, so the row's bound background does not cover it and
        // it always appears as its own line below each row.
        var stack = new VerticalStackLayout();
        stack.Children.Add(grid);
        stack.Children.Add(separator);

        return new AlternatingColorViewCell
        {
            View = stack
        };
    }
}
