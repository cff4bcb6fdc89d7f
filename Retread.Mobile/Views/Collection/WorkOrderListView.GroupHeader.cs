/*
 * Builds group-header templates for the work order list: a padded label bound to each group's key,
 * styled from resources if found.
 */
using Microsoft.Extensions.DependencyInjection;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;
public partial class WorkOrderListView : BaseContentPage
{
    private const string GroupHeaderLabelStyleKey = "GroupHeaderLabelStyle";

    private DataTemplate CreateGroupHeaderTemplate()
    {
        return new DataTemplate(() =>
        {
            var header = new Label
            {
                Padding = new Thickness(12, 5),
                Margin = new Thickness(0),
            };
            header.SetBinding(Label.TextProperty, nameof(GroupedWorkOrder.Key));

            object style = null;
            // Page resources win; application resources are the fallback, and a null Application
            // counts as not found.
            if (Resources.TryGetValue(GroupHeaderLabelStyleKey, out style)
                || (Application.Current?.Resources.TryGetValue(GroupHeaderLabelStyleKey, out style) ?? false))
            {
                // A non-Style resource under this key yields null, leaving the label unstyled.
                header.Style = style as Style;
            }

            // Set after the style, so these local values override it.
            header.HorizontalOptions = LayoutOptions.FillAndExpand;
            header.HorizontalTextAlignment = TextAlignment.Start;

            return new ViewCell { View = header };
        });
    }
}
