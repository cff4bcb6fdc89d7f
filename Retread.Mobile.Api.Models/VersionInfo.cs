namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Holds the recommended mobile app version and the options open to the client.
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// Information about the recommend version of the Mobile App
        /// and the options that the Client has
        /// </summary>
        public SupportedVersion SelvoLorMobileVersion { get; set; }
    }
}
