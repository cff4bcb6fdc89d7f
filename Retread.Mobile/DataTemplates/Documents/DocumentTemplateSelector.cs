/*
 * Chooses the list item template for a document entry from the runtime type of its view model.
 * There are three kinds: delivery note, transfer and product return.
 */
using System;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels.Documents;

namespace Retread.Mobile.DataTemplates.Documents;

public class DocumentTemplateSelector : DataTemplateSelector
{
    public DataTemplate DeliveryNoteListItemView { get; set; } = null!;
    public DataTemplate TransferListItemView { get; set; } = null!;
    public DataTemplate ProductReturnListItemView { get; set; } = null!;

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // Any unlisted item type throws, so adding a kind needs both a new arm here and a new
        // template property.
        return item switch
        {
            DeliveryNoteListItemViewModel => DeliveryNoteListItemView,
            TransferListItemViewModel => TransferListItemView,
            ProductReturnListItemViewModel => ProductReturnListItemView,
            _ => throw new InvalidOperationException("Unknown ViewModel type")
        };
    }
}
