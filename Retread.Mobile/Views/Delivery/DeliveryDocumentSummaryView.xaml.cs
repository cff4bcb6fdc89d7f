/*
 * Adds two fields to the delivery summary page's partial class: one holding a page of its own
 * type, one holding a label.
 */
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.ViewModels.Delivery;

namespace Retread.Mobile.Views.Delivery;

public partial class DeliveryDocumentSummaryView : BaseContentPage
{
    private DeliveryDocumentSummaryView view;
    private Label deliveryByClickLabel;
}
