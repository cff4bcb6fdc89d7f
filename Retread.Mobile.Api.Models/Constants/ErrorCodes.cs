/*
 * Numeric result codes, grouped by feature into ranges: casing scans at 100, inventory audits from
 * 125, email and report output at 150, work order upload from 200, delivery and transfer checks
 * from 225, up to general failures at 997–999. Every value is distinct, and gaps separate the
 * ranges. Because each code is const, its number is copied into any assembly that reads it, so
 * those assemblies must be rebuilt when a number changes.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public static class ErrorCodes
    {
        /// <summary>
        /// Zero is the only success value; every other code here is positive.
        /// </summary>
        public const int Success = 0;

        /// <summary>
        /// 100–102 reject a scanned casing because of its status, its shop, or a repeated scan.
        /// </summary>
        public const int CasingInvalidStatus = 100;
        public const int CasingWrongRetreadShop = 101;
        public const int CasingAlreadyScanned = 102;

        /// <summary>
        /// 125–130 cover inventory audit checks, ending with a repeated casing barcode at 130.
        /// </summary>
        public const int InventoryAuditConflictsExist = 125;
        public const int InventoryAuditNotAvailable = 126;
        public const int InventoryAuditHasUnreviewedEntries = 127;
        public const int InventoryAuditIncorrectAccount = 128;
        public const int InventoryAuditIncorrectItemCode = 129;
        public const int InventoryAuditDuplicateCasingBarcode = 130;

        /// <summary>
        /// 150 and 151 report failures in sending email and in generating a report.
        /// </summary>
        public const int SendEmailFailure = 150;
        public const int GenerateReportFailure = 151;

        /// <summary>
        /// 200–204 split work order upload failures by stage, with 200 as the unknown case; 205
        /// falls in the same range.
        /// </summary>
        public const int WorkOrderUploadUnknownError = 200;
        public const int WorkOrderUploadInvalidWorkOrder = 201;
        public const int WorkOrderUploadProcessCasingsFailed = 202;
        public const int WorkOrderUploadProcessSignaturesFailed = 203;
        public const int WorkOrderUploadProcessWorkOrdersFailed = 204;
        public const int WorkOrderNoWorkOrderNumberAvailable = 205;

        /// <summary>
        /// 225–240 reject a casing or note while delivery notes and transfers are built; several
        /// codes name the transfer kind they apply to, such as 230 internal, 235 plant-to-plant and
        /// 237 pending NRT.
        /// </summary>
        public const int CasingIsActiveOnExistingInTransferNoteOrDeliveryNote = 225;
        public const int DuplicateCasingsFoundForDeliveryNoteCasingBarcode = 226;
        public const int DeliveryNoteNotSupported = 227;
        public const int DeliveryNoteCannotOverwrite = 228;
        public const int CasingInvalidForDeliveryNote = 229;
        public const int CasingInvalidForInternalTransfer = 230;
        public const int CasingNotFoundAtLocation = 231;
        public const int CasingOwnedOrManagedByDeliveryLocation = 232;
        public const int CasingLocationNotFromSourceSite = 233;
        public const int CasingOwnerNotFound = 234;
        public const int CasingInvalidForPlantToPlantTransfer = 235;
        public const int CasingIsForDealer = 236;
        public const int CasingInvalidForPendingNRTTransfer = 237;
        public const int DestinationError = 238;
        public const int CasingItemCodeInvalid = 239;
        public const int CasingProductionResultInvalid = 240;

        /// <summary>
        /// 250–253 reject a single casing, while 254 right after them applies to a whole note.
        /// </summary>
        public const int CasingNotPartOfFleet = 250;
        public const int CasingInTransferToAnotherDestination = 251;
        public const int CasingIsOnPlantToPlantNote = 252;
        public const int CasingAlreadyReceived = 253;

        public const int NoteAlreadyReceived = 254;
        /// <summary>
        /// 275–279 split delivery note upload failures by stage, with 277 as the unknown case.
        /// </summary>
        public const int DeliveryNoteUploadProcessDeliveriesFailed = 275;
        public const int DeliveryNoteUploadProcessCasingsFailed = 276;
        public const int DeliveryNoteUploadUnknownError = 277;
        public const int DeliveryNoteUploadProcessSignaturesFailed = 278;
        public const int DeliveryNoteUploadProcessEmailFailed = 279;

        /// <summary>
        /// 290 and 291 tell apart an existing pending NRT review for an account and one for a
        /// location.
        /// </summary>
        public const int PendingNRTReviewExistsForAccount = 290;
        public const int PendingNRTReviewExistsForLocation = 291;

        /// <summary>
        /// 300–304 combine stock-to-fleet checks with two unknown-error codes: 301 for delivery
        /// note casing upload and 303 for completing a casing move.
        /// </summary>
        public const int StockToFleetIncorrectItemCode = 300;
        public const int DeliveryNoteCasingUploadUnknownError = 301;
        public const int StockToFleetCasingInvalid = 302;
        public const int MoveCasingCompleteUnknownError = 303;
        public const int StockToFleetCasingInvalidFleetSpecsExceeded = 304;

        /// <summary>
        /// 305–307 repeat the stock-to-fleet item code and casing checks for retreader transfer
        /// export.
        /// </summary>
        public const int RetreaderTransferExportIncorrectItemCode = 305;
        public const int RetreaderTransferExportCasingInvalid = 306;
        public const int RetreaderTransferExportCasingNotFinishedGoods = 307;

        public const int NewTireProductExist = 321;
        public const int NewTireProductRequestAlreadyRaised = 322;

        /// <summary>
        /// 330–339 cover service checkpoint checks and the failure of each action: pass 333, fail
        /// 334, send to plant 335 and reset 337.
        /// </summary>
        public const int ServiceCheckpointInvalidItemCode = 330;
        public const int ServiceCheckpointInvalidCasingStatus = 331;
        public const int DuplicateCasingsFoundForServiceCheckpoint = 332;
        public const int ServiceCheckpointPassFailed = 333;
        public const int ServiceCheckpointFailCasingFailed = 334;
        public const int ServiceCheckpointSendToPlantFailed = 335;
        public const int ServiceCheckpointPreviouslyCompleted = 336;
        public const int ServiceCheckpointResetCasingFailed = 337;
        public const int ServiceCheckpointCasingPlantTransferred = 338;
        public const int ServiceCheckpointRPOCasing = 339;

        public const int InvalidQuery = 400;

        /// <summary>
        /// 404–409 report a missing record, account or shop, or an inactive retreader, site or
        /// user.
        /// </summary>
        public const int NotFound = 404;
        public const int AccountNotFound = 405;
        public const int RetreaderInactive = 406;
        public const int SiteInactive = 407;
        public const int UserInactive = 408;
        public const int ShopNotFound = 409;

        public const int DatabaseQueryFailure = 500;

        /// <summary>
        /// 997–999 sit at the top of the range and cover validation, service query and access
        /// failures.
        /// </summary>
        public const int ValidationFailure = 997;
        public const int ServiceQueryFailure = 998;
        public const int AccessDenied = 999;
    }
}
