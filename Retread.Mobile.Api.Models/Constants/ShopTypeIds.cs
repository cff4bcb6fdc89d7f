namespace Retread.Mobile.Api.Models.Constants
{
    /// <summary>
    /// This are values that get entered in the ShopTypeId field of the RetreadShop.
    /// </summary>
    public static class ShopTypeIds
    {
        /// <summary>
        /// Fixed values stored in a shop's ShopTypeId.
        /// </summary>
        public static readonly byte ProductionFacility = 1;
        public static readonly byte PoS = 2;
    }
}
