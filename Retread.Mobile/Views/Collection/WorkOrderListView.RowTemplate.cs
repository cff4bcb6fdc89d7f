/*
 * Builds the row template for the work order list in code. Each row is an alternating-color cell
 * holding a vertical stack: a five-row, three-column grid of labels, a casing counter and an
 * options button, followed by a one-unit separator line. Every binding is a property path on the
 * row's item, so the item must expose those property names. Styles and colors are looked up by key
 * through FindResource, which searches the parent elements and then the application. The options
 * button reaches the page's command through the element named "view", which FindReference looks up
 * in the row name scope and then the page name scope.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Controls;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderListView : BaseContentPage
{
    private sealed partial class WorkOrderListItemLoader
    {
        /// <summary>
        /// Builds a new cell and element tree on every call, so no controls are shared between
        /// rows. The result is typed as object and is always an AlternatingColorViewCell.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var cell = new AlternatingColorViewCell();
            var stack = new VerticalStackLayout();

            var grid = new Grid
            {
                Padding = new Thickness(20, 12, 14, 12),
                RowSpacing = 0,
            };
            // The row background comes from the item's BackgroundColor property, not from a fixed
            // style.
            grid.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
            // The star column takes the remaining width for the text. The two auto columns size to
            // the counter or account type and to the ellipsis button.
            grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            // Five auto rows, top to bottom: work order caption, number, account name, location,
            // then requested date beside account type.
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

            var workOrderLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)FindResource("ListItemInfoLabelStyle"),
            };
            workOrderLabel.SetBinding(Label.TextProperty, "WorkOrderLabel");
            Grid.SetColumn(workOrderLabel, 0);
            Grid.SetRow(workOrderLabel, 0);
            grid.Children.Add(workOrderLabel);

            var workOrderNumberLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 6),
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)FindResource("ListItemTitleLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            workOrderNumberLabel.SetBinding(Label.TextProperty, "WorkOrderNumber");
            Grid.SetColumn(workOrderNumberLabel, 0);
            Grid.SetRow(workOrderNumberLabel, 1);
            grid.Children.Add(workOrderNumberLabel);

            var accountNameLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 3),
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)FindResource("ListItemInfoLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            accountNameLabel.SetBinding(Label.TextProperty, "AccountName");
            Grid.SetColumn(accountNameLabel, 0);
            Grid.SetRow(accountNameLabel, 2);
            grid.Children.Add(accountNameLabel);

            var accountLocationLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 8),
                Style = (Style)FindResource("ListItemStrongLabelStyle"),
                LineBreakMode = LineBreakMode.WordWrap,
            };
            accountLocationLabel.SetBinding(Label.TextProperty, "AccountLocationName");
            Grid.SetColumn(accountLocationLabel, 0);
            Grid.SetRow(accountLocationLabel, 3);
            // Spanning columns 0 and 1 lets a long location wrap under the counter column, but it
            // stops short of the button column.
            Grid.SetColumnSpan(accountLocationLabel, 2);
            grid.Children.Add(accountLocationLabel);

            var requestedDateLayout = new HorizontalStackLayout();
            Grid.SetColumn(requestedDateLayout, 0);
            Grid.SetRow(requestedDateLayout, 4);
            // If the IsNotNullConverter key is not found, FindResource returns null and the
            // binding gets no converter.
            requestedDateLayout.SetBinding(
                VisualElement.IsVisibleProperty,
                new Binding("RequestedDate", converter: (IValueConverter)FindResource("IsNotNullConverter")));

            var reqDeliveryLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)FindResource("ListItemInfoLabelStyle"),
            };
            reqDeliveryLabel.SetBinding(Label.TextProperty, "ReqDeliveryLabel");
            requestedDateLayout.Children.Add(reqDeliveryLabel);

            var requestedDateLabel = new Label
            {
                Margin = new Thickness(3, 0, 0, 0),
                Style = (Style)FindResource("ListItemInfoLabelStyle"),
            };
            // The "d" format gives the short date pattern of the current culture, for example
            // 3/14/2024 under en-US.
            requestedDateLabel.SetBinding(Label.TextProperty, new Binding("RequestedDate", stringFormat: "{0:d}"));
            requestedDateLayout.Children.Add(requestedDateLabel);
            // The layout is placed in row 4, column 0, which was set above.
            grid.Children.Add(requestedDateLayout);

            var accountTypeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)FindResource("ListItemInfoLabelStyle"),
            };
            accountTypeLabel.SetBinding(Label.TextProperty, "AccountTypeLabel");
            Grid.SetColumn(accountTypeLabel, 1);
            Grid.SetRow(accountTypeLabel, 4);
            grid.Children.Add(accountTypeLabel);

            var casingCountLabel = new CasingCountLabel
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
            };
            Grid.SetColumn(casingCountLabel, 1);
            Grid.SetRow(casingCountLabel, 0);
            // Spanning rows 0 and 1 puts the counter at the top right, beside the caption and the
            // number.
            Grid.SetRowSpan(casingCountLabel, 2);
            // Count takes the collected casings and TotalCount the expected casings, so the
            // control receives both values, such as 3 and 5.
            casingCountLabel.SetBinding(CasingCountLabel.CountProperty, "CollectedCasingCount");
            casingCountLabel.SetBinding(CasingCountLabel.TotalCountProperty, "CasingCount");
            grid.Children.Add(casingCountLabel);

            var optionsButton = new Button
            {
                Margin = new Thickness(12, 0, 0, 0),
                Padding = new Thickness(3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Style = (Style)FindResource("ListItemEllipsisButtonStyle"),
                Text = FontAwesomeIcons.VERTICAL_ELLIPSIS,
            };
            Grid.SetColumn(optionsButton, 2);
            // No row is set, so the button starts at row 0 and spans rows 0 to 3. This leaves row
            // 4, the account type, outside the button.
            Grid.SetRowSpan(optionsButton, 4);
            var optionsBehavior = new EventToCommandBehavior
            {
                EventName = "Clicked",
            };
            // The path goes through the referenced view's BindingContext because this cell's own
            // BindingContext is the list item, which does not hold the command.
            optionsBehavior.SetBinding(
                EventToCommandBehavior.CommandProperty,
                new Binding("BindingContext.ShowWorkOrderOptionsCommand", source: FindReference("view")));
            // The "." path passes the whole row item as the command parameter.
            optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            optionsButton.Behaviors.Add(optionsBehavior);
            grid.Children.Add(optionsButton);

            stack.Children.Add(grid);

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill,
            };
            // The first color is used in the light theme and the second in the dark theme.
            separator.SetAppThemeColor(
                VisualElement.BackgroundColorProperty,
                FindResource("Gray2") as Color,
                FindResource("LightBlue") as Color);
            stack.Children.Add(separator);

            cell.View = stack;
            return cell;
        }

        /// <summary>
        /// Walks parentValues in order and returns the first match. Entries that are not
        /// VisualElements are skipped. The application's resources are checked last, and null is
        /// returned if no dictionary has the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (parentValues != null)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            return null;
        }

        /// <summary>
        /// The row scope takes precedence, so a name defined in both scopes resolves to the row's
        /// element. The result is null when neither scope is set or neither holds the name.
        /// </summary>
        private object FindReference(string name)
        {
            return (_rowNameScope as Microsoft.Maui.Controls.Internals.INameScope)?.FindByName(name)
                ?? (_pageNameScope as Microsoft.Maui.Controls.Internals.INameScope)?.FindByName(name);
        }
    }
}
