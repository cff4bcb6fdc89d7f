namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Uploads a single link between a casing and a delivery note, with the device details that go
    /// with it.
    /// </summary>
    public class UploadDeliveryNoteCasingQuery
    {
        /// <summary>
        /// The delivery note to which the casing is associated with
        /// </summary>
        public DeliveryNote DeliveryNote { get; set; }

        /// <summary>
        /// This is a casing to delivery note link
        /// </summary>
        public DeliveryNoteCasing DeliveryNoteCasing { get; set; }
        
        /// <summary>
        /// Device information that will be our best guess as to the OS and model of the
        /// device scanning the Casings.
        /// </summary>
        public string DeviceInformation { get; set; }

        /// <summary>
        /// This is the device timezone
        /// </summary>
        /// <remarks>
        /// See TimeZoneInfoSearch.Windows for example values.
        /// </remarks>
        public string TimeZone { get; set; }
    }
}
