/*
 * Holds a note type string and a retread shop site as two settable properties.
 */
using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings
{
    public class AddEditMoveCasingDeliveryNoteViewModelParameters
    {
        public string NoteType { get; set; }
        public RetreadShop Site { get; set; }
    }
}
