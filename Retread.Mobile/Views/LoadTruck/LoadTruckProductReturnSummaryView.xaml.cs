/*
 * On iOS and Android, replaces the product-return list's item template with one that wraps each
 * casing row in a swipe view whose right-side action is a trash-can button that removes that row's
 * item. Other platforms keep the template defined in XAML.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Resources.Fonts;

using Button = Microsoft.Maui.Controls.Button;
using Application = Microsoft.Maui.Controls.Application;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckProductReturnSummaryView : BaseContentPage
{
    public LoadTruckProductReturnSummaryView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
        // Must follow InitializeComponent, because the CasingListItem resource and
        // ProductReturnListView exist only after it runs.
        ConfigurePlatformSpecificSwipeView();
    }

    private void ConfigurePlatformSpecificSwipeView()
    {
        if (DeviceInfo.Platform != DevicePlatform.iOS && DeviceInfo.Platform != DevicePlatform.Android)
        {
            return;
        }

        var originalTemplate = (DataTemplate)Resources["CasingListItem"];

        var newTemplate = new DataTemplate(() =>
        {
            // The XAML template still builds each row; only its inner View is reused, so that cell
            // itself is discarded.
            var casingSummaryCell = (AlternatingColorViewCell)originalTemplate.CreateContent();

            var swipeView = new SwipeView
            {
                Content = casingSummaryCell.View
            };

            var removeButton = new Button
            {
                Text = FontAwesomeIcons.TRASH_CAN,
                BackgroundColor = Colors.Transparent,
                BorderColor = Colors.Transparent,
                Margin = new Thickness(10, 0),
                VerticalOptions = LayoutOptions.Center
            };
            removeButton.SetDynamicResource(StyleProperty, "FormFieldIconButtonStyle");

            // White text in the light theme, black in the dark theme.
            removeButton.SetAppThemeColor(Button.TextColorProperty, (Color)Application.Current!.Resources["White"],
                (Color)Application.Current!.Resources["Black"]);

            // The source is the page, so the command comes from the page's binding context rather
            // than the row's item.
            removeButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RemoveCasingCommand",
                source: this));
            // Passes the row's own item to RemoveCasingCommand.
            removeButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

            var removeSwipeItem = new SwipeItemView
            {
                BackgroundColor = (Color)Application.Current!.Resources["Red"],
                Content = removeButton
            };

            swipeView.RightItems = new SwipeItems { removeSwipeItem };

            return new AlternatingColorViewCell
            {
                View = swipeView
            };
        });

        ProductReturnListView.ItemTemplate = newTemplate;
    }
}
