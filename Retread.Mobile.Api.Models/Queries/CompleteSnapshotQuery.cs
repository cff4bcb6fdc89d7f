using System;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Completes an inventory snapshot on the given review date.
    /// </summary>
    public class CompleteSnapshotQuery
    {
        /// <summary>
        /// The snapshot requires a review date. The reason is the user can't insert two inventories in the same day.
        /// Because of that we use review dates to make it less obvious
        /// </summary>
        public DateTimeOffset ReviewDate { get; set; }

        /// <summary>
        /// Device information that will be our best guess as to the OS and model of the device scanning the Casings.
        /// </summary>
        public string DeviceInformation { get; set; }
    }
}
