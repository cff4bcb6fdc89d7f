using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Views.Receiving;

/// <summary>
/// The card of a receiving document: the work-order card for a work order, the transfer card
/// (from and to shops) for the others.
/// </summary>
public class ReceivingDocumentTemplateSelector : DataTemplateSelector
{
    public DataTemplate? WorkOrderCardTemplate { get; set; }

    public DataTemplate? TransferCardTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        => ((ReceivingDocumentListItemViewModel)item).Document.DocumentType == ReceivingDocumentType.WorkOrder
            ? WorkOrderCardTemplate!
            : TransferCardTemplate!;
}
