namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// One translated string; ResourceId and LocaleId together pick the value.
    /// </summary>
    public class Translation : BaseApiModel
    {
        public string ResourceId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Groups resources so they can be loaded by set.
        /// </summary>
        public string ResourceSet { get; set; }
        public string LocaleId { get; set; }

        /// <summary>
        /// Use this property to filter on translations that may be loaded for a specific master data code Id (currently only used for ItemCode and Disposition)
        /// </summary>
        public long? MasterDataCodeId { get; set; }

        /// <summary>
        /// Free-text kind of the resource.
        /// </summary>
        public string ResourceType { get; set; }
    }
}
