using Retread.Mobile.Api.Models.Constants;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// A photo sent on its own, tied to a casing by CasingId.
    /// </summary>
    public class CasingPhoto
    {
        /// <summary>
        /// The casing this photo belongs to.
        /// </summary>
        public long CasingId { get; set; }
        /// <summary>
        /// The raw image bytes as uploaded.
        /// </summary>
        public byte[] PhotoBytes { get; set; }
    }

    /// <summary>
    /// Uploads work orders together with their casings, photos, sign-offs, e-mails and claims. The
    /// lists have no defaults, so any of them may be null.
    /// </summary>
    public class UploadWorkOrdersQuery
    {
        /// <summary>
        /// List of WorkOrders that may be updated in this API call
        /// NOTE: We should not depend on the WorkOrders being updated
        /// exactly once.  If a WorkOrder is re-uploaded and has updated
        /// Casings and the re-upload fails after the Casings are uploaded
        /// then we should exit safely without double counting the collected
        /// Casings.
        /// </summary>
        public List<WorkOrder> WorkOrders { get; set; }

        /// <summary>
        /// List of Casings that will be inserted/updated on the WorkOrder
        /// </summary>
        public List<Casing> Casings { get; set; }

        /// <summary>
        /// List of images of Casing DOT Impressions to cross-reference against
        /// the Casings Barcode Numbers.  These may or may not have been submitted
        /// with the Casings, so they have their own list just in case.
        /// </summary>
        public List<CasingPhoto> CasingPhotos { get; set; }

        /// <summary>
        /// Customer Signature Signoff which can be applied to the WorkOrder
        /// </summary>
        public List<CollectorCustomerSignOff> SignOffs { get; set; }

        /// <summary>
        /// This is the email to send from the shop
        /// </summary>
        public List<CollectorEmailReportHistory> Emails { get; set; }

        /// <summary>
        /// What to do with Unscanned Casings
        /// NOTE: This is only used the first time a WorkOrder is submitted/collected.
        /// The application will ignore this value on second/third submissions (and any
        /// submissions where a changing the value is actually possible.).
        /// </summary>
        public UnscannedCasingOption UnscannedCasingOption { get; set; }

        /// <summary>
        /// This is the device timezone
        /// </summary>
        /// <remarks>
        /// See TimeZoneInfoSearch.Windows for example values.
        /// </remarks>
        public string TimeZone { get; set; }

        /// <summary>
        /// Device information that will be our best guess as to the OS and model of the
        /// device scanning the Casings.
        /// </summary>
        public string DeviceInformation { get; set; }

        /// <summary>
        /// This is a list of claims on TCTD_WorkOrderClaim to be actualized
        /// </summary>
        public List<Claim> Claims { get; set; }
    }
}
