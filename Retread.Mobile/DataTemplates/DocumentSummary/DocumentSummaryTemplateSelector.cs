/*
 * Chooses the list item template for a document summary entry from the runtime type of its view
 * model. Each template comes from a settable property.
 */
using System;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels.DocumentSummary;

namespace Retread.Mobile.DataTemplates.DocumentSummary;

public class DocumentSummaryTemplateSelector : DataTemplateSelector
{
    public DataTemplate StockToFleetCasingListItemView { get; set; } = null!;
    public DataTemplate RetreaderToRetreaderCasingListItemView { get; set; } = null!;

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // Type patterns also match subclasses. Any other item throws, so each new view model kind
        // needs its own arm and template property.
        return item switch
        {
            StockToFleetCasingListItemViewModel => StockToFleetCasingListItemView,
            RetreaderToRetreaderCasingListItemViewModel => RetreaderToRetreaderCasingListItemView,
            _ => throw new InvalidOperationException("Unknown ViewModel type")
        };
    }
}
