namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Version strings used to tell the app whether to update.
    /// </summary>
    public class SupportedVersion
    {
        /// <summary>
        /// The latest version of the mobile app.
        /// </summary>
        public string Latest { get; set; }

        /// <summary>
        /// The minimum version of the mobile app that is supported.
        /// </summary>
        public string Minimum { get; set; }
    }
}
