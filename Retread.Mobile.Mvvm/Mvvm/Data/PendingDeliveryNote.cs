using System.Collections.ObjectModel;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>A pending delivery note.</summary>
    [AutoMap(typeof(Shared.Models.DeliveryNotes.Entities.DeliveryNoteDto), ReverseMap = true)]
    public class PendingDeliveryNote : Retread.Mobile.Api.Models.DeliveryNote
    {
        #region Properties

        /// <summary>Gets or sets a list of items to print.</summary>
        /// <value>A list of items to print.</value>
        public ObservableCollection<DeliveryCasing>? Casings { get; set; }

        #endregion Properties
    }
}
