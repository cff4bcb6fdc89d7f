/*
 * On iOS and Android, wraps each service list row in a SwipeView whose right-side trash button is
 * bound to BindingContext.RemoveServiceCommand on view, with the row's item as parameter. The
 * constructor runs InitializeComponent first, because the swap reads the ServiceListItem resource
 * and ServiceListView that it creates.
 */
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointSummaryView : BaseContentPage
{
    public ServiceCheckpointSummaryView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
        ConfigurePlatformSpecificSwipeView();
    }

    private void ConfigurePlatformSpecificSwipeView()
    {
        // Only phones get the swipe template; other platforms keep the original row template
        // unchanged.
        if (DeviceInfo.Platform == DevicePlatform.iOS
            || DeviceInfo.Platform == DevicePlatform.Android)
        {
            // The resource indexer throws if the key is absent, and the cast throws if the
            // resource is not a DataTemplate.
            var originalDataTemplate = (DataTemplate)Resources["ServiceListItem"];
            
            // The factory runs once per realized row, so each row gets its own SwipeView and
            // delete button.
            var swipeViewTemplate = new DataTemplate(() =>
            {
                // The original cell is built first so its row layout is kept; only its View is
                // moved into the SwipeView below.
                var viewCell = (AlternatingColorViewCell)originalDataTemplate.CreateContent();
                // If the cell or its View is null, the cell is returned unchanged, with no swipe
                // action.
                if (viewCell != null && viewCell.View != null)
                {
                    var viewField = viewCell.View;

                    var swipeView = new SwipeView();
                    var swipeItem = new SwipeItemView
                    {
                        BackgroundColor = Colors.Red,
                    };
                    // CommandParameter "." passes the button's inherited BindingContext, the row's
                    // item, so the command knows which service to remove.
                    var deleteButton = new Button
                    {
                        Text = FontAwesomeIcons.TRASH_CAN,
                        BackgroundColor = Colors.Transparent,
                        BorderColor = Colors.Transparent,
                        Margin = new Thickness(10, 0),
                        VerticalOptions = LayoutOptions.Center,
                    }
                    .DynamicResource(Button.StyleProperty, "FormFieldIconButtonStyle")
                    .AppThemeColorBinding(Button.TextColorProperty, (Color)Application.Current?.Resources["White"], (Color)Application.Current?.Resources["Black"])
                    .Bind(Button.CommandProperty, "BindingContext.RemoveServiceCommand", source: view)
                    .Bind(Button.CommandParameterProperty, ".");

                    swipeItem.Content = deleteButton;
                    swipeView.RightItems.Add(swipeItem);
                    swipeView.Content = viewField;
                    // Swapping View keeps the cell's own type and settings while putting the
                    // SwipeView inside it.
                    viewCell.View = swipeView;
                }
                return viewCell;
            });

            // The template swap is queued on the main thread so it runs after InitializeComponent
            // has finished, not during construction.
            Device.BeginInvokeOnMainThread(() =>
            {
                // The swap is skipped if the list view was not created.
                if (ServiceListView != null)
                {
                    ServiceListView.ItemTemplate = swipeViewTemplate;
                }
            });
        }
    }
}
