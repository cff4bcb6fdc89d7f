/*
 * Builds the duplicate-barcode list page in code. It shows one card per entry in the page view
 * model's DuplicateBarcodes, with the reconcile state, barcode, tire and retread summaries, DOT
 * age and a delete link. Most card controls bind to the item view model. The delete link's
 * visibility binds back to the page view model instead. Two overflow toolbar items take their
 * binding contexts from sub-view-models of the page view model.
 */
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls.Shapes;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Collection;

using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.Collection;

public partial class DuplicateBarcodeListView : BaseContentPage
{
    protected override void BuildUi()
    {
        // The cast throws if BindingContext is any other type, and a null context fails at the
        // next property access. So the page view model must be assigned before BuildUi runs.
        DuplicateBarcodeListViewModel vm = (DuplicateBarcodeListViewModel)BindingContext;

        Content = new CollectionView
        {
            Margin = new Thickness(Styles.MarginValue, 0),
            ItemsSource = vm.DuplicateBarcodes,
            EmptyView = EmptyViewBuilder.Build(EmptyViewMessageIds.NoDuplicateBarcodes),
            ItemTemplate = new DataTemplate(() =>
            {
                // Each item has four rows: a star-sized header row and three auto-sized text rows.
                // It has two columns: a star column for text and an auto column sized to the
                // checkmark.
                Grid grid = new()
                {
                    Rows =
                    {
                        {Star},
                        { Auto },
                        { Auto },
                        { Auto }
                    },
                    Columns =
                    {
                        {Star},
                        {Auto}
                    }
                };

                // The frame is added to the grid first, so it draws beneath the row-0 header
                // controls as the card's colored background.
                Frame frame = new()
                {
                    BackgroundColor = Colors.Transparent,
                    HasShadow = true,
                    Margin = new Thickness(Styles.MarginValue),
                    Padding = Styles.SmallPaddingUniformly,
                }
                .DynamicResource(
                    WidthRequestProperty,
                    Styles.CellWidthPercentValue);

                // The background color comes from the item view model. The setter lambda lets the
                // binding write a color back to the item if a two-way mode is used.
                frame
                    .Bind(BackgroundColorProperty,
                          static (DuplicateBarcodeListItemViewModel b) => b.BackgroundColor,
                          static (DuplicateBarcodeListItemViewModel b, Color color) => b.BackgroundColor = color)
                    .Row(0)
                    .ColumnSpan(2);

                grid.Children.Add(frame);

                // The header label sets only its font weight here: bold when the item is
                // reconciled, normal otherwise.
                Label mainLabel = new()
                {
                }
                .Bind(Label.FontAttributesProperty,
                      static (DuplicateBarcodeListItemViewModel b) => b.IsReconciled,
                      convert: isReconciled => isReconciled ? FontAttributes.Bold : FontAttributes.None)
                .Row(0)
                .Column(0);

                grid.Children.Add(mainLabel);

                // The checkmark shares the header row in the auto column. Its height follows the
                // toolbar-height dynamic resource, so it changes if that resource is replaced.
                ImageButton reconcileImage = new()
                {
                    Aspect = Aspect.AspectFit,
                    BackgroundColor = Colors.Transparent,
                    Source = ImageSource.FromFile(ImageNames.Checkmark),
                    WidthRequest = 25
                }
                .Center()
                .Invoke(b => b.SetDynamicResource(HeightRequestProperty, Styles.ToolbarHeightKey))
                .Bind(IsVisibleProperty,
                      static (DuplicateBarcodeListItemViewModel b) => b.IsReconciled)
                .Row(0)
                .Column(1);

                grid.Children.Add(reconcileImage);

                // Rows 1 to 3 span both columns so the text can use the full card width.
                Label barcodeLabel = new()
                {
                    FontSize = 14
                }
                .Margins(Styles.XSmallMarginValue)
                .Bind(Label.TextProperty,
                      static (DuplicateBarcodeListItemViewModel b) => b.Barcode)
                .Row(1)
                .ColumnSpan(2);

                grid.Children.Add(barcodeLabel);

                Label tireSummaryLabel = new()
                {
                    FontSize = 14
                }
                .Margins(Styles.XSmallMarginValue)
                .Bind(Label.TextProperty,
                    static (DuplicateBarcodeListItemViewModel b) => b.TireSummary)
                .Row(2)
                .ColumnSpan(2);

                grid.Children.Add(tireSummaryLabel);

                Label retreadSummaryLabel = new()
                {
                    FontSize = 14
                }
                .Margins(Styles.XSmallMarginValue)
                .Bind(Label.TextProperty,
                    static (DuplicateBarcodeListItemViewModel b) => b.RetreadSummary)
                .Row(3)
                .ColumnSpan(2);

                grid.Children.Add(retreadSummaryLabel);

                // The DOT age shares row 2 with the tire summary. It is end-aligned, so it sits at
                // the right edge while the summary starts at the left.
                Label dotLabel = new()
                {
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.End
                }
                .Margins(Styles.XSmallMarginValue)
                .Bind(Label.TextProperty,
                    static (DuplicateBarcodeListItemViewModel b) => b.DotAge)
                .Row(2)
                .ColumnSpan(2);

                grid.Children.Add(dotLabel);

                // The delete link is also placed in row 2, centered within column 0. The tap
                // behavior gets the current item view model as its binding context, so a tap acts
                // on that item.
                Label deleteLabel = new Label
                {
                    FontSize = 12,
                    Text = "Delete",
                    TextColor = ColorConstants.DeleteRed
                }
                .Margins(Styles.XSmallMarginValue)
                .Row(2)
                .Column(0)
                .Center()
                .Behaviors(new LabelTapAttachedBehavior()
                    .Bind(BindingContextProperty,
                          static (DuplicateBarcodeListItemViewModel b) => b))
                .Invoke(b =>
                {
                    // Source is set to the page view model, so IsDeletable is read from it rather
                    // than from the item. As a result, every delete link shows or hides together.
                    // Without Source, the path would resolve against the item view model.
                    b.SetBinding(IsVisibleProperty,
                        new Binding(
                            path: $"{nameof(vm.IsDeletable)}")
                        {
                            Source = vm
                        });
                });

                grid.Children.Add(deleteLabel);

                return grid;
            })
        }
        .Bind(View.IsVisibleProperty,
               static (AppViewModel v) => v.DeviceOrientation,
               convert: deviceOrientation =>
                            deviceOrientation switch
                            {
                                DeviceOrientation.Landscape or DeviceOrientation.Portrait => true,
                                _ => false
                            });

        // Hiding the Shell back button leaves the toolbar as the page's navigation surface.
        Shell.SetBackButtonBehavior(this, new BackButtonBehavior
        {
            IsVisible = false
        });

        // Secondary order puts this item in the overflow menu. Its binding context is the page
        // view model's IsReconciledToolbarItemVM, not the page view model itself.
        ToolbarItem isReconciledToolbarItem = new()
        {
            IconImageSource = ImageSource.FromFile(ImageNames.Filter2),
            IsEnabled = true,
            Order = ToolbarItemOrder.Secondary,
            Text = Strings.DuplicateBarcodeListView_IsReconciledToolbarItemText
        }
        .Bind(MenuItem.BindingContextProperty,
              static (DuplicateBarcodeListViewModel v) => v.IsReconciledToolbarItemVM);

        ToolbarItem isNotReconciledToolbarItem = new()
        {
            IconImageSource = ImageSource.FromFile(ImageNames.Filter4),
            IsEnabled = true,
            Order = ToolbarItemOrder.Secondary,
            Text = Strings.DuplicateBarcodeListView_IsNotReconciledToolbarItemText
        }
        .Bind(MenuItem.BindingContextProperty,
              static (DuplicateBarcodeListViewModel v) => v.IsNotReconciledToolbarItemVM);

        // The items appear in the order they are added: the reconciled filter first, then the
        // not-reconciled filter.
        ToolbarItems.Add(isReconciledToolbarItem);
        ToolbarItems.Add(isNotReconciledToolbarItem);
    }
}
