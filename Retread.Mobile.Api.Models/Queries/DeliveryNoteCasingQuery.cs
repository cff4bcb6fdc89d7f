using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Checks one scanned barcode against a delivery note. The optional ids are filled in only when
    /// known, and nulls mean "not supplied".
    /// </summary>
    public class DeliveryNoteCasingQuery
    {
        /// <summary>
        /// This is the delivery note id of the delivery note casing from the request
        /// </summary>
        public long DeliveryNoteId { get; set; }

        /// <summary>
        /// The Account of the Delivery Note Receiving
        /// </summary>
        public long? DeliveryNoteAccountId { get; set; }

        /// <summary>
        /// The Shop that the Delivery Note is coming from
        /// </summary>
        public long? DeliveryNoteOriginShopId { get; set; }

        /// <summary>
        /// The Shop that the Delivery Note is going to
        /// </summary>
        public long? DeliveryNoteDestinationShopId { get; set; }

        /// <summary>
        /// Which kind of delivery note this is; the origin and destination fields are read in light
        /// of it.
        /// </summary>
        public DeliveryNoteType DeliveryNoteType { get; set; }

        /// <summary>
        /// The Barcode of the casing
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// This is the business key for the RetreadShop. It's used to check the destination of the LTC matches the shop
        /// for the given delivery note. 
        /// </summary>
        public long RetreadShopId { get; set; }

        /// <summary>
        /// The mobile request includes the business key of the casing instead of the id. It's very important to return only the
        /// id of the casing at the end of the query because of that we need to map from the business key to the id of the
        /// casing while querying the database to include in the query result. Even though we are doing something similar with
        /// the other properties I feel like this one is specially important because we need to get the same business key value
        /// request from the service to return the list to the user.
        /// </summary>
        public long? CasingId { get; set; } = null;

        /// <summary>
        /// The casing group of the casing contained in the delivery note
        /// </summary>
        public CasingGroup? CasingGroup { get; set; } = null;

        /// <summary>
        /// This is used to check if the destination field in the delivery note is equal to the casing account id when there is no
        /// delivery note casing (querying a casing that is not included in the delivery note). It's a business key like the others
        /// but the difference here is that the field is optional and sometimes we mind do not have that value with us. That's the
        /// main reason for add it as nullable and do not worry ourselves if it's not sent up in the request.
        /// </summary>
        public long? AccountId { get; set; } = null;

        /// <summary>
        /// The casing location of the delivery note. 
        /// It's a business key like the others but the difference here is that the field is optional and sometimes we mind do not have that value with us. 
        /// That's the main reason for add it as nullable and do not worry ourselves if it's not sent up in the request.
        /// In this case we only have account location id when the destination account is fleet.
        /// </summary>
        public long? AccountLocationId { get; set; } = null;
    }
}
