/*
 * Result of a delivery-note casing lookup: the matched casing, the pending list, duplicates found,
 * and detail objects for a wrong shop or a missing owner; parts left unset stay null.
 */
namespace Retread.Mobile.Api.Models.Responses
{
    public class DeliveryNoteCasingsQueryResult
    {
        public DeliveryNoteCasing DeliveryNoteCasing { get; set; } = null;

        public List<DeliveryNoteCasing> PendingDeliveryNoteCasingList { get; set; } = null;

        /// <summary>
        /// List of dereviery note casings that are in the list twice
        /// </summary>
        public List<DeliveryNoteCasing> DuplicateDeliveryNoteCasingList { get; set; } = [];

        /// <summary>
        /// Computed on every read from the duplicate list, which must stay non-null because Any()
        /// throws on null.
        /// </summary>
        public bool ContainsDuplicates => DuplicateDeliveryNoteCasingList.Any();

        public CasingWrongRetreadShopDetail CasingWrongRetreadShopDetail { get; set; } = null;

        public CasingOwnerNotFoundDetail CasingOwnerNotFoundDetail { get; set; } = null;
    }
}
