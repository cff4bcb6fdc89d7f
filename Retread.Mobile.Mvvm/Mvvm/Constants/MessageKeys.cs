/*
 * Declares a flat set of string values as fields of one static class, which callers read by member
 * name; what they receive is the string, not the identifier. Most values come from nameof, so each
 * equals its own field's identifier text, letter case included. Some fields carry a hand-written
 * literal that differs from the name, and several different fields share one value. The first
 * block uses const, which the compiler copies into every use site; the rest are static readonly
 * fields fixed once when the class is first touched. There is no other state and no call order.
 */
using System;

namespace Retread.Mobile.Mvvm.Constants
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, and every member is reached
    /// through the type name. Nothing here reads another field's value at run time, so the order of
    /// declarations never changes what a field holds.
    /// </summary>
    public static class MessageKeys
    {
        /// <summary>
        /// Fields from here through WorkOrders are const, so each is a compile-time constant. The
        /// compiler copies the string into every place that uses it, which lets these appear as
        /// switch case labels or attribute arguments; the static readonly fields further down
        /// cannot. A changed public const reaches another assembly only after that assembly is
        /// rebuilt. nameof(All) yields "All", the simple identifier text.
        /// </summary>
        public const string All = nameof(All);
        public const string Casing = nameof(Casing);
        public const string Casings = nameof(Casings);
        public const string CasingsExport = nameof(CasingsExport);
        public const string CasingTransfer = nameof(CasingTransfer);
        public const string CasingTransfers = nameof(CasingTransfers);
        /// <summary>
        /// Like its neighbours, the value is tied to the identifier. Renaming ClearList with a
        /// refactoring tool changes the string to the new name, so any stored or compared copy of
        /// "ClearList" would stop matching.
        /// </summary>
        public const string ClearList = nameof(ClearList);
        public const string Complete = nameof(Complete);
        public const string CompleteAndEmail = nameof(CompleteAndEmail);
        public const string CompleteDraftClaim = nameof(CompleteDraftClaim);
        public const string CopyAddress = nameof(CopyAddress);
        public const string CustomerCasing = nameof(CustomerCasing);
        public const string CustomerCasings = nameof(CustomerCasings);
        public const string CustomerFinishedGoods = nameof(CustomerFinishedGoods);
        public const string Delete = nameof(Delete);
        /// <summary>
        /// internal, so only code in the same assembly can name this const. It is the first of
        /// several internal members in the class, and each follows the same visibility rule whether
        /// it is const or static readonly.
        /// </summary>
        internal const string Delivery = nameof(Delivery);
        public const string Edit = nameof(Edit);
        public const string EditCasingDetails = nameof(EditCasingDetails);
        public const string Email = nameof(Email);
        public const string EnterBarcode = nameof(EnterBarcode);
        public const string FacilityChangeTransfer = nameof(FacilityChangeTransfer);
        public const string Fail = nameof(Fail);
        public const string FinishedGoods = nameof(FinishedGoods);
        public const string FinishedGoodsExport = nameof(FinishedGoodsExport);
        public const string FinishedGoodsTransfer = nameof(FinishedGoodsTransfer);
        public const string FinishedGoodsTransfers = nameof(FinishedGoodsTransfers);
        public const string ImportExternalScans = nameof(ImportExternalScans);
        /// <summary>
        /// InternalTransfer is internal and holds "InternalTransfer". The public
        /// lblInternalTransfer on the next line holds "lblInternalTransfer". They are two distinct
        /// strings, and only the public one is visible outside the assembly.
        /// </summary>
        internal const string InternalTransfer = nameof(InternalTransfer);
        /// <summary>
        /// The lbl prefix is part of the identifier, so nameof keeps it. The value is
        /// "lblInternalTransfer" and not "InternalTransfer", and the same holds for the other
        /// lbl-named fields in this block.
        /// </summary>
        public const string lblInternalTransfer = nameof(lblInternalTransfer);
        public const string lblInternalTransfers = nameof(lblInternalTransfers);
        public const string lblPlantTransfers = nameof(lblPlantTransfers);
        public const string lblUpload = nameof(lblUpload);
        public const string ManuallyEnterBarcode = nameof(ManuallyEnterBarcode);
        public const string ManufacturingDealer = nameof(ManufacturingDealer);
        public const string MarkAllAsDelivered = nameof(MarkAllAsDelivered);
        public const string MarkAllAsScanned = nameof(MarkAllAsScanned);
        public const string NotScanned = nameof(NotScanned);
        /// <summary>
        /// This and NotScannedCasingsWillBeArchived below are long sentence-like identifiers. The
        /// string is still just the identifier text: no spaces, no punctuation, and casing as
        /// written.
        /// </summary>
        public const string NotScannedFinishedGoodsWillBeReconciled = nameof(NotScannedFinishedGoodsWillBeReconciled);
        public const string NotScannedCasingsWillBeArchived = nameof(NotScannedCasingsWillBeArchived);
        public const string OpenInMaps = nameof(OpenInMaps);
        /// <summary>
        /// internal const: the value is "PendingNRTTransfer", and only the declaring assembly can
        /// refer to it.
        /// </summary>
        internal const string PendingNRTTransfer = nameof(PendingNRTTransfer);
        public const string PreviousDocuments = nameof(PreviousDocuments);
        public const string PrinterSettings = nameof(PrinterSettings);
        public const string PrintLabel = nameof(PrintLabel);
        public const string PrintLabels = nameof(PrintLabels);
        public const string PrintReport = nameof(PrintReport);
        /// <summary>
        /// ProductReturn, ProductReturnExists and ResolveExistingProductReturn are all internal
        /// const. Code outside the assembly cannot refer to any of the three, though it can still
        /// hold an equal string obtained some other way.
        /// </summary>
        internal const string ProductReturn = nameof(ProductReturn);
        internal const string ProductReturnExists = nameof(ProductReturnExists);
        internal const string ResolveExistingProductReturn = nameof(ResolveExistingProductReturn);
        public const string RawMaterials = nameof(RawMaterials);
        public const string Receive = nameof(Receive);
        /// <summary>
        /// ReceiveAndEmail and ReceiveOnly are internal, while Receive just above them is public.
        /// Outside the assembly only "Receive" is reachable through this class.
        /// </summary>
        internal const string ReceiveAndEmail = nameof(ReceiveAndEmail);
        internal const string ReceiveOnly = nameof(ReceiveOnly);
        public const string Remove = nameof(Remove);
        public const string RemoveAll = nameof(RemoveAll);
        public const string RequestNewTireProduct = nameof(RequestNewTireProduct);
        public const string Review = nameof(Review);
        public const string ReviewCount = nameof(ReviewCount);
        public const string Scanned = nameof(Scanned);
        public const string SendToPlant = nameof(SendToPlant);
        public const string StockToFleet = nameof(StockToFleet);
        public const string SyncNow = nameof(SyncNow);
        public const string UncollectedCasingsCollectOption = nameof(UncollectedCasingsCollectOption);
        public const string UncollectedCasingsMissingOption = nameof(UncollectedCasingsMissingOption);
        public const string Unscanned = nameof(Unscanned);
        public const string UploadAll = nameof(UploadAll);
        /// <summary>
        /// UploadAndDownloadAll is internal, while UploadAll and UploadOnly around it are public.
        /// Visibility is chosen per field, not per group.
        /// </summary>
        internal const string UploadAndDownloadAll = nameof(UploadAndDownloadAll);
        public const string UploadAndSendEmail = nameof(UploadAndSendEmail);
        public const string UploadedWorkorders = nameof(UploadedWorkorders);
        public const string UploadOnly = nameof(UploadOnly);
        internal const string ViewPreviousWorkorders = nameof(ViewPreviousWorkorders);
        public const string ViewPDF = nameof(ViewPDF);
        /// <summary>
        /// This is the last const. Everything below is static readonly, so it cannot serve as a
        /// case label, and a changed value is picked up by other assemblies at run time without
        /// recompiling them.
        /// </summary>
        public const string WorkOrders = nameof(WorkOrders);

        /// <summary>
        /// A hand-written literal in upper case with underscores, unlike the nameof pattern used
        /// almost everywhere else. Comparing it ordinally with the identifier text
        /// "__TranslationsDownloaded" gives false. It is the only value in the class written in
        /// this shape.
        /// </summary>
        public static readonly string __TranslationsDownloaded = "__TRANSLATIONS_DOWNLOADED__";

        /// <summary>
        /// Static readonly fields are assigned by the type initializer before the class is first
        /// used and cannot be reassigned afterwards. The value here, "lblAbout", carries an lbl
        /// prefix that the identifier About lacks, so the two cannot be swapped for each other by
        /// name.
        /// </summary>
        public static readonly string About = "lblAbout";
        public static readonly string Accept = nameof(Accept);
        public static readonly string AcceptFailed = nameof(AcceptFailed);
        public static readonly string AcceptsOnlyNumbers = nameof(AcceptsOnlyNumbers);
        public static readonly string Account = nameof(Account);
        public static readonly string AccountLocation = nameof(AccountLocation);
        public static readonly string AccountLocations = nameof(AccountLocations);
        /// <summary>
        /// AccountProfiles and AccountRetreadShopMappings are internal. The surrounding Account,
        /// AccountLocation and Accounts fields are public.
        /// </summary>
        internal static readonly string AccountProfiles = nameof(AccountProfiles);
        internal static readonly string AccountRetreadShopMappings = nameof(AccountRetreadShopMappings);
        public static readonly string Accounts = nameof(Accounts);
        /// <summary>
        /// AccountSpecs holds "AccountSpecs". FleetSpecNote further down holds
        /// "AccountSpecifications", a different string, so the two fields are not interchangeable.
        /// </summary>
        public static readonly string AccountSpecs = nameof(AccountSpecs);
        public static readonly string Add = nameof(Add);
        /// <summary>
        /// The field AddCasing holds "lblAddCasing", not "AddCasing". Code that builds the string
        /// from the member name would get a different value from the one stored here.
        /// </summary>
        public static readonly string AddCasing = "lblAddCasing";
        public static readonly string AddCasingsBeforeSignatures = nameof(AddCasingsBeforeSignatures);
        internal static readonly string AddDocumentToStart = nameof(AddDocumentToStart);
        public static readonly string AddEnvelope = nameof(AddEnvelope);
        public static readonly string AddInventory = nameof(AddInventory);
        public static readonly string AddItem = nameof(AddItem);
        public static readonly string AdditionalCountsMessage = nameof(AdditionalCountsMessage);
        public static readonly string AdditionalCountsTitle = nameof(AdditionalCountsTitle);
        public static readonly string AddNew = nameof(AddNew);
        public static readonly string AddNewLocation = nameof(AddNewLocation);
        public static readonly string AddPicture = nameof(AddPicture);
        public static readonly string AddRepair = nameof(AddRepair);
        public static readonly string AddRepairError = nameof(AddRepairError);
        public static readonly string AddService = nameof(AddService);
        public static readonly string AddServiceToStart = nameof(AddServiceToStart);
        public static readonly string Address = nameof(Address);
        public static readonly string Address2 = nameof(Address2);
        public static readonly string AddressCopied = nameof(AddressCopied);
        public static readonly string AddToExistingWorkOrder = nameof(AddToExistingWorkOrder);
        public static readonly string AddToFavourites = nameof(AddToFavourites);
        public static readonly string AddToNewEnvelope = nameof(AddToNewEnvelope);
        public static readonly string AddTread = nameof(AddTread);
        /// <summary>
        /// AddWorkOrderToBegin is internal, like AddDocumentToStart above it. The nearby
        /// AddServiceToStart is public.
        /// </summary>
        internal static readonly string AddWorkOrderToBegin = nameof(AddWorkOrderToBegin);
        public static readonly string AdjCasingCannotBeLoaded = nameof(AdjCasingCannotBeLoaded);
        public static readonly string AdjCasingsCanOnlyBeLoadedAtInitialCheckpoint = nameof(AdjCasingsCanOnlyBeLoadedAtInitialCheckpoint);
        public static readonly string AdjCasingsCanOnlyBeLoadedForUserWithAccess = nameof(AdjCasingsCanOnlyBeLoadedForUserWithAccess);
        public static readonly string AdjustmentNotes = nameof(AdjustmentNotes);
        public static readonly string Advanced = nameof(Advanced);
        public static readonly string AdvancedSearch = nameof(AdvancedSearch);
        internal static readonly string Alert = nameof(Alert);
        public static readonly string AllChangesWillBeLost = nameof(AllChangesWillBeLost);
        public static readonly string AllLocations = nameof(AllLocations);
        public static readonly string AlreadyExists = nameof(AlreadyExists);
        public static readonly string AlreadyInUse = nameof(AlreadyInUse);
        public static readonly string AlreadyScanned = nameof(AlreadyScanned);
        public static readonly string AnErrorHasOccurredLoadingCasing = nameof(AnErrorHasOccurredLoadingCasing);
        public static readonly string AnInternetConnectionRequiredToDownloadPdfFile = nameof(AnInternetConnectionRequiredToDownloadPdfFile);
        public static readonly string AnInternetConnectionIsRequiredToProceed = nameof(AnInternetConnectionIsRequiredToProceed);
        public static readonly string AnotherUserReviewInProgress = nameof(AnotherUserReviewInProgress);
        /// <summary>
        /// Written all lower case as "apiversion". An ordinal comparison, the default for string ==
        /// in C#, treats it as different from "ApiVersion" or "APIVersion".
        /// </summary>
        public static readonly string ApiVersion = "apiversion";
        public static readonly string Application = nameof(Application);
        public static readonly string ApplicationNotSelected = nameof(ApplicationNotSelected);
        public static readonly string AppliedPCT = nameof(AppliedPCT);
        internal static readonly string Apply = nameof(Apply);
        public static readonly string AppNotAvaliableInStore = nameof(AppNotAvaliableInStore);
        public static readonly string AppNotSupportedMessage = nameof(AppNotSupportedMessage);
        /// <summary>
        /// The identifier reads ApproveCreditNow, but the value is "ApproveForCreditNow", with an
        /// extra word. Only the stored string matters to anything that compares or looks up this
        /// value.
        /// </summary>
        public static readonly string ApproveCreditNow = "ApproveForCreditNow";
        public static readonly string AppTread = nameof(AppTread);
        public static readonly string AppVersion = nameof(AppVersion);
        public static readonly string AreYouSure = nameof(AreYouSure);
        public static readonly string AreYouSureYouWantToDelete = nameof(AreYouSureYouWantToDelete);
        public static readonly string AreYouSureYouWantToLogOutYourProgressWillBeLost = nameof(AreYouSureYouWantToLogOutYourProgressWillBeLost);
        public static readonly string AreYouSureYouWantToMarkAllCasingsAsScanned = nameof(AreYouSureYouWantToMarkAllCasingsAsScanned);
        public static readonly string AreYouSureYouWantToReceiveAllScannedItems = nameof(AreYouSureYouWantToReceiveAllScannedItems);
        public static readonly string AreYouSureYouWantToReceiveThisPlantToPlantTransfer = nameof(AreYouSureYouWantToReceiveThisPlantToPlantTransfer);
        public static readonly string AreYouSureYouWantToRemoveThisService = nameof(AreYouSureYouWantToRemoveThisService);
        public static readonly string AreYouSureYouWantToUploadThisProductReturn = nameof(AreYouSureYouWantToUploadThisProductReturn);
        /// <summary>
        /// A literal that spells out exactly the identifier. The result matches nameof today, but a
        /// rename refactoring updates nameof values and leaves this literal as it is.
        /// </summary>
        public static readonly string Areyouwanttoclearallentries = "Areyouwanttoclearallentries";
        public static readonly string ARequestForThisSizeBrandAndSeriesHasAlreadyBeenRaised = nameof(ARequestForThisSizeBrandAndSeriesHasAlreadyBeenRaised);
        /// <summary>
        /// Differs from the identifier only in case: the value is "AssignToWorkOrder" with a
        /// capital O, while the field is AssignToWorkorder. Under ordinal comparison those two
        /// spellings are unequal.
        /// </summary>
        public static readonly string AssignToWorkorder = "AssignToWorkOrder";
        public static readonly string AssignedToPlant = nameof(AssignedToPlant);
        public static readonly string AssignedTreadAscending = nameof(AssignedTreadAscending);
        public static readonly string AssignedTreadDescending = nameof(AssignedTreadDescending);
        public static readonly string AssignNewItemCode = nameof(AssignNewItemCode);
        public static readonly string AttemptToSyncWorkOrders = nameof(AttemptToSyncWorkOrders);
        public static readonly string ATireProductWithTheCombinationOfThisSizeBrandAndSeriesAlreadyExists = nameof(ATireProductWithTheCombinationOfThisSizeBrandAndSeriesAlreadyExists);
        public static readonly string AuditError = nameof(AuditError);
        public static readonly string AuditErrors = nameof(AuditErrors);
        public static readonly string AuditInProgress = nameof(AuditInProgress);
        public static readonly string AuditInProgressTitle = nameof(AuditInProgressTitle);
        public static readonly string AuditNotAvailable = nameof(AuditNotAvailable);
        public static readonly string AuditSelection = nameof(AuditSelection);
        public static readonly string AuditSummary = nameof(AuditSummary);
        public static readonly string AuditUnavailable = nameof(AuditUnavailable);
        public static readonly string AuthenticatingPleasewait = nameof(AuthenticatingPleasewait);
        public static readonly string AutoPrint = nameof(AutoPrint);
        /// <summary>
        /// Stored fully lower case as "lblavailablestock", with the lbl prefix. Neither the casing
        /// nor the prefix can be inferred from the identifier AvailableStock.
        /// </summary>
        public static readonly string AvailableStock = "lblavailablestock";
        internal static readonly string AwaitingConnection = nameof(AwaitingConnection);
        public static readonly string Barcode = nameof(Barcode);
        /// <summary>
        /// From here on, Barcode fields mostly follow nameof. The few exceptions are marked where
        /// they occur, because their stored strings differ from their names.
        /// </summary>
        public static readonly string BarcodeAlreadyAddedToAudit = nameof(BarcodeAlreadyAddedToAudit);
        public static readonly string BarcodeAlreadyExists = nameof(BarcodeAlreadyExists);
        /// <summary>
        /// The value adds the lbl prefix: "lblBarcodeAlreadyRegistered".
        /// </summary>
        public static readonly string BarcodeAlreadyRegistered = "lblBarcodeAlreadyRegistered";
        public static readonly string BarcodeAndRFIDNotFoundMessage = nameof(BarcodeAndRFIDNotFoundMessage);
        public static readonly string BarcodeAndRFIDNotFoundTitle = nameof(BarcodeAndRFIDNotFoundTitle);
        public static readonly string BarcodeAndRFIDSearch = nameof(BarcodeAndRFIDSearch);
        public static readonly string BarcodeAscending = nameof(BarcodeAscending);
        public static readonly string BarcodeAssignedToAnotherPlant = nameof(BarcodeAssignedToAnotherPlant);
        public static readonly string BarcodeAssignedToAnotherStore = nameof(BarcodeAssignedToAnotherStore);
        public static readonly string BarcodeChangedComment = nameof(BarcodeChangedComment);
        public static readonly string BarcodeCannotBeAdded = nameof(BarcodeCannotBeAdded);
        public static readonly string BarcodeDescending = nameof(BarcodeDescending);
        /// <summary>
        /// BarCodeExist uses a capital C, so its value "BarCodeExist" differs in case from keys
        /// spelled Barcode. Each field's exact casing is carried into its string.
        /// </summary>
        public static readonly string BarCodeExist = nameof(BarCodeExist);
        public static readonly string BarcodeExistOnCreateEnvelope = nameof(BarcodeExistOnCreateEnvelope);
        /// <summary>
        /// The value is "msgBarcodeExistsinWorkOrder": it has the msg prefix, a lower-case "in",
        /// and "WorkOrder" in place of "AnotherWorkorder". RFIDExistsInAnotherWorkorder further
        /// down follows the same shape.
        /// </summary>
        public static readonly string BarcodeExistsInAnotherWorkorder = "msgBarcodeExistsinWorkOrder";
        /// <summary>
        /// nameof keeps the run-together lower case, giving "Barcodeisrequired".
        /// Barcodeshouldnotlessthan3Char further down is a literal that differs from its own
        /// identifier in the case of one letter.
        /// </summary>
        public static readonly string Barcodeisrequired = nameof(Barcodeisrequired);
        public static readonly string BarcodeLengthMessage = nameof(BarcodeLengthMessage);
        /// <summary>
        /// The identifier mentions a full stop, but the value is just "BarCodeNotFound", with a
        /// capital C and no punctuation. Any full stop can only come from whatever text this string
        /// is later associated with.
        /// </summary>
        public static readonly string BarCodeNotFoundFullStop = "BarCodeNotFound";
        public static readonly string BarcodeNotFoundMessage = nameof(BarcodeNotFoundMessage);
        /// <summary>
        /// The value "BarcodeNotFoundTitle" is unrelated in wording to the identifier. Together
        /// with BarCodeNotFoundFullStop, it gives two separate strings, differing in case and in
        /// the Title suffix, for what the names describe as a punctuation difference.
        /// </summary>
        public static readonly string BarcodeNotFoundWithoutFullStop = "BarcodeNotFoundTitle";
        public static readonly string BarcodeNotValidated = nameof(BarcodeNotValidated);
        public static readonly string BarcodeReset = nameof(BarcodeReset);
        public static readonly string BarcodesHasAlreadyBeenReceivedAtThisPlantContactYourAdministratorForSupport = nameof(BarcodesHasAlreadyBeenReceivedAtThisPlantContactYourAdministratorForSupport);
        /// <summary>
        /// The value ends in "3char" with a lower-case c, while the identifier ends in "3Char".
        /// Ordinal comparisons see these as different strings.
        /// </summary>
        public static readonly string Barcodeshouldnotlessthan3Char = "Barcodeshouldnotlessthan3char";
        public static readonly string BarcodesCouldNotBeReceived = nameof(BarcodesCouldNotBeReceived);
        public static readonly string Bead = nameof(Bead);
        public static readonly string BeginScanning = nameof(BeginScanning);
        public static readonly string BeginningBarcode = nameof(BeginningBarcode);
        public static readonly string Blank = nameof(Blank);
        public static readonly string Brand = nameof(Brand);
        /// <summary>
        /// Unlike its neighbours, this is a single line-feed character rather than a word. For
        /// example, "A" + BreakLine + "B" yields "A\nB": a line feed alone, with no carriage return
        /// before it.
        /// </summary>
        public static readonly string BreakLine = "\n";
        public static readonly string Belvabex = nameof(Belvabex);
        public static readonly string BelvabexCorporation = nameof(BelvabexCorporation);
        public static readonly string BuffCircum = nameof(BuffCircum);
        public static readonly string BuffCircumference = nameof(BuffCircumference);
        public static readonly string BuffCircumferenceNotSetMessage = nameof(BuffCircumferenceNotSetMessage);
        public static readonly string BufferingCircumferenceisrequired = nameof(BufferingCircumferenceisrequired);
        public static readonly string Buffing = nameof(Buffing);
        public static readonly string BuffProgram = nameof(BuffProgram);
        public static readonly string Building = nameof(Building);
        public static readonly string BulkAdd = nameof(BulkAdd);
        /// <summary>
        /// ByContinuingYouAgreeToOur is internal, as is PleaseSeeOur further down.
        /// </summary>
        internal static readonly string ByContinuingYouAgreeToOur = nameof(ByContinuingYouAgreeToOur);
        public static readonly string ByUser = nameof(ByUser);
        public static readonly string CashAccountsOnly = nameof(CashAccountsOnly);

        /// <summary>
        /// CameraAccessDenied is internal, while the CameraBarcode fields below are public.
        /// </summary>
        internal static readonly string CameraAccessDenied = nameof(CameraAccessDenied);

        public static readonly string CameraBarcodeInstructionBottomText = nameof(CameraBarcodeInstructionBottomText);
        public static readonly string CameraBarcodeInstructionTopText = nameof(CameraBarcodeInstructionTopText);
        /// <summary>
        /// The words are rearranged and prefixed: the value is "lblBarcodeCamera", not
        /// "CameraBarcodeScanner".
        /// </summary>
        public static readonly string CameraBarcodeScanner = "lblBarcodeCamera";

        public static readonly string Cancel = nameof(Cancel);

        public static readonly string CancelCopy = nameof(CancelCopy);

        public static readonly string CancelProcessingOf = nameof(CancelProcessingOf);
        public static readonly string CannotExceedOriginalTreadDepth = nameof(CannotExceedOriginalTreadDepth);
        public static readonly string CannotExportSVCItemsAtThisTime = nameof(CannotExportSVCItemsAtThisTime);
        public static readonly string CannotLoadApprovedClaim = nameof(CannotLoadApprovedClaim);
        internal static readonly string CannotPrintLabel = nameof(CannotPrintLabel);
        public static readonly string CannotProceed = nameof(CannotProceed);
        public static readonly string CannotSave = nameof(CannotSave);
        public static readonly string CannotStartAnotherPendingReview = nameof(CannotStartAnotherPendingReview);
        /// <summary>
        /// nameof preserves the lower-case start, giving "capIncorrect". Leading case is kept by
        /// the operator, not normalized.
        /// </summary>
        public static readonly string capIncorrect = nameof(capIncorrect);
        public static readonly string CapNumber = nameof(CapNumber);
        public static readonly string Caps = nameof(Caps);
        internal static readonly string Cash = nameof(Cash);
        /// <summary>
        /// A literal equal to the identifier. Like the other such literals, it would not follow a
        /// rename of the field.
        /// </summary>
        public static readonly string CasingIsRPO = "CasingIsRPO";
        public static readonly string CasingNotPartOfFleet = nameof(CasingNotPartOfFleet);
        public static readonly string CasingValue = nameof(CasingValue);
        public static readonly string CasingValueCannotExceed999 = nameof(CasingValueCannotExceed999);
        public static readonly string CasingValueExceeds99 = nameof(CasingValueExceeds99);
        public static readonly string CasingPassedSuccessfully = nameof(CasingPassedSuccessfully);
        public static readonly string CasingPreviouslyReceived = nameof(CasingPreviouslyReceived);
        public static readonly string CasingValueMustBeGreaterThanZero = nameof(CasingValueMustBeGreaterThanZero);
        public static readonly string CasingValueNumberExceeded = nameof(CasingValueNumberExceeded);
        public static readonly string CasingValueRequired = nameof(CasingValueRequired);
        public static readonly string CasingAge = nameof(CasingAge);
        /// <summary>
        /// nameof copies the all-caps identifier, giving "CASINGAGEEXCEEDS". An ordinal comparison
        /// with "CasingAgeExceeds" would return false.
        /// </summary>
        public static readonly string CASINGAGEEXCEEDS = nameof(CASINGAGEEXCEEDS);
        public static readonly string CasingAlreadyClaimDeniedMessage = nameof(CasingAlreadyClaimDeniedMessage);
        public static readonly string CasingAlreadyClaimDeniedTitle = nameof(CasingAlreadyClaimDeniedTitle);
        public static readonly string CasingAscending = nameof(CasingAscending);
        public static readonly string CasingAudit = nameof(CasingAudit);
        public static readonly string CasingBarcode = nameof(CasingBarcode);
        public static readonly string CasingCannotBeLoaded = nameof(CasingCannotBeLoaded);
        public static readonly string CasingCannotbeRetreadedExcessiveNoofRepairs = nameof(CasingCannotbeRetreadedExcessiveNoofRepairs);
        public static readonly string CasingDescending = nameof(CasingDescending);
        public static readonly string CasingDetails = nameof(CasingDetails);
        public static readonly string CasingExistsOnOpenPendingReview = nameof(CasingExistsOnOpenPendingReview);
        public static readonly string CasingError = nameof(CasingError);
        public static readonly string CasingHasBeenPlantTransferred = nameof(CasingHasBeenPlantTransferred);
        public static readonly string CasingIsForDealer = nameof(CasingIsForDealer);
        internal static readonly string CasingInTransferToAnotherDestination = nameof(CasingInTransferToAnotherDestination);
        public static readonly string CasingIsNotFromTheDestinationProductionFacility = nameof(CasingIsNotFromTheDestinationProductionFacility);
        /// <summary>
        /// A C# identifier cannot contain a space, so nameof cannot produce "Casing Size". The
        /// literal is what introduces the space.
        /// </summary>
        public static readonly string CasingSize = "Casing Size";
        public static readonly string CasingsDetectedAtPlant = nameof(CasingsDetectedAtPlant);
        public static readonly string CasingsNotScanned = nameof(CasingsNotScanned);
        public static readonly string CasingsPastInTransit = nameof(CasingsPastInTransit);
        public static readonly string CasingStatus = nameof(CasingStatus);
        public static readonly string CasingSummary = nameof(CasingSummary);
        /// <summary>
        /// The value "Select Casing" reverses the word order of the identifier CasingTitleSelect
        /// and adds a space. SelectCasing further down holds "lblSelectCasing", a different string.
        /// </summary>
        public static readonly string CasingTitleSelect = "Select Casing";
        public static readonly string CasingTransferDetails = nameof(CasingTransferDetails);
        public static readonly string CasingTransferredMessage = nameof(CasingTransferredMessage);
        public static readonly string CasingTransferredToAccountingInterfaceMessage = nameof(CasingTransferredToAccountingInterfaceMessage);
        public static readonly string CasingTransferredToAccountingInterfaceTitle = nameof(CasingTransferredToAccountingInterfaceTitle);
        public static readonly string CasingWasPreviouslyDelivered = nameof(CasingWasPreviouslyDelivered);
        public static readonly string CasingWillBeSetToCollectedStatus = nameof(CasingWillBeSetToCollectedStatus);
        public static readonly string CasingWillNotBeCopied = nameof(CasingWillNotBeCopied);
        public static readonly string CCRCanOnlyBeLoadedAtInitialAndShearography = nameof(CCRCanOnlyBeLoadedAtInitialAndShearography);
        public static readonly string CCRCasingCannotBeLoaded = nameof(CCRCasingCannotBeLoaded);
        public static readonly string Cementing = nameof(Cementing);
        public static readonly string CementingApplied = nameof(CementingApplied);
        public static readonly string ChamberDataOutOfDate = nameof(ChamberDataOutOfDate);
        public static readonly string ChamberFull = nameof(ChamberFull);
        public static readonly string ChamberFullMessage = nameof(ChamberFullMessage);
        public static readonly string ChamberNotFull = nameof(ChamberNotFull);
        public static readonly string ChamberNotFullMessage = nameof(ChamberNotFullMessage);
        public static readonly string ChamberLoadingIssue = nameof(ChamberLoadingIssue);
        public static readonly string ChamberLoadingIssueMessage = nameof(ChamberLoadingIssueMessage);
        public static readonly string ChamberPositionNotConfigured = nameof(ChamberPositionNotConfigured);
        public static readonly string ChamberPositionNotConfiguredMessage = nameof(ChamberPositionNotConfiguredMessage);
        public static readonly string ChamberRefreshingInformation = nameof(ChamberRefreshingInformation);
        public static readonly string Change = nameof(Change);
        public static readonly string ChangeApplication = nameof(ChangeApplication);
        /// <summary>
        /// ChangeCompound holds "lblChangeCompound", the same string lblChangeCompound holds via
        /// nameof further down. Both fields therefore compare equal, and either can be passed
        /// wherever that string is expected.
        /// </summary>
        public static readonly string ChangeCompound = "lblChangeCompound";
        /// <summary>
        /// The value "lblChangeNewBarcode" adds the lbl prefix, while NewBarcode and lblNewBarcode
        /// elsewhere hold "NewBarcode" and "lblNewBarcode".
        /// </summary>
        public static readonly string ChangeNewBarcode = "lblChangeNewBarcode";
        public static readonly string ChangeStatus = nameof(ChangeStatus);
        public static readonly string ChangeToRET = nameof(ChangeToRET);
        public static readonly string ChangeToServiceSVCItem = nameof(ChangeToServiceSVCItem);
        public static readonly string CheckingAuditAvailability = nameof(CheckingAuditAvailability);
        /// <summary>
        /// The value carries the msg prefix: "msgCheckingForDuplicates".
        /// </summary>
        public static readonly string CheckingForDuplicates = "msgCheckingForDuplicates";
        /// <summary>
        /// CheckingLoginState is internal.
        /// </summary>
        internal static readonly string CheckingLoginState = nameof(CheckingLoginState);
        public static readonly string CheckInternetConnection = nameof(CheckInternetConnection);
        public static readonly string Checkpoint = nameof(Checkpoint);
        public static readonly string ChooseAnAction = nameof(ChooseAnAction);
        public static readonly string ChooseAuditType = nameof(ChooseAuditType);
        public static readonly string ChooseSortMethod = nameof(ChooseSortMethod);
        public static readonly string Circumference = nameof(Circumference);
        public static readonly string City = nameof(City);
        public static readonly string ClaimCustomerType = nameof(ClaimCustomerType);
        public static readonly string Clear = nameof(Clear);
        public static readonly string ClearAll = nameof(ClearAll);
        public static readonly string ClearAllMessage = nameof(ClearAllMessage);
        public static readonly string Clearinguserinfo = nameof(Clearinguserinfo);
        public static readonly string ClickOnEachCasingToAssignANewBarcode = nameof(ClickOnEachCasingToAssignANewBarcode);
        public static readonly string Collected = nameof(Collected);
        internal static readonly string CollectionOrderNumber = nameof(CollectionOrderNumber);
        public static readonly string CollectionRequest = nameof(CollectionRequest);
        public static readonly string Close = nameof(Close);
        public static readonly string Code = nameof(Code);
        public static readonly string Collection = nameof(Collection);
        public static readonly string Collector = nameof(Collector);
        public static readonly string Comment = nameof(Comment);
        public static readonly string Comments = nameof(Comments);
        /// <summary>
        /// CompanyAccounts is internal, while the surrounding Complete fields are public.
        /// </summary>
        internal static readonly string CompanyAccounts = nameof(CompanyAccounts);
        public static readonly string CompleteAuditConfirmation = nameof(CompleteAuditConfirmation);
        public static readonly string Completed = nameof(Completed);
        public static readonly string CompleteMasterDataSyncToUpdateData = nameof(CompleteMasterDataSyncToUpdateData);
        public static readonly string CompleteReview = nameof(CompleteReview);
        public static readonly string CompleteStockToFleetTransfer = nameof(CompleteStockToFleetTransfer);
        public static readonly string CompletionOfDraftClaimRequired = nameof(CompletionOfDraftClaimRequired);
        public static readonly string Compound = nameof(Compound);
        public static readonly string CompoundLOT = nameof(CompoundLOT);
        public static readonly string CompoundLOTNumber = nameof(CompoundLOTNumber);
        public static readonly string Conditions = nameof(Conditions);
        public static readonly string Confirm = nameof(Confirm);
        public static readonly string ConfirmCompleteReview = nameof(ConfirmCompleteReview);
        public static readonly string ConfirmCopy = nameof(ConfirmCopy);
        /// <summary>
        /// Stored as "workorder delete prompt": lower case with spaces. Only a literal can produce
        /// that, since identifiers allow neither spaces nor the change of case nameof would need.
        /// The field is internal.
        /// </summary>
        internal static readonly string ConfirmDeleteWorkOrder = "workorder delete prompt";
        public static readonly string ConfirmDeletion = nameof(ConfirmDeletion);
        public static readonly string ConfirmPassword = nameof(ConfirmPassword);
        /// <summary>
        /// The identifier says Password, but the value abbreviates it to "ConfirmPwdMismatch".
        /// ConfirmPassword above holds "ConfirmPassword".
        /// </summary>
        public static readonly string ConfirmPasswordMismatch = "ConfirmPwdMismatch";
        public static readonly string ConfirmRemoveAllTires = nameof(ConfirmRemoveAllTires);
        public static readonly string ConfirmWillEndCopyFunction = nameof(ConfirmWillEndCopyFunction);
        public static readonly string ConfirmQuantity = nameof(ConfirmQuantity);
        public static readonly string ConnectionRestored = nameof(ConnectionRestored);
        public static readonly string ContactAdminToAddServices = nameof(ContactAdminToAddServices);
        public static readonly string ContactAdminToAddStore = nameof(ContactAdminToAddStore);
        public static readonly string ContactAdminToConfigurePrinters = nameof(ContactAdminToConfigurePrinters);
        public static readonly string ContactAdminToUntransfer = nameof(ContactAdminToUntransfer);
        /// <summary>
        /// Sits among the Contact fields though its name starts with Reprint. Declaration position
        /// has no effect on its value, because nameof is resolved at compile time and reads no
        /// other field.
        /// </summary>
        public static readonly string ReprintOrContactAdminToUntransfer = nameof(ReprintOrContactAdminToUntransfer);
        public static readonly string ContactSupportForAssistance = nameof(ContactSupportForAssistance);
        /// <summary>
        /// The field Continue holds "KeepEditing", a different word entirely. ContinueSync and
        /// ContinueWorkOnCasing just below hold their own names.
        /// </summary>
        public static readonly string Continue = "KeepEditing";
        public static readonly string ContinueSync = nameof(ContinueSync);
        public static readonly string ContinueWorkOnCasing = nameof(ContinueWorkOnCasing);
        public static readonly string CopiedCasingsBackMessage = nameof(CopiedCasingsBackMessage);
        public static readonly string Copy = nameof(Copy);
        public static readonly string CopyByScan = nameof(CopyByScan);
        public static readonly string CopyOptions = nameof(CopyOptions);
        /// <summary>
        /// The value adds the msg prefix: "msgCopying". CopyByScan, CopyOptions and CopyMethod
        /// around it hold their plain names.
        /// </summary>
        public static readonly string Copying = "msgCopying";
        public static readonly string CopyMethod = nameof(CopyMethod);
        public static readonly string CopyrightYears = nameof(CopyrightYears);

        /// <summary>
        /// Count is internal. CountQty and CountWeight below are public.
        /// </summary>
        internal static readonly string Count = nameof(Count);

        public static readonly string CountQty = nameof(CountQty);
        public static readonly string CountWeight = nameof(CountWeight);
        public static readonly string CouldNotLoadReviewDueToTireSizeMissingForShop = nameof(CouldNotLoadReviewDueToTireSizeMissingForShop);
        public static readonly string CreatedBy = nameof(CreatedBy);
        public static readonly string CreateDeliveryNote = nameof(CreateDeliveryNote);
        public static readonly string CreateNewWorkOrder = nameof(CreateNewWorkOrder);
        public static readonly string CreatingAudit = nameof(CreatingAudit);
        public static readonly string CreatingEnvelope = nameof(CreatingEnvelope);
        public static readonly string CreditApproval = nameof(CreditApproval);
        public static readonly string CSV = nameof(CSV);
        public static readonly string Cur = nameof(Cur);
        public static readonly string Curing = nameof(Curing);
        public static readonly string CurrentItemWillNotBeSaved = nameof(CurrentItemWillNotBeSaved);
        public static readonly string CurrentBarcode = nameof(CurrentBarcode);
        public static readonly string CurrentVersion = nameof(CurrentVersion);
        /// <summary>
        /// CushionGum is internal.
        /// </summary>
        internal static readonly string CushionGum = nameof(CushionGum); 
        public static readonly string Customer = nameof(Customer);
        public static readonly string CustomerCasingAudit = nameof(CustomerCasingAudit);
        public static readonly string CustomerCasingSummary = nameof(CustomerCasingSummary);
        public static readonly string CustomerFinishedGoodsAudit = nameof(CustomerFinishedGoodsAudit);
        public static readonly string CustomerFinishedGoodsSummary = nameof(CustomerFinishedGoodsSummary);
        public static readonly string CustomerNameAlreadyExists = nameof(CustomerNameAlreadyExists);
        public static readonly string CustomerProfiles = nameof(CustomerProfiles);
        /// <summary>
        /// A # cannot appear in an identifier, so "CustomerRef#" is written as a literal.
        /// CustomerRefNumber on the next line holds the identical string, so comparing the two
        /// fields with == gives true.
        /// </summary>
        public static readonly string CustomerRef = "CustomerRef#";
        public static readonly string CustomerRefNumber = "CustomerRef#";
        public static readonly string CustomerReferenceNumberIsRequired = nameof(CustomerReferenceNumberIsRequired);

        /// <summary>
        /// Damage is internal. DamageArea and the two "required" fields after it are public.
        /// </summary>
        internal static readonly string Damage = nameof(Damage);
        public static readonly string DamageArea = nameof(DamageArea);
        public static readonly string DamageLocationrequired = nameof(DamageLocationrequired);
        public static readonly string DamageTyperequired = nameof(DamageTyperequired);
        /// <summary>
        /// Holds "lblDataCenterRegion", the same string lblDataCenterRegion produces via nameof
        /// further down. The two fields compare equal.
        /// </summary>
        public static readonly string DataCenterRegion = "lblDataCenterRegion";
        public static readonly string DataOutOfDate = nameof(DataOutOfDate);
        public static readonly string DataSyncError = nameof(DataSyncError);
        public static readonly string Date = nameof(Date);
        public static readonly string DateCollected = nameof(DateCollected);
        public static readonly string DateCreated = nameof(DateCreated);
        public static readonly string DateStarted = nameof(DateStarted);
        public static readonly string Dealer = nameof(Dealer);
        public static readonly string DealerDOT = nameof(DealerDOT);
        public static readonly string DealerDOTIsRequired = nameof(DealerDOTIsRequired);
        /// <summary>
        /// DealerOnly is internal.
        /// </summary>
        internal static readonly string DealerOnly = nameof(DealerOnly);
        public static readonly string Decline = nameof(Decline);
        public static readonly string Default = nameof(Default);
        public static readonly string DefaultSite = nameof(DefaultSite);
        public static readonly string DefaultPlant = nameof(DefaultPlant);
        public static readonly string DefaultStore = nameof(DefaultStore);
        public static readonly string DefaultWheelType = nameof(DefaultWheelType);
        public static readonly string DeleteBarcode = nameof(DeleteBarcode);
        public static readonly string DeleteBarcodeFrom = nameof(DeleteBarcodeFrom);
        public static readonly string DeleteBarcodeFromStockToFleet = nameof(DeleteBarcodeFromStockToFleet);
        public static readonly string DeleteCasing = nameof(DeleteCasing);
        public static readonly string DeleteCasingAndClearSignatures = nameof(DeleteCasingAndClearSignatures);
        public static readonly string DeleteDeliveryNote = nameof(DeleteDeliveryNote);
        public static readonly string DeleteEntryPrompt = nameof(DeleteEntryPrompt);
        public static readonly string DeletePendingReview = nameof(DeletePendingReview);
        public static readonly string DeletePendingReviewConfirmation = nameof(DeletePendingReviewConfirmation);
        /// <summary>
        /// DeletePhoto and DeleteWorkOrder are internal, while the other Delete fields around them
        /// are public.
        /// </summary>
        internal static readonly string DeletePhoto = nameof(DeletePhoto);
        public static readonly string DeleteStockToFleet = nameof(DeleteStockToFleet);
        internal static readonly string DeleteWorkOrder = nameof(DeleteWorkOrder);
        public static readonly string DeliveredFrom = nameof(DeliveredFrom);
        public static readonly string DeliveredItem = nameof(DeliveredItem);
        public static readonly string DeliveryByTapEnabled = nameof(DeliveryByTapEnabled);
        public static readonly string DeliveryByTapDisabled = nameof(DeliveryByTapDisabled);

        public static readonly string DeliveryDate = nameof(DeliveryDate);
        /// <summary>
        /// The value adds the lbl prefix: "lblDeliveryLocation". SelectDeliveryLocation elsewhere
        /// holds its own name without a prefix.
        /// </summary>
        public static readonly string DeliveryLocation = "lblDeliveryLocation";
        public static readonly string DeliveryNote = nameof(DeliveryNote);
        public static readonly string DeliveryNotes = nameof(DeliveryNotes);
        public static readonly string DeliveryNoteReport = nameof(DeliveryNoteReport);
        public static readonly string Depot = nameof(Depot);
        /// <summary>
        /// Destination is internal.
        /// </summary>
        internal static readonly string Destination = nameof(Destination);
        public static readonly string Details = nameof(Details);
        public static readonly string DeviceOnly = nameof(DeviceOnly);
        public static readonly string Disable = nameof(Disable);
        public static readonly string DiscardChanges = nameof(DiscardChanges);
        public static readonly string DisassociateRFIDTagMessage = nameof(DisassociateRFIDTagMessage);
        public static readonly string Disposition = nameof(Disposition);
        public static readonly string DispositionRequired = nameof(DispositionRequired);
        public static readonly string Document = nameof(Document);
        public static readonly string DocDate = nameof(DocDate);
        public static readonly string DocumentExistsForThisType = nameof(DocumentExistsForThisType);
        /// <summary>
        /// lblDocumentNumber keeps its prefix through nameof, giving "lblDocumentNumber". It sits
        /// among the Document fields rather than with the other lbl fields, with no effect on its
        /// value.
        /// </summary>
        public static readonly string lblDocumentNumber = nameof(lblDocumentNumber);
        public static readonly string DocumentSummary = nameof(DocumentSummary);
        /// <summary>
        /// DocumentType is internal.
        /// </summary>
        internal static readonly string DocumentType = nameof(DocumentType); 
        public static readonly string Done = nameof(Done);
        /// <summary>
        /// The identifier is DOTAge, but the value is "DotAge". Nearby DotAgeIncorrect,
        /// DOTAgeRequired and DOTAgeSearchIncorrect each keep their own casing through nameof, so
        /// the DOT/Dot spelling varies from field to field.
        /// </summary>
        public static readonly string DOTAge = "DotAge";
        public static readonly string DotAgeIncorrect = nameof(DotAgeIncorrect);
        public static readonly string DOTAgeRequired = nameof(DOTAgeRequired);
        public static readonly string DOTAgeSearchIncorrect = nameof(DOTAgeSearchIncorrect);
        /// <summary>
        /// nameof keeps the lower-case w, giving "Dotweek". DoTWeekIncorrect just below keeps its
        /// own mixed case, "DoTWeekIncorrect".
        /// </summary>
        public static readonly string Dotweek = nameof(Dotweek);
        public static readonly string DoTWeekIncorrect = nameof(DoTWeekIncorrect);
        public static readonly string DotYear = nameof(DotYear);
        public static readonly string DotYearIncorrect = nameof(DotYearIncorrect);
        public static readonly string DownloadCollectionRequests = nameof(DownloadCollectionRequests);
        public static readonly string Downloading = nameof(Downloading);
        public static readonly string DownloadMasterData = nameof(DownloadMasterData);
        public static readonly string Downloadingmasterdata = nameof(Downloadingmasterdata);
        public static readonly string DoYouWantToAddAndProceed = nameof(DoYouWantToAddAndProceed);
        public static readonly string DoYouWantToPrintALabel = nameof(DoYouWantToPrintALabel);
        public static readonly string DoYouWantToProceedWithUseAsIs = nameof(DoYouWantToProceedWithUseAsIs);
        public static readonly string DoYouWantToRequestANewTireProduct = nameof(DoYouWantToRequestANewTireProduct);
        public static readonly string Driver = nameof(Driver);
        public static readonly string DraftClaim = nameof(DraftClaim);
        public static readonly string DuplicateBarcode = nameof(DuplicateBarcode);
        public static readonly string DuplicateBarcodeFound = nameof(DuplicateBarcodeFound);
        public static readonly string DuplicateBarcodeNotReconciled = nameof(DuplicateBarcodeNotReconciled);
        /// <summary>
        /// These three literals capitalize Length ("InvalidSizeNameLength" and the like), while the
        /// identifiers end in a lower-case "length". They sit among the Duplicate fields, and their
        /// position has no effect on their values.
        /// </summary>
        public static readonly string InvalidSizeNamelength = "InvalidSizeNameLength";
        public static readonly string InvalidPatternNamelength = "InvalidPatternNameLength";
        public static readonly string InvalidBrandNamelength = "InvalidBrandNameLength";
        /// <summary>
        /// NewTireProductRequestAlreadyExistsInTheSystem and the next two fields are also placed
        /// among the Duplicate fields. Each still holds exactly its own identifier text.
        /// </summary>
        public static readonly string NewTireProductRequestAlreadyExistsInTheSystem = nameof(NewTireProductRequestAlreadyExistsInTheSystem);
        public static readonly string DuplicateNewTireProductRequest = nameof(DuplicateNewTireProductRequest);
        public static readonly string NewTireProductRequestSaveSuccess = nameof(NewTireProductRequestSaveSuccess);
        public static readonly string DuplicateEnvelope = nameof(DuplicateEnvelope);
        public static readonly string DuplicateEnvelopeMessage = nameof(DuplicateEnvelopeMessage);
        public static readonly string DuplicateBarcodeCheck = nameof(DuplicateBarcodeCheck);
        public static readonly string DuplicateBarcodeError = nameof(DuplicateBarcodeError);
        public static readonly string DuplicateRequest = nameof(DuplicateRequest);
        public static readonly string EditAdvancedSearch = nameof(EditAdvancedSearch);
        public static readonly string EditDeliveryNote = nameof(EditDeliveryNote);
        public static readonly string EditDraftClaim = nameof(EditDraftClaim);
        public static readonly string EditOptions = nameof(EditOptions);
        public static readonly string EditTread = nameof(EditTread);
        public static readonly string EditQuantity = nameof(EditQuantity);
        public static readonly string EmailDocument = nameof(EmailDocument);
        public static readonly string EmailNote = nameof(EmailNote);
        /// <summary>
        /// A literal identical to the identifier. A rename would change the field name but not this
        /// string.
        /// </summary>
        public static readonly string EmailNotSentDueToDuplicateBarcodes = "EmailNotSentDueToDuplicateBarcodes";
        public static readonly string EmailReport = nameof(EmailReport);
        public static readonly string EmailSubject = nameof(EmailSubject);
        public static readonly string EmailTireInquiry = nameof(EmailTireInquiry);
        /// <summary>
        /// The value "lblEmailWOHeader" abbreviates WorkOrder and adds lbl and Header, so it cannot
        /// be reconstructed from the name EmailWorkorder.
        /// </summary>
        public static readonly string EmailWorkorder = "lblEmailWOHeader";

        public static readonly string Enable = nameof(Enable);
        public static readonly string EnableDeliveryByClick = nameof(EnableDeliveryByClick);

        /// <summary>
        /// Each EnableV2… field holds its own identifier text, such as "EnableV2Delivery". Nothing
        /// in this class links these strings to one another or to any setting.
        /// </summary>
        public static readonly string EnableV2Delivery = nameof(EnableV2Delivery);
        public static readonly string EnableV2LoadTruck = nameof(EnableV2LoadTruck);
        public static readonly string EnableV2Receiving = nameof(EnableV2Receiving);

        public static readonly string EnableV2WorkOrderUpload = nameof(EnableV2WorkOrderUpload);
        public static readonly string EnableV2InventoryAudit = nameof(EnableV2InventoryAudit);
        public static readonly string EndOfLifed = nameof(EndOfLifed);
        public static readonly string EndOfLifeReason = nameof(EndOfLifeReason);
        public static readonly string EnsureAccuracyOfLocalData = nameof(EnsureAccuracyOfLocalData);
        public static readonly string EnterAtLeastOneField = nameof(EnterAtLeastOneField);
        public static readonly string EnterBarcodeBelow = nameof(EnterBarcodeBelow);
        public static readonly string EnteringTheSignatureScreenWillClearTheSignature = nameof(EnteringTheSignatureScreenWillClearTheSignature);
        public static readonly string EnterReplacementBarcode = nameof(EnterReplacementBarcode);
        /// <summary>
        /// EnterPassword and EnterUsername are internal, while EnterPin between them is public.
        /// </summary>
        internal static readonly string EnterPassword = nameof(EnterPassword); 
        public static readonly string EnterPin = nameof(EnterPin);
        internal static readonly string EnterUsername = nameof(EnterUsername); 
        public static readonly string EntireAccount = nameof(EntireAccount);
        public static readonly string EnvelopeBarcode = nameof(EnvelopeBarcode);
        public static readonly string EnvelopeBarcodeIsRequired = nameof(EnvelopeBarcodeIsRequired);
        public static readonly string EnvelopeBrandIsRequired = nameof(EnvelopeBrandIsRequired);
        public static readonly string EnvelopeLoadedInDifferentChamber = nameof(EnvelopeLoadedInDifferentChamber);
        public static readonly string EnvelopeNotFound = nameof(EnvelopeNotFound);
        public static readonly string EnvelopeNotFoundAdd = nameof(EnvelopeNotFoundAdd);
        public static readonly string EnvelopeNotFoundMessage = nameof(EnvelopeNotFoundMessage);
        public static readonly string Envelopes = nameof(Envelopes);
        public static readonly string EnvelopeScannedEndOfLifeWarningMessage = nameof(EnvelopeScannedEndOfLifeWarningMessage);
        public static readonly string EnvelopeScannedEndOfLifeWarningTitle = nameof(EnvelopeScannedEndOfLifeWarningTitle);
        public static readonly string EnvelopeSizeIsRequired = nameof(EnvelopeSizeIsRequired);
        public static readonly string Enveloping = nameof(Enveloping);
        /// <summary>
        /// The err-prefixed fields keep the prefix through nameof, so errAccountRequired holds
        /// "errAccountRequired". Most of them are public; the internal ones are marked
        /// individually.
        /// </summary>
        public static readonly string errAccountRequired = nameof(errAccountRequired);
        public static readonly string errBarcodeExist = nameof(errBarcodeExist);
        public static readonly string errBarcodeLength = nameof(errBarcodeLength);
        public static readonly string errCasingDeleted = "errCasingDeleted ";
        public static readonly string errCollectorNameRequired = nameof(errCollectorNameRequired);
        public static readonly string errCustomerNameRequired = nameof(errCustomerNameRequired);
        public static readonly string errDamageDeleted = nameof(errDamageDeleted);
        public static readonly string errDealerLocationRequired = nameof(errDealerLocationRequired);
        public static readonly string errDriverNameRequired = nameof(errDriverNameRequired);
        public static readonly string errEmailInvalid = nameof(errEmailInvalid);
        public static readonly string errEnvelopeDeleted = nameof(errEnvelopeDeleted);
        public static readonly string errFleetLocationRequired = nameof(errFleetLocationRequired);
        public static readonly string errFleetNameRequired = nameof(errFleetNameRequired);
        /// <summary>
        /// errInvalidBarcode is internal. InvalidBarcode and InvalidBarcodeMessage further down are
        /// public and hold different strings.
        /// </summary>
        internal static readonly string errInvalidBarcode = nameof(errInvalidBarcode);
        public static readonly string errInvalidCustomerRefNo = nameof(errInvalidCustomerRefNo);
        public static readonly string errInvalidDeliveryDate = nameof(errInvalidDeliveryDate);
        public static readonly string errInvalidDeliveryOrderDate = nameof(errInvalidDeliveryOrderDate);
        public static readonly string errInvalidOrderDate = nameof(errInvalidOrderDate);
        public static readonly string errInvalidSpecialInstruction = "errInvalidSpecialInstrcution";
        public static readonly string errItemCodeIsInactive = nameof(errItemCodeIsInactive);
        /// <summary>
        /// errItemcodeRequired is internal and holds "errItemcodeRequired". ItemcodeRequired
        /// further down is public and holds "ItemcodeRequired", without the prefix.
        /// </summary>
        internal static readonly string errItemcodeRequired = nameof(errItemcodeRequired);
        public static readonly string errJobCardDeleted = nameof(errJobCardDeleted);
        /// <summary>
        /// errLastDealerDOTRequired and errMinRTDInvalid are internal.
        /// </summary>
        internal static readonly string errLastDealerDOTRequired = nameof(errLastDealerDOTRequired);
        internal static readonly string errMinRTDInvalid = nameof(errMinRTDInvalid);
        /// <summary>
        /// Error holds "Error". lblError further down holds "lblError", a different string.
        /// </summary>
        public static readonly string Error = nameof(Error);
        public static readonly string ErrorSendingEmail = nameof(ErrorSendingEmail);
        public static readonly string ErrorWhenScanning = nameof(ErrorWhenScanning);
        public static readonly string errPCTDeleted = nameof(errPCTDeleted);
        public static readonly string errReceiverNameRequired = nameof(errReceiverNameRequired);
        /// <summary>
        /// errRejectCauseRequired is internal, while RejectCauserequired further down is public and
        /// spelled with a lower-case r.
        /// </summary>
        internal static readonly string errRejectCauseRequired = nameof(errRejectCauseRequired);
        public static readonly string errRepairDeleted = nameof(errRepairDeleted);
        public static readonly string errRFID24Char = nameof(errRFID24Char);
        public static readonly string errRFIDExist = nameof(errRFIDExist);
        public static readonly string errSiteRequired = nameof(errSiteRequired);
        public static readonly string errStoreRequired = nameof(errStoreRequired);
        /// <summary>
        /// The three errTire…Required fields are internal. The public TireBrandRequired,
        /// TirePatternRequired and TireSizeRequired further down hold names without the err prefix.
        /// </summary>
        internal static readonly string errTireBrandRequired = nameof(errTireBrandRequired);
        internal static readonly string errTirePatternRequired = nameof(errTirePatternRequired);
        internal static readonly string errTireSizeRequired = nameof(errTireSizeRequired);
        public static readonly string errTransferFromSiteRequired = nameof(errTransferFromSiteRequired);
        public static readonly string errTransferToSiteRequired = nameof(errTransferToSiteRequired);
        public static readonly string errWorkOrderDeleted = nameof(errWorkOrderDeleted);
        public static readonly string errWorkStationDeleted = nameof(errWorkStationDeleted);
        public static readonly string ExceedsFleetSpecs = nameof(ExceedsFleetSpecs);
        /// <summary>
        /// The three excessive… fields are all lower case because their identifiers are.
        /// </summary>
        public static readonly string excessivecasingage = nameof(excessivecasingage);
        public static readonly string excessivenumberofrepairs = nameof(excessivenumberofrepairs);
        public static readonly string excessivenumberofretreads = nameof(excessivenumberofretreads);
        /// <summary>
        /// ExistsOnWorkorder is internal, as is Expected below.
        /// </summary>
        internal static readonly string ExistsOnWorkorder = nameof(ExistsOnWorkorder);
        public static readonly string Exit = nameof(Exit);
        public static readonly string ExitPendingNRTReview = nameof(ExitPendingNRTReview);
        internal static readonly string Expected = nameof(Expected);
        public static readonly string Extrusion = nameof(Extrusion);
        /// <summary>
        /// The value "Extrusion Hot" contains a space, which needs a literal. Extrusion just above
        /// holds plain "Extrusion".
        /// </summary>
        public static readonly string ExtrusionHot = "Extrusion Hot";

        public static readonly string ErrorDuringApplicationUpdate = nameof(ErrorDuringApplicationUpdate);

        public static readonly string FacilityChange = nameof(FacilityChange);
        public static readonly string Failed = nameof(Failed);
        public static readonly string FailedToDelete = nameof(FailedToDelete);
        public static readonly string FailedToDeleteStockToFleet = nameof(FailedToDeleteStockToFleet);
        /// <summary>
        /// FailedToMarkCasingAsCollected and FailedToSaveWorkOrderCollectionDate are internal.
        /// </summary>
        internal static readonly string FailedToMarkCasingAsCollected = nameof(FailedToMarkCasingAsCollected);
        internal static readonly string FailedToSaveWorkOrderCollectionDate = nameof(FailedToSaveWorkOrderCollectionDate);
        public static readonly string FailureInformation = nameof(FailureInformation);
        public static readonly string FailureInformationIsRequired = nameof(FailureInformationIsRequired);
        public static readonly string Favourites = nameof(Favourites);
        /// <summary>
        /// FeatureToggleRules is internal. Its value is just "FeatureToggleRules"; no rule is
        /// defined in this class.
        /// </summary>
        internal static readonly string FeatureToggleRules = nameof(FeatureToggleRules);
        public static readonly string FileDate = nameof(FileDate);
        public static readonly string FileNo = nameof(FileNo);
        public static readonly string FilesNotSelected = nameof(FilesNotSelected);
        public static readonly string Filling = nameof(Filling);
        public static readonly string FillinRequiredFields = nameof(FillinRequiredFields);
        public static readonly string Filter = nameof(Filter);
        /// <summary>
        /// FilterAndSort and FilterBy are internal, while Filter and Filtering are public.
        /// </summary>
        internal static readonly string FilterAndSort = nameof(FilterAndSort);
        internal static readonly string FilterBy = nameof(FilterBy);
        public static readonly string Filtering = nameof(Filtering);
        /// <summary>
        /// "Final Inspection" contains a space, so it must be a literal. InitialInspection further
        /// down is built the same way.
        /// </summary>
        public static readonly string FinalInspection = "Final Inspection";
        public static readonly string Finalize = nameof(Finalize);
        public static readonly string FinalizeAudit = nameof(FinalizeAudit);
        public static readonly string FinishedGoodsAudit = nameof(FinishedGoodsAudit);
        public static readonly string FinishedGoodsItemDoesNotExist = nameof(FinishedGoodsItemDoesNotExist);
        public static readonly string FinishedGoodsNotScanned = nameof(FinishedGoodsNotScanned);
        public static readonly string FinishedGoodsSummary = nameof(FinishedGoodsSummary);
        public static readonly string FinishedGoodsTransferDetails = nameof(FinishedGoodsTransferDetails);
        public static readonly string FirstBarcode = nameof(FirstBarcode);
        public static readonly string FirstBarcodeIsRequired = nameof(FirstBarcodeIsRequired);
        public static readonly string Fleet = nameof(Fleet);
        public static readonly string FleetName = nameof(FleetName);
        /// <summary>
        /// The identifier says FleetSpecNote, but the value is "AccountSpecifications". This string
        /// is not equal to AccountSpecs's "AccountSpecs".
        /// </summary>
        public static readonly string FleetSpecNote = "AccountSpecifications";
        public static readonly string FleetSpecsExceeded = nameof(FleetSpecsExceeded);
        public static readonly string From = nameof(From);
        public static readonly string FromPlant = nameof(FromPlant);
        public static readonly string FutureDateNotAllowed = nameof(FutureDateNotAllowed);
        public static readonly string FutureTimeNotAllowed = nameof(FutureTimeNotAllowed);
        public static readonly string Grade = nameof(Grade);
        public static readonly string GradeIsRequired = nameof(GradeIsRequired);
        public static readonly string Grouped = nameof(Grouped);
        public static readonly string HelpDeskErrorMsg = nameof(HelpDeskErrorMsg);
        public static readonly string Hide = nameof(Hide);
        public static readonly string HideDeliveryNote = nameof(HideDeliveryNote);
        public static readonly string HideDeliveryNotePrompt = nameof(HideDeliveryNotePrompt);
        public static readonly string HideZeroInventory = nameof(HideZeroInventory);
        public static readonly string HotRetreading = nameof(HotRetreading);
        /// <summary>
        /// The same string lblhotretreadproductNotdefine holds via nameof further down:
        /// "lblhotretreadproductNotdefine". The two fields compare equal.
        /// </summary>
        public static readonly string HotRetreadProductNotDefined = "lblhotretreadproductNotdefine";
        public static readonly string IfErrorPersistsUninstallAndReinstallTheApp = nameof(IfErrorPersistsUninstallAndReinstallTheApp);
        public static readonly string IfThisContinuesPleaseContactAdministrator = nameof(IfThisContinuesPleaseContactAdministrator);
        /// <summary>
        /// Holds "lblignore", the same string the field lblignore produces. Ignore and lblignore
        /// are therefore interchangeable as values.
        /// </summary>
        public static readonly string Ignore = "lblignore";
        public static readonly string ImageNotAvailable = nameof(ImageNotAvailable);
        public static readonly string ImportInventoryData = nameof(ImportInventoryData);

        public static readonly string InactiveItem = nameof(InactiveItem);
        public static readonly string IncorrectAccount = nameof(IncorrectAccount);
        public static readonly string IncorrectBarcode = nameof(IncorrectBarcode);
        public static readonly string Individual = nameof(Individual);
        public static readonly string IneligibleCasingReceivedError = nameof(IneligibleCasingReceivedError);
        public static readonly string inflationtest = nameof(inflationtest);
        public static readonly string InitialInspection = "Initial Inspection";
        public static readonly string InProgressWork = nameof(InProgressWork);
        public static readonly string INSUFFICIENTTREADDEPTHFORREPAIR = nameof(INSUFFICIENTTREADDEPTHFORREPAIR);
        /// <summary>
        /// InternalTransferDetails and InternalTransferSummary are internal.
        /// </summary>
        internal static readonly string InternalTransferDetails = nameof(InternalTransferDetails);
        internal static readonly string InternalTransferSummary = nameof(InternalTransferSummary);
        public static readonly string InternetConnection = nameof(InternetConnection);
        public static readonly string InternetConnectionRequired = nameof(InternetConnectionRequired);
        public static readonly string InvalidBarcode = nameof(InvalidBarcode);
        public static readonly string InvalidBarcodeMessage = nameof(InvalidBarcodeMessage);
        public static readonly string InvalidCasingForFinishedGoodsAudit = nameof(InvalidCasingForFinishedGoodsAudit);
        public static readonly string InvalidCasingStatus = nameof(InvalidCasingStatus);
        public static readonly string InvalidCasingValue = nameof(InvalidCasingValue);
        public static readonly string InvalidCredentialsUserLoginPage = nameof(InvalidCredentialsUserLoginPage);
        public static readonly string InvalidEmail = nameof(InvalidEmail);
        public static readonly string InvalidEntries = nameof(InvalidEntries);
        public static readonly string InvalidEntry = nameof(InvalidEntry);
        /// <summary>
        /// InvalidFormat is internal.
        /// </summary>
        internal static readonly string InvalidFormat = nameof(InvalidFormat);
        public static readonly string InvalidItemCode = nameof(InvalidItemCode);
        public static readonly string InvalidPin = nameof(InvalidPin);
        public static readonly string invalidpinnumber = nameof(invalidpinnumber);
        public static readonly string InvalidRepairMessage = nameof(InvalidRepairMessage);
        public static readonly string InvalidRepairTitle = nameof(InvalidRepairTitle);
        /// <summary>
        /// RequestedCollectionDateIsRequired is internal and sits among the Invalid fields.
        /// Position has no bearing on its value.
        /// </summary>
        internal static readonly string RequestedCollectionDateIsRequired = nameof(RequestedCollectionDateIsRequired);
        public static readonly string InvalidRFIDTitle = nameof(InvalidRFIDTitle);
        public static readonly string InvalidRFIDMessage = nameof(InvalidRFIDMessage);
        public static readonly string InvalidSplicesMessage = nameof(InvalidSplicesMessage);
        public static readonly string InvalidStatus = nameof(InvalidStatus);
        public static readonly string InvalidTreadLengthAndSplicesMessage = nameof(InvalidTreadLengthAndSplicesMessage);
        public static readonly string InvalidTreadLengthMessage = nameof(InvalidTreadLengthMessage);
        public static readonly string InvalidTryAgain = nameof(InvalidTryAgain);
        public static readonly string Invalidusernameorpassword = nameof(Invalidusernameorpassword);
        public static readonly string InvalidWeek = nameof(InvalidWeek);
        public static readonly string InvalidWeekAndYear = nameof(InvalidWeekAndYear);
        public static readonly string InvalidYear = nameof(InvalidYear);
        public static readonly string InventoryAudit = nameof(InventoryAudit);
        public static readonly string InventoryDetail = nameof(InventoryDetail);
        public static readonly string InventoryReview = nameof(InventoryReview);
        public static readonly string InventoryTreadNotFound = nameof(InventoryTreadNotFound);
        public static readonly string IsInCasingTransfer = nameof(IsInCasingTransfer);
        public static readonly string IsRegrooved = nameof(IsRegrooved);
        public static readonly string Item = nameof(Item);
        public static readonly string Itemcode = nameof(Itemcode);
        public static readonly string ItemCodeAscending = nameof(ItemCodeAscending);
        public static readonly string ItemCodeChangedTo = nameof(ItemCodeChangedTo);
        public static readonly string ItemCodeDescending = nameof(ItemCodeDescending);
        public static readonly string ItemcodeListisEmpty = nameof(ItemcodeListisEmpty);
        public static readonly string ItemcodeRequired = nameof(ItemcodeRequired);
        public static readonly string ItemMustHaveCollectionStatus = nameof(ItemMustHaveCollectionStatus);
        public static readonly string ItemNumber = nameof(ItemNumber);
        /// <summary>
        /// ItemSearch is internal.
        /// </summary>
        internal static readonly string ItemSearch = nameof(ItemSearch);
        public static readonly string Jointsisrequired = nameof(Jointsisrequired);
        public static readonly string LabelingTypeRequired = nameof(LabelingTypeRequired);
        public static readonly string Labelling = nameof(Labelling);
        public static readonly string LabelPrinted = nameof(LabelPrinted);
        public static readonly string LabelsPrinted = nameof(LabelsPrinted);
        /// <summary>
        /// LabelsCanOnlyBePrintedForCompletedTires is internal. The public PrintCompletedTires
        /// elsewhere holds a different string.
        /// </summary>
        internal static readonly string LabelsCanOnlyBePrintedForCompletedTires = nameof(LabelsCanOnlyBePrintedForCompletedTires);
        public static readonly string LabelsToPrint = nameof(LabelsToPrint);
        public static readonly string Language = nameof(Language);
        public static readonly string LastAddedItemWithWeight = nameof(LastAddedItemWithWeight);
        public static readonly string LastAddedTread = nameof(LastAddedTread);
        public static readonly string LastAddedTreadWithWeight = nameof(LastAddedTreadWithWeight);
        /// <summary>
        /// LastDotAge is internal and holds "LastDotAge". The public LastDOTAgeIsRequired below
        /// keeps its upper-case DOT.
        /// </summary>
        internal static readonly string LastDotAge = nameof(LastDotAge);
        public static readonly string LastDOTAgeIsRequired = nameof(LastDOTAgeIsRequired);
        public static readonly string LastRetreadedDate = nameof(LastRetreadedDate);
        public static readonly string LastRetread = nameof(LastRetread);
        public static readonly string LastRetreadRequired = nameof(LastRetreadRequired);
        public static readonly string LastTouched = nameof(LastTouched);
        public static readonly string LastTouchedDateError = nameof(LastTouchedDateError);
        public static readonly string LastTyreProcessed = nameof(LastTyreProcessed);
        public static readonly string LastUpdated = nameof(LastUpdated);
        public static readonly string lblAccountFailUpload = nameof(lblAccountFailUpload);
        public static readonly string lblAddCasingToDeliveryNoteByScan = nameof(lblAddCasingToDeliveryNoteByScan);
        public static readonly string lblAddCasingToDeliveryNoteByScanOff = nameof(lblAddCasingToDeliveryNoteByScanOff);
        public static readonly string lblAutoIncrementBarcode = nameof(lblAutoIncrementBarcode);
        public static readonly string lblBillingShop = nameof(lblBillingShop);
        /// <summary>
        /// nameof(Cancel) yields the identifier text "Cancel", not "lblCancel", so this field
        /// equals Cancel's value. nameof reads only the name, so lblCancel changes only if Cancel
        /// is renamed, never if Cancel is assigned a different string.
        /// </summary>
        public static readonly string lblCancel = nameof(Cancel);
        public static readonly string lblCasingOwner = nameof(lblCasingOwner);
        public static readonly string lblCasingSuccess = nameof(lblCasingSuccess);
        /// <summary>
        /// Holds "lblChangeCompound", equal to the literal in ChangeCompound above.
        /// </summary>
        public static readonly string lblChangeCompound = nameof(lblChangeCompound);
        public static readonly string lblCollectionLocation = nameof(lblCollectionLocation);
        public static readonly string lblCollectorName = nameof(lblCollectorName);
        public static readonly string lblCollectorSignOff = nameof(lblCollectorSignOff);
        /// <summary>
        /// The value "lblCCAboutMessage" is a literal whose letters after the prefix differ from
        /// the identifier lblCRAboutMsg. lblCRAppName just below keeps its own name.
        /// </summary>
        public static readonly string lblCRAboutMsg = "lblCCAboutMessage";
        public static readonly string lblCRAppName = nameof(lblCRAppName);
        public static readonly string lblCurrentBarcode = nameof(lblCurrentBarcode);
        public static readonly string lblCustomerName = nameof(lblCustomerName);
        public static readonly string lblCustomerSignOff = nameof(lblCustomerSignOff);
        /// <summary>
        /// nameof gives "lblDataCenterRegion", equal to the literal in DataCenterRegion above.
        /// </summary>
        public static readonly string lblDataCenterRegion = nameof(lblDataCenterRegion);
        /// <summary>
        /// lblDealerLocation is internal, unlike lblFleetLocation and the other lbl location
        /// fields, which are public.
        /// </summary>
        internal static readonly string lblDealerLocation = nameof(lblDealerLocation);
        public static readonly string lblDelivery = nameof(lblDelivery);
        public static readonly string lblDeliveryByClick = "lblDeliveryByCliCk";
        public static readonly string lblDeliveryDetails = nameof(lblDeliveryDetails);
        public static readonly string lblDeliveryNoteHeader = nameof(lblDeliveryNoteHeader);
        public static readonly string lblDeliveryNoteSummary = nameof(lblDeliveryNoteSummary);
        public static readonly string lblDeliveryTransferNoteSummary = nameof(lblDeliveryTransferNoteSummary);
        /// <summary>
        /// Despite the lbl-prefixed identifier, the value is plain "DOT", without the prefix.
        /// </summary>
        public static readonly string lblDOT = "DOT";
        public static readonly string lblDriverName = nameof(lblDriverName);
        public static readonly string lblDriverSignOff = nameof(lblDriverSignOff);
        public static readonly string lblEnvelope = nameof(lblEnvelope);
        public static readonly string lblError = nameof(lblError);

        public static readonly string lblErrorBarcodeExist = nameof(lblErrorBarcodeExist);
        public static readonly string lblErrorRFIDExist = nameof(lblErrorRFIDExist);
        public static readonly string lblFinalInspectionPassed = nameof(lblFinalInspectionPassed);
        public static readonly string lblFleetLocation = nameof(lblFleetLocation);
        public static readonly string lblGatedProcessCommonLine = nameof(lblGatedProcessCommonLine);
        public static readonly string lblGatedProcessFinalInspectionLine1 = nameof(lblGatedProcessFinalInspectionLine1);
        public static readonly string lblGatedProcessFinalInspectionLine2 = nameof(lblGatedProcessFinalInspectionLine2);
        public static readonly string lblGatedProcessPendingRejectedLine1 = nameof(lblGatedProcessPendingRejectedLine1);
        public static readonly string lblGatedProcessRejectLine1 = nameof(lblGatedProcessRejectLine1);
        public static readonly string lblGatedProcessRejectLine2 = nameof(lblGatedProcessRejectLine2);
        public static readonly string lblGatedProcessRepairLine1 = nameof(lblGatedProcessRepairLine1);
        public static readonly string lblGatedProcessRepairLine2 = nameof(lblGatedProcessRepairLine2);
        /// <summary>
        /// Equal to HotRetreadProductNotDefined's literal, as nameof yields
        /// "lblhotretreadproductNotdefine".
        /// </summary>
        public static readonly string lblhotretreadproductNotdefine = nameof(lblhotretreadproductNotdefine);
        /// <summary>
        /// Equal to Ignore's literal "lblignore".
        /// </summary>
        public static readonly string lblignore = nameof(lblignore);
        public static readonly string lblInternal = nameof(lblInternal);
        public static readonly string lblNewBarcode = nameof(lblNewBarcode);

        /// <summary>
        /// The value is plain "OK", not "lblOK".
        /// </summary>
        public static readonly string lblOK = "OK";
        public static readonly string lblOrderDate = nameof(lblOrderDate);

        /// <summary>
        /// nameof(Pass) yields "Pass", the same string Pass holds further down. Pass being declared
        /// later does not matter, because nameof is fixed at compile time and waits on no
        /// initializer.
        /// </summary>
        public static readonly string lblPass = nameof(Pass);

        /// <summary>
        /// lblPendingCollections is internal. NoPendingCollections further down is public.
        /// </summary>
        internal static readonly string lblPendingCollections = nameof(lblPendingCollections);
        public static readonly string lblPlantTransfer = nameof(lblPlantTransfer);
        public static readonly string lblPlantTransferNoteHeader = nameof(lblPlantTransferNoteHeader);
        public static readonly string lblPrintTestLabel = nameof(lblPrintTestLabel);
        /// <summary>
        /// Both values drop the lbl prefix: "Proceed" and, on the next line,
        /// "ProceedWithoutRepair".
        /// </summary>
        public static readonly string lblProceed = "Proceed";
        public static readonly string lblProceedWithoutRepair = "ProceedWithoutRepair";
        public static readonly string lblReceiverName = nameof(lblReceiverName);
        public static readonly string lblReceiverSignOff = nameof(lblReceiverSignOff);
        public static readonly string lblRejectedCasing = nameof(lblRejectedCasing);
        public static readonly string lblRejectedCasingPendingReview = nameof(lblRejectedCasingPendingReview);
        public static readonly string lblRejectReason = nameof(lblRejectReason);
        public static readonly string lblRepairOnly = nameof(lblRepairOnly);
        public static readonly string lblRequestedCollectionDate = nameof(lblRequestedCollectionDate);
        public static readonly string lblRequestedDate = nameof(lblRequestedDate);
        /// <summary>
        /// Internal, and holds "lblRequestedPattern", the same string as the public
        /// RequestedPattern further down. Code outside the assembly can reach that string only
        /// through RequestedPattern.
        /// </summary>
        internal static readonly string lblRequestedPattern = nameof(lblRequestedPattern);
        public static readonly string lblResolve = nameof(lblResolve);
        public static readonly string lblRetry = nameof(lblRetry);
        public static readonly string lblReviewStock = nameof(lblReviewStock);
        public static readonly string lblRfidOrBarcodeRequired = nameof(lblRfidOrBarcodeRequired);
        public static readonly string lblScanned = nameof(lblScanned);
        public static readonly string lblSelectSite = nameof(lblSelectSite);
        public static readonly string lblSelectStore = nameof(lblSelectStore);
        public static readonly string lblSerialNumber = nameof(lblSerialNumber);
        public static readonly string lblSpecialInstruction = nameof(lblSpecialInstruction);
        /// <summary>
        /// nameof gives "lblstocklevelnotdefine", which StockLevelNotDefined further down also
        /// holds as a literal.
        /// </summary>
        public static readonly string lblstocklevelnotdefine = nameof(lblstocklevelnotdefine);
        public static readonly string lblTermAndConditionPopupContent = nameof(lblTermAndConditionPopupContent);
        public static readonly string lblTransfer = nameof(lblTransfer);
        public static readonly string lblTransferNoteHeader = nameof(lblTransferNoteHeader);
        public static readonly string lblTryAgain = nameof(lblTryAgain);
        public static readonly string lblWorkOrderHeader = nameof(lblWorkOrderHeader);
        public static readonly string lblWorkOrderSummary = nameof(lblWorkOrderSummary);

        public static readonly string LineNumber = nameof(LineNumber);
        public static readonly string LI1Required = nameof(LI1Required);
        public static readonly string LI2ExceedsLI1 = nameof(LI2ExceedsLI1);
        public static readonly string Life = nameof(Life);
        public static readonly string LISS = nameof(LISS);
        public static readonly string LISSHeader = nameof(LISSHeader);
        public static readonly string LoadCasing = nameof(LoadCasing);
        public static readonly string LoadChamber = nameof(LoadChamber);
        public static readonly string LoadChamberMessage = nameof(LoadChamberMessage);
        public static readonly string Loaded = nameof(Loaded);
        public static readonly string LoadedChamber = nameof(LoadedChamber);
        public static readonly string Loading = nameof(Loading);
        public static readonly string LoadingAudits = nameof(LoadingAudits);
        public static readonly string LoadingCasing = nameof(LoadingCasing);
        public static readonly string LoadingCasingData = nameof(LoadingCasingData);
        public static readonly string LoadJobCardsForTreadPreparation = nameof(LoadJobCardsForTreadPreparation);
        public static readonly string LoadTruck = nameof(LoadTruck);
        public static readonly string LoadTruckSummary = nameof(LoadTruckSummary);
        public static readonly string LoadTruckError = nameof(LoadTruckError);
        public static readonly string Local = nameof(Local);
        public static readonly string Localization = nameof(Localization);
        public static readonly string Location = nameof(Location);
        public static readonly string LocationandType = nameof(LocationandType);
        public static readonly string LocationDetails = nameof(LocationDetails);
        public static readonly string Locations = nameof(Locations);
        public static readonly string LoggedinUser = nameof(LoggedinUser);
        public static readonly string Login = nameof(Login);
        public static readonly string LoginWithYourShopCredentials = nameof(LoginWithYourShopCredentials);
        public static readonly string Logout = nameof(Logout);
        /// <summary>
        /// The value "Message_LogoutConfirmationMessage" carries an underscore-joined prefix and a
        /// Message suffix that the identifier LogoutConfirmation lacks.
        /// </summary>
        public static readonly string LogoutConfirmation = "Message_LogoutConfirmationMessage";
        public static readonly string Made = nameof(Made);
        /// <summary>
        /// Major holds "RankMajor", while its counterpart Minor holds plain "Minor". The pair is
        /// not symmetrical in its strings.
        /// </summary>
        public static readonly string Major = "RankMajor";

        public static readonly string MakerSize = nameof(MakerSize);
        public static readonly string MakeSureTo = nameof(MakeSureTo);
        /// <summary>
        /// ManufacturingDealerRequired is internal, while the ManufacturingDealer const above is
        /// public.
        /// </summary>
        internal static readonly string ManufacturingDealerRequired = nameof(ManufacturingDealerRequired);
        public static readonly string MarkAllAsNotDelivered = nameof(MarkAllAsNotDelivered);
        public static readonly string MarkAsDelivered = nameof(MarkAsDelivered);
        public static readonly string MarkMissingAndComplete = nameof(MarkMissingAndComplete);
        public static readonly string MarkMissingAndUpload = nameof(MarkMissingAndUpload);
        public static readonly string MarkMissingAndUploadAll = nameof(MarkMissingAndUploadAll);
        public static readonly string MarkReconciledAndComplete = nameof(MarkReconciledAndComplete);
        public static readonly string MasterDataSets = nameof(MasterDataSets);
        /// <summary>
        /// The value spells out "MasterDataSyncErrorMessage", while the identifier abbreviates it
        /// to Msg. The Title field on the next line uses nameof.
        /// </summary>
        public static readonly string MasterDataSyncErrorMsg = "MasterDataSyncErrorMessage";
        public static readonly string MasterDataSyncErrorTitle = nameof(MasterDataSyncErrorTitle);
        public static readonly string MaterialLoss = nameof(MaterialLoss);
        public static readonly string MaxSubjectLength = nameof(MaxSubjectLength);
        public static readonly string Max20Characters = nameof(Max20Characters);
        public static readonly string Max50Characters = nameof(Max50Characters);
        public static readonly string MaxWorkOrdersReached = nameof(MaxWorkOrdersReached);
        public static readonly string MaxWorkOrdersTitle = nameof(MaxWorkOrdersTitle);
        public static readonly string MinimumRemainingTreadDepth = nameof(MinimumRemainingTreadDepth);
        public static readonly string Minor = nameof(Minor);
        /// <summary>
        /// MinRTD is internal, while MinRTDIncorrectFormat and MinRTDRequired are public.
        /// </summary>
        internal static readonly string MinRTD = nameof(MinRTD);
        public static readonly string MinRTDIncorrectFormat = nameof(MinRTDIncorrectFormat);
        public static readonly string MinRTDRequired = nameof(MinRTDRequired);
        public static readonly string Missing = nameof(Missing);
        public static readonly string MissingCasings = nameof(MissingCasings);
        public static readonly string MissingRequiredFields = nameof(MissingRequiredFields);
        public static readonly string MountedWheel = nameof(MountedWheel);
        /// <summary>
        /// The identifier Movecasing holds "MoveCasingToNewWO", a longer string with different
        /// casing. The other Move fields below hold their own names.
        /// </summary>
        public static readonly string Movecasing = "MoveCasingToNewWO";
        public static readonly string MoveCasingNotesCouldNotBeLoadedPleaseTryAgainLater = nameof(MoveCasingNotesCouldNotBeLoadedPleaseTryAgainLater);
        public static readonly string MoveCasings = nameof(MoveCasings);
        public static readonly string MoveCasingToAnotherWorkorder = nameof(MoveCasingToAnotherWorkorder);
        public static readonly string MoveCasingToExistingWorkorder = nameof(MoveCasingToExistingWorkorder);
        public static readonly string MovetoScrap = nameof(MovetoScrap);
        public static readonly string MoveToStock = nameof(MoveToStock);
        public static readonly string MovetoStockFailed = nameof(MovetoStockFailed);
        public static readonly string MoveToWorkorder = nameof(MoveToWorkorder);
        public static readonly string MoveToWorkorderCCPlantStoreOwned = nameof(MoveToWorkorderCCPlantStoreOwned);

        public static readonly string msgAccountDataDownloading = nameof(msgAccountDataDownloading);
        public static readonly string msgAccountProfileDataDownloading = nameof(msgAccountProfileDataDownloading);
        public static readonly string msgAccountUnavailable = nameof(msgAccountUnavailable);
        public static readonly string msgAddCasingClearSignature = nameof(msgAddCasingClearSignature);
        /// <summary>
        /// Both literals drop the msg prefix their identifiers carry: "NumberOfCopiesNotToExceed"
        /// and "NumberOfCasingNotToExceed".
        /// </summary>
        public static readonly string msgNumberOfCopiesNotToExceed = "NumberOfCopiesNotToExceed";
        public static readonly string msgNumberOfCasingNotToExceed = "NumberOfCasingNotToExceed";
        public static readonly string msgAddCasingsOwnedOrManagedByDeliveryLocation = nameof(msgAddCasingsOwnedOrManagedByDeliveryLocation);
        /// <summary>
        /// The value "msgbodyUploadBeforeDownload" starts lower case with a lower-case b in body,
        /// while the identifier is MsgBodyUploadBeforeDownload.
        /// </summary>
        public static readonly string MsgBodyUploadBeforeDownload = "msgbodyUploadBeforeDownload";
        /// <summary>
        /// The value ends in a plural, "MsgBodyUploadWarnings", while the identifier
        /// MsgBodyUploadWarning is singular.
        /// </summary>
        public static readonly string MsgBodyUploadWarning = "MsgBodyUploadWarnings";
        public static readonly string MsgBrandNotOnProfile = nameof(MsgBrandNotOnProfile);
        public static readonly string msgCasingAddedToAnotherDeliveryNoteTransferNote = nameof(msgCasingAddedToAnotherDeliveryNoteTransferNote);
        public static readonly string msgCasingAddSuccessful = nameof(msgCasingAddSuccessful);
        /// <summary>
        /// NewCasingAddedSuccessfully sits among the msg fields but has no prefix. Its value is
        /// just its name.
        /// </summary>
        public static readonly string NewCasingAddedSuccessfully = nameof(NewCasingAddedSuccessfully);
        public static readonly string msgCasingAlreadyLoaded = nameof(msgCasingAlreadyLoaded);
        /// <summary>
        /// These three Msg-named fields hold values starting with a lower-case "msg", such as
        /// "msgCasingInCollRequest". Under ordinal comparison the case of the first letter counts.
        /// </summary>
        public static readonly string MsgCasingInCollRequest = "msgCasingInCollRequest";
        public static readonly string MsgCasingIsInProduction = "msgCasingIsInProduction";
        public static readonly string MsgCasingIsInTransfer = "msgCasingIsInTransfer";
        public static readonly string msgCasingIsInTransferDN = nameof(msgCasingIsInTransferDN);
        public static readonly string msgCasingLocationEmpty = nameof(msgCasingLocationEmpty);
        public static readonly string msgCasingLocationNotFromSourceSite = nameof(msgCasingLocationNotFromSourceSite);
        public static readonly string msgCasingNotAvailable = nameof(msgCasingNotAvailable);
        public static readonly string msgCasingNotCopied = nameof(msgCasingNotCopied);
        public static readonly string msgCasingNotInDNTN = nameof(msgCasingNotInDNTN);
        public static readonly string msgCasingOwnerNotFound = nameof(msgCasingOwnerNotFound);
        public static readonly string msgCasingWithSameBarcodeExists = nameof(msgCasingWithSameBarcodeExists);
        public static readonly string msgCasingWithSameBarcodeExistsCopy = nameof(msgCasingWithSameBarcodeExistsCopy);
        public static readonly string msgCasingWithSameRFIDExists = nameof(msgCasingWithSameRFIDExists);
        public static readonly string msgCheckingInternet = nameof(msgCheckingInternet);
        public static readonly string msgCompanyNotAssigned = nameof(msgCompanyNotAssigned);
        public static readonly string msgConfirmDeleteCasingHeader = nameof(msgConfirmDeleteCasingHeader);
        public static readonly string msgConfirmDeleteCasingMessage = nameof(msgConfirmDeleteCasingMessage);
        public static readonly string msgConfirmDeleteDeliveryNoteHeader = nameof(msgConfirmDeleteDeliveryNoteHeader);
        public static readonly string msgConfirmDeleteDeliveryNoteMessage = nameof(msgConfirmDeleteDeliveryNoteMessage);
        public static readonly string msgCouldNotBeFoundAtThisLocation = nameof(msgCouldNotBeFoundAtThisLocation);
        public static readonly string msgCouldNotFindAtOriginSite = "msgCouldNotFoundAtOriginSite";
        public static readonly string MsgDefaultSiteInactive = nameof(MsgDefaultSiteInactive);
        public static readonly string msgDeliveryNoteDirtyCheckWarning = nameof(msgDeliveryNoteDirtyCheckWarning);
        public static readonly string msgDeliverySelectNoteTypeBody = nameof(msgDeliverySelectNoteTypeBody);
        public static readonly string msgDeliverySelectNoteTypeHeader = nameof(msgDeliverySelectNoteTypeHeader);
        public static readonly string MsgDOTAgeAboveMaxOnProfile = nameof(MsgDOTAgeAboveMaxOnProfile);
        public static readonly string msgDownloadCollectionDelivery = nameof(msgDownloadCollectionDelivery);
        public static readonly string msgDownloadComplete = nameof(msgDownloadComplete);
        public static readonly string msgEditCasingClearSignature = nameof(msgEditCasingClearSignature);
        public static readonly string msgEditDeliveryClearSignature = nameof(msgEditDeliveryClearSignature);
        public static readonly string msgEnableScanMode = nameof(msgEnableScanMode);
        public static readonly string msgFavouritesDownloading = nameof(msgFavouritesDownloading);
        public static readonly string msgInactiveRetreader = nameof(msgInactiveRetreader);
        public static readonly string msgInactiveUser = nameof(msgInactiveUser);
        public static readonly string msgInternetUnavailableDescription = nameof(msgInternetUnavailableDescription);
        public static readonly string msgInternetUnavailableTitle = nameof(msgInternetUnavailableTitle);
        public static readonly string msgInvalidCasingStatusForInternal = nameof(msgInvalidCasingStatusForInternal);
        public static readonly string msgInvalidCasingStatusForProduction = nameof(msgInvalidCasingStatusForProduction);
        /// <summary>
        /// The value "msgInvalidCredentials" has a lower-case m, unlike the identifier
        /// MsgInvalidCredentials.
        /// </summary>
        public static readonly string MsgInvalidCredentials = "msgInvalidCredentials";
        public static readonly string msgLoading = nameof(msgLoading);
        public static readonly string msgLanguageChangeNotification = nameof(msgLanguageChangeNotification);
        public static readonly string msgLocationDataDownloading = nameof(msgLocationDataDownloading);
        public static readonly string msgLongerTimeRequired = nameof(msgLongerTimeRequired);
        public static readonly string msgMarkAsDeliveredBody = nameof(msgMarkAsDeliveredBody);
        public static readonly string msgMarkCasingCollectedClearSignature = nameof(msgMarkCasingCollectedClearSignature);
        public static readonly string msgMasterDataDownloadStarted = nameof(msgMasterDataDownloadStarted);
        public static readonly string msgMissingBarcodeTitle = nameof(msgMissingBarcodeTitle);
        public static readonly string msgNoPermissionToSite = nameof(msgNoPermissionToSite);
        public static readonly string msgOnlyFinishedGoodsAndScrapBeDelivered = nameof(msgOnlyFinishedGoodsAndScrapBeDelivered);
        public static readonly string msgOtherDataDownloading = nameof(msgOtherDataDownloading);
        public static readonly string msgPasswordExpiration = nameof(msgPasswordExpiration);
        /// <summary>
        /// The identifier msgPasswordExpiring holds "PasswordExpirationAlertMsg".
        /// msgPasswordExpiration just above holds its own name.
        /// </summary>
        public static readonly string msgPasswordExpiring = "PasswordExpirationAlertMsg";
        /// <summary>
        /// The value "msgPasswordUpdatedSuccessfully" has a lower-case m. The separate field
        /// PasswordUpdatedSuccessfully further down holds "PasswordUpdatedSuccessfully", a
        /// different string.
        /// </summary>
        public static readonly string MsgPasswordUpdatedSuccessfully = "msgPasswordUpdatedSuccessfully";
        public static readonly string msgRefreshing = nameof(msgRefreshing);
        public static readonly string msgRefreshingDeliveryNote = nameof(msgRefreshingDeliveryNote);
        public static readonly string msgRefreshingLoadTruck = nameof(msgRefreshingLoadTruck);
        public static readonly string msgRefreshingProductionOrders = nameof(msgRefreshingProductionOrders);
        public static readonly string msgRetrievingUserInfo = nameof(msgRetrievingUserInfo);
        public static readonly string msgRemoveCasingConfirmation = nameof(msgRemoveCasingConfirmation);
        public static readonly string msgRetreadShopDestinationError = nameof(msgRetreadShopDestinationError);
        public static readonly string msgScanFast = nameof(msgScanFast);
        /// <summary>
        /// Holds "Search", equal to the Search field further down, so the two compare equal.
        /// </summary>
        public static readonly string msgSearchControlDefault = "Search";
        public static readonly string msgSelectRowToDelivery = nameof(msgSelectRowToDelivery);
        public static readonly string msgSiteDeactivated = nameof(msgSiteDeactivated);
        public static readonly string MsgSizeNotOnProfile = nameof(MsgSizeNotOnProfile);
        public static readonly string msgTerminateCopy = nameof(msgTerminateCopy);
        public static readonly string MsgTimesRetreadedAboveMaxOnProfile = nameof(MsgTimesRetreadedAboveMaxOnProfile);
        public static readonly string msgTireDataDownloading = nameof(msgTireDataDownloading);
        /// <summary>
        /// The casing is flipped relative to the identifier: msgUpdatePassword holds
        /// "MsgUpdatePassword".
        /// </summary>
        public static readonly string msgUpdatePassword = "MsgUpdatePassword";
        public static readonly string msgUploading = nameof(msgUploading);
        public static readonly string msgUploadingAll = nameof(msgUploadingAll);
        public static readonly string Multiple = nameof(Multiple);
        public static readonly string MultipleFleets = nameof(MultipleFleets);
        public static readonly string MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire = nameof(MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire);

        /// <summary>
        /// The identifier MustBeGreaterThanZero holds "errLifeInvalid", a string whose wording is
        /// unrelated to the name.
        /// </summary>
        public static readonly string MustBeGreaterThanZero = "errLifeInvalid";
        public static readonly string Name = nameof(Name);
        public static readonly string NameAscending = nameof(NameAscending);
        public static readonly string NameDescending = nameof(NameDescending);
        public static readonly string National = nameof(National);
        /// <summary>
        /// New and NewPassword are internal, while NewAudit, NewBarcode and the rest of the New
        /// fields are public.
        /// </summary>
        internal static readonly string New = nameof(New);
        public static readonly string NewAudit = nameof(NewAudit);
        public static readonly string NewBarcode = nameof(NewBarcode);
        public static readonly string NewestToOldest = nameof(NewestToOldest);
        internal static readonly string NewPassword = nameof(NewPassword);
        public static readonly string NewSerialNo = nameof(NewSerialNo);
        public static readonly string NewTires = nameof(NewTires);
        public static readonly string NewTireRequestSubmitted = nameof(NewTireRequestSubmitted);
        public static readonly string NewVersionInstalled = nameof(NewVersionInstalled);
        public static readonly string No = nameof(No);
        public static readonly string NoAccount = nameof(NoAccount);
        public static readonly string NoActionCanBeTakenWithCreditApprovedCasings = nameof(NoActionCanBeTakenWithCreditApprovedCasings);
        public static readonly string NoActionCanBeTakenWithScpCasings = nameof(NoActionCanBeTakenWithScpCasings);
        public static readonly string NoApplicationsAvailable = nameof(NoApplicationsAvailable);
        public static readonly string NoApplicationsAvailableForCasing = nameof(NoApplicationsAvailableForCasing);
        public static readonly string NoApplicationSet = nameof(NoApplicationSet);
        public static readonly string NoApplicationSetMessage = nameof(NoApplicationSetMessage);
        public static readonly string NoAuditLabel = nameof(NoAuditLabel);
        public static readonly string NoAuthorizedModules = nameof(NoAuthorizedModules);
        public static readonly string NoCasingAssignedToEnvelope = nameof(NoCasingAssignedToEnvelope);
        public static readonly string NoCasingAssociated = nameof(NoCasingAssociated);
        public static readonly string NoCasingAssociatedMessage = nameof(NoCasingAssociatedMessage);
        public static readonly string NoFavouritesExist = nameof(NoFavouritesExist);
        public static readonly string NoFilesSelected = nameof(NoFilesSelected);
        public static readonly string NoInternetConnection = nameof(NoInternetConnection);
        public static readonly string NoLabelPrintersAvailable = nameof(NoLabelPrintersAvailable);
        public static readonly string NonCollectedCasings = nameof(NonCollectedCasings);
        public static readonly string None = nameof(None);
        public static readonly string NoofJoints = nameof(NoofJoints);
        public static readonly string NoOriginalTreadDepth = nameof(NoOriginalTreadDepth);
        public static readonly string NoPendingCollections = nameof(NoPendingCollections);
        public static readonly string NoResultsFound = nameof(NoResultsFound);
        public static readonly string NoRepairsArePresent = nameof(NoRepairsArePresent);
        public static readonly string NoScannedItems = nameof(NoScannedItems);
        public static readonly string NoSearchResultsMessage = nameof(NoSearchResultsMessage);
        public static readonly string NoServiceItemsAvailableForRetreader = nameof(NoServiceItemsAvailableForRetreader);
        public static readonly string NoStationSelected = nameof(NoStationSelected);
        public static readonly string NotAssigned = nameof(NotAssigned);

        /// <summary>
        /// NotAllDuplicateBarcodesResolved is internal.
        /// </summary>
        internal static readonly string NotAllDuplicateBarcodesResolved = nameof(NotAllDuplicateBarcodesResolved);

        public static readonly string Note = nameof(Note);
        public static readonly string NotEligible = nameof(NotEligible);
        public static readonly string NotEnoughCompoundStock = nameof(NotEnoughCompoundStock);
        public static readonly string NotEnoughPCTViewStock = nameof(NotEnoughPCTViewStock);
        public static readonly string NotFinishedGood = nameof(NotFinishedGood);
        public static readonly string NoteNumberDescription = nameof(NoteNumberDescription);
        public static readonly string Notice = nameof(Notice);
        public static readonly string NotInList = nameof(NotInList);
        public static readonly string NotMounted = nameof(NotMounted);
        public static readonly string NotPartOfThisPlantToPlantTransfer = nameof(NotPartOfThisPlantToPlantTransfer);
        public static readonly string NotValidForAudit = nameof(NotValidForAudit);
        public static readonly string NotValidForFinishedGoods = nameof(NotValidForFinishedGoods);
        public static readonly string NotVisited = nameof(NotVisited);
        public static readonly string NoUploadedWorkorders = nameof(NoUploadedWorkorders);
        public static readonly string NRTReason = nameof(NRTReason);
        public static readonly string NRTReviews = nameof(NRTReviews);
        public static readonly string NRTRule = nameof(NRTRule);
        public static readonly string Number = nameof(Number);
        public static readonly string NumberOfCopies = nameof(NumberOfCopies);
        public static readonly string NumberofCopiesIsRequired = nameof(NumberofCopiesIsRequired);
        public static readonly string NumberScanned = nameof(NumberScanned);
        public static readonly string NoCurrentPendingDeliveries = nameof(NoCurrentPendingDeliveries);
        public static readonly string NoDocumentsAvailableToView = nameof(NoDocumentsAvailableToView);

        public static readonly string Of = nameof(Of);
        public static readonly string Old = nameof(Old);
        public static readonly string Online = nameof(Online);
        public static readonly string OnlyFinishedGoods = nameof(OnlyFinishedGoods);
        public static readonly string Open = nameof(Open);
        public static readonly string OpenReview = nameof(OpenReview);
        public static readonly string Operator = nameof(Operator);
        public static readonly string OperatorDetails = nameof(OperatorDetails);
        public static readonly string OptionsMenuTitle = nameof(OptionsMenuTitle);
        public static readonly string OriginalBarcode = nameof(OriginalBarcode);
        public static readonly string Other = nameof(Other);
        public static readonly string Other3Dots = nameof(Other3Dots);
        public static readonly string Others = nameof(Others);
        public static readonly string Override = nameof(Override);
        public static readonly string OverrideApplicationSpecifications = nameof(OverrideApplicationSpecifications);
        public static readonly string OverrideInformation = nameof(OverrideInformation);
        public static readonly string OverrideInformationAbbreviated = nameof(OverrideInformationAbbreviated);
        public static readonly string OverrideScrapRule = nameof(OverrideScrapRule);

        public static readonly string Painted = nameof(Painted);
        public static readonly string PartiallyEnteredRepairWarningMessage = nameof(PartiallyEnteredRepairWarningMessage);
        public static readonly string PartialReceipt = nameof(PartialReceipt);
        public static readonly string Pass = nameof(Pass);
        public static readonly string Password = nameof(Password);
        public static readonly string PasswordExpiration = nameof(PasswordExpiration);
        public static readonly string PasswordExpired = nameof(PasswordExpired);
        public static readonly string PasswordHasEasilyGuessableWordValidation = nameof(PasswordHasEasilyGuessableWordValidation);
        public static readonly string PasswordHasOneLowerCaseAndOneUpperCaseCharacterValidation = nameof(PasswordHasOneLowerCaseAndOneUpperCaseCharacterValidation);
        public static readonly string PasswordHasOneNumberOrSpecialCharacterValidation = nameof(PasswordHasOneNumberOrSpecialCharacterValidation);
        public static readonly string PasswordMinimumLengthValidation = nameof(PasswordMinimumLengthValidation);
        public static readonly string PasswordRequirementsNotMet = nameof(PasswordRequirementsNotMet);
        public static readonly string PasswordUpdatedSuccessfully = nameof(PasswordUpdatedSuccessfully);
        public static readonly string PasswordUpdatedSuccessfullyPleaseLoginAgain = nameof(PasswordUpdatedSuccessfullyPleaseLoginAgain);
        /// <summary>
        /// A .NET regular expression, not a word. Anchored with ^ and built from lookaheads, it
        /// matches at the start only when the whole input has an upper-case A–Z, a lower-case a–z,
        /// and either a digit or one listed symbol. It sets no length limit and has no $. "Abc1"
        /// and "Abc!" match; "abc1" (no capital) and "Abcd" (no digit or symbol) do not. The
        /// doubled backslashes are C# escapes, so \\$ reaches the engine as \$, a literal dollar
        /// sign.
        /// </summary>
        public static readonly string PasswordValidationRegexPattern = "^(?=.*?[A-Z])(?=.*?[a-z])((?=.*?[0-9])|(?=.*[~!@#\\$%\\^&\\*_\\-+=\\`\\|\\\\(\\)\\{\\}\\[\\]:;<>,\\.\\?\\/]))";
        public static readonly string Patch = nameof(Patch);
        /// <summary>
        /// Pattern is internal.
        /// </summary>
        internal static readonly string Pattern = nameof(Pattern);
        public static readonly string PctInventoryAudit = nameof(PctInventoryAudit);
        public static readonly string PCTLength = nameof(PCTLength);
        public static readonly string PCTLengthisrequired = nameof(PCTLengthisrequired);
        public static readonly string PctNotInSnapshotMessage = nameof(PctNotInSnapshotMessage);
        public static readonly string PctNotInSnapshotTitle = nameof(PctNotInSnapshotTitle);
        public static readonly string PCTs = nameof(PCTs);
        public static readonly string PCTToApply = nameof(PCTToApply);
        /// <summary>
        /// Stored lower case as "hot", unlike the "Extrusion Hot" and "Press Hot" literals
        /// elsewhere.
        /// </summary>
        public static readonly string PCTWidthHot = "hot";
        public static readonly string PCTWidthisrequired = nameof(PCTWidthisrequired);
        public static readonly string PDF = nameof(PDF);
        /// <summary>
        /// StillPending sits among the Pending fields. Its value is "StillPending" regardless of
        /// position.
        /// </summary>
        public static readonly string StillPending = nameof(StillPending);
        public static readonly string PendingDeliveries = nameof(PendingDeliveries);
        public static readonly string PendingNRTDetails = nameof(PendingNRTDetails);
        public static readonly string PendingNRTReview = nameof(PendingNRTReview);
        public static readonly string PendingNRTReviewIncomplete = nameof(PendingNRTReviewIncomplete);
        public static readonly string PendingReview = nameof(PendingReview);
        public static readonly string PendingReviewAlreadyInProgressFor = nameof(PendingReviewAlreadyInProgressFor);
        public static readonly string PendingWorkLogoutWarning = nameof(PendingWorkLogoutWarning);
        public static readonly string PercentOfTreadRemaining = nameof(PercentOfTreadRemaining);
        public static readonly string Phone = nameof(Phone);
        /// <summary>
        /// Photo is internal.
        /// </summary>
        internal static readonly string Photo = nameof(Photo);
        public static readonly string PickupDate = nameof(PickupDate);
        public static readonly string Pin = nameof(Pin);
        public static readonly string Plant = nameof(Plant);
        public static readonly string PlantToPlant = nameof(PlantToPlant);
        public static readonly string PlantToPlantNoteAlreadyExists = nameof(PlantToPlantNoteAlreadyExists);
        public static readonly string PlantToPlantReceiveSeparately = nameof(PlantToPlantReceiveSeparately);
        /// <summary>
        /// PlantToPlantSummary is internal, while PlantToPlant and the other PlantToPlant fields
        /// are public.
        /// </summary>
        internal static readonly string PlantToPlantSummary = nameof(PlantToPlantSummary);
        public static readonly string PleaseConfirmProceedWithoutImport = nameof(PleaseConfirmProceedWithoutImport);
        public static readonly string PleaseConfirmTheValue = nameof(PleaseConfirmTheValue);
        public static readonly string PleaseTryAgain = nameof(PleaseTryAgain);
        public static readonly string PleaseResolveAllDuplicateBarcodeErrorsBeforeSaving = nameof(PleaseResolveAllDuplicateBarcodeErrorsBeforeSaving);
        public static readonly string PleaseScanFromWorkorder = nameof(PleaseScanFromWorkorder);
        public static readonly string PleaseScanItemsPriorToUploading = nameof(PleaseScanItemsPriorToUploading);
        /// <summary>
        /// PleaseSeeOur is internal.
        /// </summary>
        internal static readonly string PleaseSeeOur = nameof(PleaseSeeOur);
        public static readonly string PleaseSelectDeliveredFrom = nameof(PleaseSelectDeliveredFrom);
        public static readonly string PleaseSelectAtLeastOneFileToProceed = nameof(PleaseSelectAtLeastOneFileToProceed);
        public static readonly string PleaseSelectCasing = nameof(PleaseSelectCasing);
        public static readonly string PleaseSignAbove = nameof(PleaseSignAbove);
        public static readonly string PleaseVerifyCopySelection = nameof(PleaseVerifyCopySelection);
        public static readonly string Pleasewait = nameof(Pleasewait);
        public static readonly string PostalCode = nameof(PostalCode);
        public static readonly string PostClaimActionInvalid = nameof(PostClaimActionInvalid);
        public static readonly string PreCuredTreadAbbreviation = nameof(PreCuredTreadAbbreviation);
        public static readonly string Prepared = nameof(Prepared);
        public static readonly string PressBarcode = nameof(PressBarcode);
        /// <summary>
        /// The identifier PressBarcodeFailed holds "InvalidPressBarcode". PressBarcode and
        /// PressBarCodeNotFound nearby hold their own names, the latter with a capital C.
        /// </summary>
        public static readonly string PressBarcodeFailed = "InvalidPressBarcode";
        public static readonly string PressBarCodeNotFound = nameof(PressBarCodeNotFound);
        public static readonly string PressBarcodeScan = nameof(PressBarcodeScan);
        /// <summary>
        /// "Press Hot" has a space, so it is written as a literal.
        /// </summary>
        public static readonly string PressHot = "Press Hot";
        public static readonly string PressNo = nameof(PressNo);
        /// <summary>
        /// nameof keeps the lower case, giving "prev".
        /// </summary>
        public static readonly string prev = nameof(prev);
        public static readonly string PreviousBarcodeUsed = nameof(PreviousBarcodeUsed);
        public static readonly string PreviouslyAddedCasingsAreSaved = nameof(PreviouslyAddedCasingsAreSaved);
        public static readonly string PreviouslyFinalized = nameof(PreviouslyFinalized);
        public static readonly string PreviouslyScanned = nameof(PreviouslyScanned);
        public static readonly string PreviousWorkorders = nameof(PreviousWorkorders);
        public static readonly string Print = nameof(Print);
        public static readonly string PrintCompletedTires = nameof(PrintCompletedTires);
        public static readonly string PrinterConnectIssue = nameof(PrinterConnectIssue);
        public static readonly string PrinterNotSelected = nameof(PrinterNotSelected);
        public static readonly string PrintFinishedGoodsLabelsForNewBarcodes = nameof(PrintFinishedGoodsLabelsForNewBarcodes);
        public static readonly string PrintingLabel = nameof(PrintingLabel);
        public static readonly string PrintingLabels = nameof(PrintingLabels);
        /// <summary>
        /// PrintingWorkOrder is internal.
        /// </summary>
        internal static readonly string PrintingWorkOrder = nameof(PrintingWorkOrder);
        /// <summary>
        /// The value adds the lbl prefix: "lblPrivacyPolicy".
        /// </summary>
        public static readonly string PrivacyPolicy = "lblPrivacyPolicy";
        public static readonly string Processing = nameof(Processing);
        public static readonly string ProcessIncompleteDueToDuplicateBarcodes = nameof(ProcessIncompleteDueToDuplicateBarcodes);
        public static readonly string Production = nameof(Production);
        public static readonly string ProductionDate = nameof(ProductionDate);
        public static readonly string ProductReturnUploadSuccessful = nameof(ProductReturnUploadSuccessful);
        public static readonly string Profile = nameof(Profile);
        public static readonly string ProfileErrorNoActiveTreadDesignsAvailable = nameof(ProfileErrorNoActiveTreadDesignsAvailable);
        public static readonly string ProfileSpecificationBlankDefinition = nameof(ProfileSpecificationBlankDefinition);
        public static readonly string ProfileSpecificationDashDashDefinition = nameof(ProfileSpecificationDashDashDefinition);
        public static readonly string ProfileSpecificationNADefinition = nameof(ProfileSpecificationNADefinition);
        public static readonly string ProfileSpecificationZeroDefinition = nameof(ProfileSpecificationZeroDefinition);
        public static readonly string ProgressHasBeenSaved = nameof(ProgressHasBeenSaved);
        public static readonly string ProgressWillBeLostExitPlantToPlantTransferReceiving = nameof(ProgressWillBeLostExitPlantToPlantTransferReceiving);
        /// <summary>
        /// ScannedTiresWillBeCleared sits among the Progress fields. Its value is just its own
        /// name.
        /// </summary>
        public static readonly string ScannedTiresWillBeCleared = nameof(ScannedTiresWillBeCleared);
        public static readonly string Qty = nameof(Qty);
        public static readonly string QtyOnHand = nameof(QtyOnHand);
        /// <summary>
        /// The Qty and Quantity fields from here to QuantityThreshold are internal except
        /// QtyVarLabel. Code in other assemblies reaches only QtyVarLabel among them.
        /// </summary>
        internal static readonly string QtyVarAscending = nameof(QtyVarAscending);
        internal static readonly string QtyVarDescending = nameof(QtyVarDescending);
        internal static readonly string QtyVariance = nameof(QtyVariance);
        public static readonly string QtyVarLabel = nameof(QtyVarLabel);
        internal static readonly string Quantity = nameof(Quantity);
        internal static readonly string QuantityExceeds9 = nameof(QuantityExceeds9);
        internal static readonly string QuantityMustNotExceed = nameof(QuantityMustNotExceed);
        internal static readonly string QuantityThreshold = nameof(QuantityThreshold);
        public static readonly string Range = nameof(Range);
        public static readonly string RawMaterialsAudit = nameof(RawMaterialsAudit);
        public static readonly string RawMaterialsSummary = nameof(RawMaterialsSummary);
        public static readonly string Reason = nameof(Reason);
        public static readonly string ReassignBarcode = nameof(ReassignBarcode);
        public static readonly string ReassignCasingToNewBarcode = nameof(ReassignCasingToNewBarcode);
        public static readonly string ReassignTreadToCasing = nameof(ReassignTreadToCasing);
        public static readonly string ReceiveCasings = nameof(ReceiveCasings);
        public static readonly string Received = nameof(Received);
        public static readonly string Receiving = nameof(Receiving);
        public static readonly string ReceivingConfirmation = nameof(ReceivingConfirmation);
        public static readonly string ReceivingDetail = nameof(ReceivingDetail);
        public static readonly string ReceivingError = nameof(ReceivingError);
        public static readonly string ReceivingEmailReport = nameof(ReceivingEmailReport);
        public static readonly string ReceivingIncomplete = nameof(ReceivingIncomplete);
        /// <summary>
        /// ReceivingReport and RecentlyUpdated are internal.
        /// </summary>
        internal static readonly string ReceivingReport = nameof(ReceivingReport);
        internal static readonly string RecentlyUpdated = nameof(RecentlyUpdated);
        public static readonly string RecipientEmail = nameof(RecipientEmail);
        public static readonly string RecommendedAbbreviation = nameof(RecommendedAbbreviation);
        public static readonly string RecommendedTreadLegend = nameof(RecommendedTreadLegend);
        /// <summary>
        /// Both Reference and ReferenceNumber hold "Reference#". A # cannot be in an identifier, so
        /// a literal is needed, and the two fields compare equal.
        /// </summary>
        public static readonly string Reference = "Reference#";
        public static readonly string ReferenceNumber = "Reference#";
        public static readonly string RefNo = nameof(RefNo);
        public static readonly string Refresh = nameof(Refresh);
        public static readonly string RefreshCollectionData = nameof(RefreshCollectionData);
        public static readonly string RefreshData = nameof(RefreshData);
        public static readonly string RefreshDataUploadPrompt = nameof(RefreshDataUploadPrompt);
        public static readonly string RefreshDeliveryData = nameof(RefreshDeliveryData);
        public static readonly string RefreshingCollectionData = nameof(RefreshingCollectionData);
        public static readonly string RefreshingDeliveryData = nameof(RefreshingDeliveryData);
        public static readonly string RefreshNoteMessage = nameof(RefreshNoteMessage);
        public static readonly string RefreshWarning = nameof(RefreshWarning);
        public static readonly string Register = nameof(Register);
        public static readonly string Reject = nameof(Reject);
        public static readonly string RejectCause = nameof(RejectCause);
        /// <summary>
        /// nameof gives "RejectCauserequired" with a lower-case r, while RejectCause above holds
        /// "RejectCause".
        /// </summary>
        public static readonly string RejectCauserequired = nameof(RejectCauserequired);
        public static readonly string RejectLastRetreaderRequired = nameof(RejectLastRetreaderRequired);
        public static readonly string RejectComment = nameof(RejectComment);
        public static readonly string Rejected = nameof(Rejected);
        public static readonly string Rejection = nameof(Rejection);
        public static readonly string RejectionStation = nameof(RejectionStation);
        public static readonly string RejectionTime = nameof(RejectionTime);
        public static readonly string RemainingTread = nameof(RemainingTread);
        public static readonly string RemainingTreadDepthRequired = nameof(RemainingTreadDepthRequired);
        public static readonly string RemovalEvaluationIsRequired = nameof(RemovalEvaluationIsRequired);
        /// <summary>
        /// The value adds the lbl prefix: "lblRemovalReason". RemovalReasonIsRequired and
        /// SelectRemovalReason hold their own names.
        /// </summary>
        public static readonly string RemovalReason = "lblRemovalReason";
        public static readonly string RemovalReasonIsRequired = nameof(RemovalReasonIsRequired);
        public static readonly string RemoveCasing = nameof(RemoveCasing);
        public static readonly string RemoveAllCasings = nameof(RemoveAllCasings);
        public static readonly string RemoveAllCasingsConfirmation = nameof(RemoveAllCasingsConfirmation);
        public static readonly string RemoveDeliveryNote = nameof(RemoveDeliveryNote);
        public static readonly string RemoveFromFavourites = nameof(RemoveFromFavourites);
        public static readonly string RemoveNoteMessage = nameof(RemoveNoteMessage);
        public static readonly string RemoveNoteTitle = nameof(RemoveNoteTitle);
        public static readonly string RemoveOverride = nameof(RemoveOverride);
        public static readonly string RemoveOverrideWarningMessage = nameof(RemoveOverrideWarningMessage);
        public static readonly string RemoveRepair = nameof(RemoveRepair);
        public static readonly string RemoveServiceItem = nameof(RemoveServiceItem);
        public static readonly string RemoveTire = nameof(RemoveTire);
        /// <summary>
        /// The value is exactly the identifier text, "RepaiExistsFleetSpecs", because nameof copies
        /// the name letter for letter.
        /// </summary>
        public static readonly string RepaiExistsFleetSpecs = nameof(RepaiExistsFleetSpecs);
        public static readonly string Repair = nameof(Repair);
        public static readonly string RepairDetails = nameof(RepairDetails);
        public static readonly string RepairExceedsMaxFailOrContinue = nameof(RepairExceedsMaxFailOrContinue);
        public static readonly string RepairInstructions = nameof(RepairInstructions);
        public static readonly string RepairNotAllowed = nameof(RepairNotAllowed);
        public static readonly string RepairQuantityrequired = nameof(RepairQuantityrequired);
        public static readonly string Repairrequired = nameof(Repairrequired);
        public static readonly string Repairs = nameof(Repairs);
        public static readonly string Req = nameof(Req);
        public static readonly string ReqDate = nameof(ReqDate);
        public static readonly string ReqDelivery = nameof(ReqDelivery);
        public static readonly string ReqDeliveryDate = nameof(ReqDeliveryDate);
        public static readonly string ReqPCT = nameof(ReqPCT);
        public static readonly string ReqPCTPatternisrequired = nameof(ReqPCTPatternisrequired);
        /// <summary>
        /// ReqPickup is internal, while the other Req fields are public.
        /// </summary>
        internal static readonly string ReqPickup = nameof(ReqPickup);
        public static readonly string ReqTread = nameof(ReqTread);
        public static readonly string RequestedBy = nameof(RequestedBy);
        public static readonly string Request = nameof(Request);
        /// <summary>
        /// Holds "lblRequestedPattern", the same string as the internal lblRequestedPattern above.
        /// This is the only way code outside the assembly can reach that string through this class.
        /// </summary>
        public static readonly string RequestedPattern = "lblRequestedPattern";
        public static readonly string RequestedTreadAscending = nameof(RequestedTreadAscending);
        public static readonly string RequestedTreadDescending = nameof(RequestedTreadDescending);
        public static readonly string RequestedTreadNotAllowed = nameof(RequestedTreadNotAllowed);
        public static readonly string RequestForNewTireProductHasRaisedToServiceDesk = nameof(RequestForNewTireProductHasRaisedToServiceDesk);
        public static readonly string Required = nameof(Required);
        public static readonly string RequiredDataMissing = nameof(RequiredDataMissing);
        public static readonly string RequiredField = nameof(RequiredField);
        public static readonly string RequiredFields = nameof(RequiredFields);
        public static readonly string RequiredFieldsMissingMessage = nameof(RequiredFieldsMissingMessage);
        public static readonly string RequiredFieldsMissingTitle = nameof(RequiredFieldsMissingTitle);
        public static readonly string RequiredUpdateAvailableMobile = nameof(RequiredUpdateAvailableMobile);
        public static readonly string RequiredUpdateAvailableUWP = nameof(RequiredUpdateAvailableUWP);
        public static readonly string RescanTheBarcodeToAttemptToPrint = nameof(RescanTheBarcodeToAttemptToPrint);
        /// <summary>
        /// ResetPassword is internal.
        /// </summary>
        internal static readonly string ResetPassword = nameof(ResetPassword); 
        /// <summary>
        /// The value "lblRestoreCollectionHeader" adds both a prefix and a Header suffix to the
        /// identifier RestoreCollection.
        /// </summary>
        public static readonly string RestoreCollection = "lblRestoreCollectionHeader";
        public static readonly string RetreadBrand = nameof(RetreadBrand);
        public static readonly string RetreadBrandIsRequired = nameof(RetreadBrandIsRequired);
        public static readonly string RetreaderCasingGrades = nameof(RetreaderCasingGrades);
        public static readonly string RetreadItemAscending = nameof(RetreadItemAscending);
        public static readonly string RetreadItemDescending = nameof(RetreadItemDescending);
        /// <summary>
        /// RetreadMappings is internal.
        /// </summary>
        internal static readonly string RetreadMappings = nameof(RetreadMappings);
        public static readonly string RetreadNow = nameof(RetreadNow);
        public static readonly string RetreadOrMoveToWarehouse = nameof(RetreadOrMoveToWarehouse);
        public static readonly string RetreadPattern = nameof(RetreadPattern);
        public static readonly string RetreadPatternIsRequired = nameof(RetreadPatternIsRequired);
        public static readonly string Retreads = nameof(Retreads);
        /// <summary>
        /// The value adds the lbl prefix: "lblRetreadShop".
        /// </summary>
        public static readonly string RetreadShop = "lblRetreadShop";
        public static readonly string Retrievinguserinfo = nameof(Retrievinguserinfo);
        /// <summary>
        /// Return, ReturnDetails, ReturnDate and ReturnedBy are internal, while ReturnSummary after
        /// them is public.
        /// </summary>
        internal static readonly string Return = nameof(Return);
        internal static readonly string ReturnDetails = nameof(ReturnDetails);
        internal static readonly string ReturnDate = nameof(ReturnDate);
        internal static readonly string ReturnedBy = nameof(ReturnedBy);
        public static readonly string ReturnSummary = nameof(ReturnSummary);
        /// <summary>
        /// ReturnToThisPageToSync is internal.
        /// </summary>
        internal static readonly string ReturnToThisPageToSync = nameof(ReturnToThisPageToSync);
        public static readonly string ReturnToCustomer = nameof(ReturnToCustomer);
        public static readonly string ReturnTreadToInventory = nameof(ReturnTreadToInventory);
        public static readonly string ReturnTreadToInventoryMessage = nameof(ReturnTreadToInventoryMessage);
        public static readonly string ReviewConflict = nameof(ReviewConflict);
        public static readonly string ReviewSummary = nameof(ReviewSummary);
        public static readonly string Rework = nameof(Rework);
        public static readonly string ReworkMaterialLossLegend = nameof(ReworkMaterialLossLegend);
        public static readonly string ReworkReason = nameof(ReworkReason);
        public static readonly string Reworks = nameof(Reworks);
        public static readonly string RFID = nameof(RFID);
        /// <summary>
        /// Shaped like BarcodeExistsInAnotherWorkorder above: msg prefix, lower-case "in",
        /// "WorkOrder". The value is "msgRFIDExistsinWorkOrder".
        /// </summary>
        public static readonly string RFIDExistsInAnotherWorkorder = "msgRFIDExistsinWorkOrder";
        public static readonly string RFIDInformationReceived = nameof(RFIDInformationReceived);
        public static readonly string RFIDMustBeHexadecimal = nameof(RFIDMustBeHexadecimal);
        public static readonly string RollQtyVarAscending = nameof(RollQtyVarAscending);
        public static readonly string RollQtyVarDescending = nameof(RollQtyVarDescending);
        public static readonly string RollQuantity = nameof(RollQuantity);
        public static readonly string Rolls = nameof(Rolls);
        public static readonly string RPOCasing = nameof(RPOCasing);
        public static readonly string RTD = nameof(RTD);
        public static readonly string RTDReading1 = nameof(RTDReading1);
        public static readonly string RtdReading1IsRequired = nameof(RtdReading1IsRequired);
        public static readonly string RTDReading2 = nameof(RTDReading2);
        public static readonly string RtdReading2IsRequired = nameof(RtdReading2IsRequired);
        public static readonly string RTDReading3 = nameof(RTDReading3);
        public static readonly string RtdReading3IsRequired = nameof(RtdReading3IsRequired);
        public static readonly string RTDReading4 = nameof(RTDReading4);
        public static readonly string RtdReading4IsRequired = nameof(RtdReading4IsRequired);
        public static readonly string Save = nameof(Save);
        public static readonly string SaveBeforeWorkorder = nameof(SaveBeforeWorkorder);
        public static readonly string SaveChanges = nameof(SaveChanges);
        public static readonly string SaveFailed = nameof(SaveFailed);
        /// <summary>
        /// SaveItem is internal.
        /// </summary>
        internal static readonly string SaveItem = nameof(SaveItem);
        public static readonly string SavePartiallySuccessful = nameof(SavePartiallySuccessful);
        public static readonly string SaveProgress = nameof(SaveProgress);
        public static readonly string Saving = nameof(Saving);
        public static readonly string ScanAgainAfterCurrentProcessIsComplete = nameof(ScanAgainAfterCurrentProcessIsComplete);
        /// <summary>
        /// ScanBarcode and ScanOrAddItem are internal, while ScanEnterBarcode and the other Scan
        /// fields are public.
        /// </summary>
        internal static readonly string ScanBarcode = nameof(ScanBarcode);
        public static readonly string ScanEnterBarcode = nameof(ScanEnterBarcode);
        public static readonly string ScanItemNumber = nameof(ScanItemNumber);

        public static readonly string ScannedCasingsWillBeMarkedReceived = nameof(ScannedCasingsWillBeMarkedReceived);
        public static readonly string ScanNumber = nameof(ScanNumber);
        internal static readonly string ScanOrAddItem = nameof(ScanOrAddItem);
        public static readonly string ScanOrEnterNumber = nameof(ScanOrEnterNumber);
        public static readonly string ScanOrSelectEnterBarcode = nameof(ScanOrSelectEnterBarcode);
        public static readonly string ScanOrTapToAddItem = nameof(ScanOrTapToAddItem);
        public static readonly string ScanOrTapToAddTread = nameof(ScanOrTapToAddTread);
        public static readonly string ScansProcessingWaitText = nameof(ScansProcessingWaitText);
        public static readonly string ScansProcessingWaitTitle = nameof(ScansProcessingWaitTitle);
        public static readonly string ScanToAddItem = nameof(ScanToAddItem);
        public static readonly string ScanToCopy = nameof(ScanToCopy);
        public static readonly string ScanToStart = nameof(ScanToStart);
        public static readonly string ScpBehaviorLabel = nameof(ScpBehaviorLabel);
        public static readonly string ScpBehaviorOptionLeave = nameof(ScpBehaviorOptionLeave);
        public static readonly string ScpBehaviorOptionRetreader = nameof(ScpBehaviorOptionRetreader);
        public static readonly string ScpBehaviorPromptText = nameof(ScpBehaviorPromptText);
        public static readonly string ScpBehaviorPromptTitle = nameof(ScpBehaviorPromptTitle);
        public static readonly string ScpCasingCannotBeLoaded = nameof(ScpCasingCannotBeLoaded);
        public static readonly string Scrap = nameof(Scrap);
        public static readonly string Scrapped = nameof(Scrapped);
        public static readonly string ScrapRuleRequired = nameof(ScrapRuleRequired);
        public static readonly string Search = nameof(Search);
        public static readonly string SearchAccountLocationPrompt = nameof(SearchAccountLocationPrompt);
        public static readonly string SearchError = nameof(SearchError);
        /// <summary>
        /// Searching and SearchResults are internal.
        /// </summary>
        internal static readonly string Searching = nameof(Searching);
        public static readonly string SearchingForBarcodeDuplicates = nameof(SearchingForBarcodeDuplicates);
        public static readonly string SearchOnline = nameof(SearchOnline);
        internal static readonly string SearchResults = nameof(SearchResults);
        /// <summary>
        /// A C# identifier cannot begin with a digit, so values starting "2nd" need literals. The
        /// next two lines do the same.
        /// </summary>
        public static readonly string SecondInspection = "2ndInspection";
        public static readonly string SecondShear = nameof(SecondShear);
        /// <summary>
        /// SecondShearography holds "2ndShearography" and secondSherography holds "2ndSherography".
        /// They differ by one letter, so an ordinal comparison treats them as separate strings, and
        /// SecondShear above holds "SecondShear".
        /// </summary>
        public static readonly string SecondShearography = "2ndShearography";
        public static readonly string secondSherography = "2ndSherography";

        public static readonly string SelectAccount = nameof(SelectAccount);
        public static readonly string SelectAll = nameof(SelectAll);
        public static readonly string SelectAnAction = nameof(SelectAnAction);
        /// <summary>
        /// SelectBrand is internal.
        /// </summary>
        internal static readonly string SelectBrand = nameof(SelectBrand);
        /// <summary>
        /// The value is "lblSelectCasing". SelectedCasing further down holds "SelectedCasing", and
        /// CasingTitleSelect holds "Select Casing"; all three are distinct.
        /// </summary>
        public static readonly string SelectCasing = "lblSelectCasing";
        public static readonly string SelectCollectionLocation = nameof(SelectCollectionLocation);
        public static readonly string SelectCollector = nameof(SelectCollector);
        public static readonly string SelectConfirmToCompleteTheServiceCheckpointRequest = nameof(SelectConfirmToCompleteTheServiceCheckpointRequest);
        public static readonly string SelectDeliveryLocation = nameof(SelectDeliveryLocation);
        public static readonly string SelectDocumentType = nameof(SelectDocumentType);
        public static readonly string SelectDriver = nameof(SelectDriver);
        public static readonly string SelectDuplicate = nameof(SelectDuplicate);

        public static readonly string SelectedCasing = nameof(SelectedCasing);
        public static readonly string SelectExternalDealer = nameof(SelectExternalDealer);
        /// <summary>
        /// SelectFilter, SelectGrade, SelectPrinter and SelectWhichFieldsToDisplayBelow are
        /// internal.
        /// </summary>
        internal static readonly string SelectFilter = nameof(SelectFilter);
        internal static readonly string SelectGrade = nameof(SelectGrade);
        public static readonly string SelectLocation = nameof(SelectLocation);
        internal static readonly string SelectPrinter = nameof(SelectPrinter);
        public static readonly string SelectRemovalReason = nameof(SelectRemovalReason);
        public static readonly string SelectRetreadBrand = nameof(SelectRetreadBrand);
        public static readonly string SelectRetreadPattern = nameof(SelectRetreadPattern);
        public static readonly string SelectScope = nameof(SelectScope);
        public static readonly string SelectSeries = nameof(SelectSeries);
        public static readonly string SelectShop = nameof(SelectShop);
        public static readonly string SelectTreadWidth = nameof(SelectTreadWidth);
        public static readonly string SelectTreadWidthMessage = nameof(SelectTreadWidthMessage);
        internal static readonly string SelectWhichFieldsToDisplayBelow = nameof(SelectWhichFieldsToDisplayBelow);
        /// <summary>
        /// Sending is internal.
        /// </summary>
        internal static readonly string Sending = nameof(Sending);
        public static readonly string SendingToBufferExceptionMessage = nameof(SendingToBufferExceptionMessage);
        public static readonly string SendingToBufferProgressMessage = nameof(SendingToBufferProgressMessage);
        public static readonly string SendingToBufferProgressTitle = nameof(SendingToBufferProgressTitle);
        public static readonly string SeparateByCommaForMultipleEmails = nameof(SeparateByCommaForMultipleEmails);
        public static readonly string SerialNumber = nameof(SerialNumber);
        public static readonly string Series = nameof(Series);
        public static readonly string SeriesIsRequired = nameof(SeriesIsRequired);
        public static readonly string Service = nameof(Service);
        public static readonly string ServiceCheckpoint = nameof(ServiceCheckpoint);
        public static readonly string ServiceItemExists = nameof(ServiceItemExists);
        public static readonly string ServiceItemAlreadyApplied = nameof(ServiceItemAlreadyApplied);
        public static readonly string ServiceDetails = nameof(ServiceDetails);
        /// <summary>
        /// The identifier is plural, but the value is singular and prefixed: "lblSetting".
        /// </summary>
        public static readonly string Settings = "lblSetting";
        public static readonly string SetTreadLengthMessage = nameof(SetTreadLengthMessage);
        public static readonly string SetupComplete = nameof(SetupComplete);
        public static readonly string Shearography = nameof(Shearography);
        public static readonly string ShopName = nameof(ShopName);
        public static readonly string ShopPreferences = nameof(ShopPreferences);
        /// <summary>
        /// ShowAll is internal.
        /// </summary>
        internal static readonly string ShowAll = nameof(ShowAll);
        /// <summary>
        /// ShowDetails holds "SeeWorkOrderDetails", a different verb plus WorkOrder.
        /// WorkOrderDetailsTitle further down holds its own name.
        /// </summary>
        public static readonly string ShowDetails = "SeeWorkOrderDetails";
        public static readonly string SignatureRequired = nameof(SignatureRequired);
        public static readonly string SignHere = nameof(SignHere);
        /// <summary>
        /// SingleFleet is internal, while MultipleFleets is public.
        /// </summary>
        internal static readonly string SingleFleet = nameof(SingleFleet); 
        public static readonly string Site = nameof(Site);
        public static readonly string Size = nameof(Size);
        public static readonly string SizeAscending = nameof(SizeAscending);
        public static readonly string SizeDescending = nameof(SizeDescending);
        public static readonly string Skipped = nameof(Skipped);
        public static readonly string Skiving = nameof(Skiving);
        public static readonly string Sort = nameof(Sort);
        public static readonly string SortBy = nameof(SortBy);
        public static readonly string Sorting = nameof(Sorting);
        public static readonly string SpecialInstructions = nameof(SpecialInstructions);
        public static readonly string Splices = nameof(Splices);
        public static readonly string Spot = nameof(Spot);
        public static readonly string SSRequired = nameof(SSRequired);
        public static readonly string Start = nameof(Start);
        public static readonly string StartDate = nameof(StartDate);
        public static readonly string Started = nameof(Started);
        public static readonly string State = nameof(State);
        public static readonly string StateProvince = nameof(StateProvince);
        public static readonly string Station = nameof(Station);
        public static readonly string StationNo = nameof(StationNo);
        public static readonly string StationNumber = nameof(StationNumber);
        /// <summary>
        /// Stationrequired holds "Stationrequired".
        /// </summary>
        public static readonly string Stationrequired = nameof(Stationrequired);
        /// <summary>
        /// nameof(Stationrequired) yields "Stationrequired" with a lower-case r, so StationRequired
        /// holds that same string rather than "StationRequired". The two fields compare equal.
        /// </summary>
        public static readonly string StationRequired = nameof(Stationrequired);
        public static readonly string Status = nameof(Status);
        public static readonly string StatusAscending = nameof(StatusAscending);
        public static readonly string StatusDescending = nameof(StatusDescending);
        /// <summary>
        /// nameof(Status) gives "Status", so StatusLabel holds the same string as Status above.
        /// </summary>
        public static readonly string StatusLabel = nameof(Status);
        public static readonly string StatusWillNotBeChanged = nameof(StatusWillNotBeChanged);
        public static readonly string StockLevelLow = nameof(StockLevelLow);
        /// <summary>
        /// A literal equal to what lblstocklevelnotdefine yields via nameof. StockLevelNotDefined
        /// and that field compare equal.
        /// </summary>
        public static readonly string StockLevelNotDefined = "lblstocklevelnotdefine";
        public static readonly string StorageLocation = nameof(StorageLocation);
        public static readonly string Store = nameof(Store);
        public static readonly string Subject = nameof(Subject);
        public static readonly string Succeeded = nameof(Succeeded);
        public static readonly string SuggestedRepairs = nameof(SuggestedRepairs);
        public static readonly string SuggestedRepairsNotMade = nameof(SuggestedRepairsNotMade);
        public static readonly string Sync = nameof(Sync);
        public static readonly string SyncAllWorkOrders = nameof(SyncAllWorkOrders);
        public static readonly string SyncMasterData = nameof(SyncMasterData);
        public static readonly string SyncNotice = nameof(SyncNotice);
        
        public static readonly string TableAUsed = nameof(TableAUsed);
        public static readonly string TableBUsed = nameof(TableBUsed);
        public static readonly string TableCUsed = nameof(TableCUsed);
        public static readonly string TableDUsed = nameof(TableDUsed);
        public static readonly string TableEUsed = nameof(TableEUsed);
        public static readonly string TapToDisable = nameof(TapToDisable);
        public static readonly string TerminalLogoutMessage = nameof(TerminalLogoutMessage);
        /// <summary>
        /// The value "lblTermAndCondition" is singular and prefixed.
        /// lblTermAndConditionPopupContent elsewhere holds a longer, separate string.
        /// </summary>
        public static readonly string TermsAndConditions = "lblTermAndCondition";
        public static readonly string TheFollowingBarcodesExistInTheSystem = nameof(TheFollowingBarcodesExistInTheSystem);
        public static readonly string Theme = nameof(Theme);
        public static readonly string ThemeAuto = nameof(ThemeAuto);
        public static readonly string ThemeDark = nameof(ThemeDark);
        public static readonly string ThemeLight = nameof(ThemeLight);
        public static readonly string ThisCasingIsInReconciledStatusAndWasAddedToTheNote = nameof(ThisCasingIsInReconciledStatusAndWasAddedToTheNote);
        public static readonly string ThisCasingHasBeenPreviouslyCompleted = nameof(ThisCasingHasBeenPreviouslyCompleted);
        /// <summary>
        /// Both literals carry more words than their identifiers:
        /// "ThisCasingWasMarkedAsReconciledWouldYouLikeToDeliverIt" here, and
        /// "ThisTireWasMarkedAsReconciledReturnToInventory" two lines down.
        /// </summary>
        public static readonly string ThisCasingWasMarkedAsReconciled = "ThisCasingWasMarkedAsReconciledWouldYouLikeToDeliverIt";
        public static readonly string ThisLocation = nameof(ThisLocation);
        public static readonly string ThisTireWasMarkedAsReconciled = "ThisTireWasMarkedAsReconciledReturnToInventory";
        /// <summary>
        /// ThisWillClearAuditAndScansFromAllUsersAndDevices is internal, as is
        /// ThisWillOnlyPrintForCompletedTires below.
        /// </summary>
        internal static readonly string ThisWillClearAuditAndScansFromAllUsersAndDevices = nameof(ThisWillClearAuditAndScansFromAllUsersAndDevices);
        public static readonly string ThisWillMarkAllLoadedCasingsAsDeliveredThereIsNoReversalOfThisAction = nameof(ThisWillMarkAllLoadedCasingsAsDeliveredThereIsNoReversalOfThisAction);
        internal static readonly string ThisWillOnlyPrintForCompletedTires = nameof(ThisWillOnlyPrintForCompletedTires);
        public static readonly string ThisWillPermanentlyDeleteTheDocument = nameof(ThisWillPermanentlyDeleteTheDocument);
        public static readonly string ThisWillPermanentlyDeleteTheStockToFleetRetreadBarcodesWillNotBeReassigned = nameof(ThisWillPermanentlyDeleteTheStockToFleetRetreadBarcodesWillNotBeReassigned);
        public static readonly string Time = nameof(Time);
        /// <summary>
        /// nameof(Life) yields "Life", so TimesRetreaded holds the same string as the Life field.
        /// </summary>
        public static readonly string TimesRetreaded = nameof(Life);
        /// <summary>
        /// nameof(TimesRetreaded) yields the identifier text "TimesRetreaded", not that field's
        /// value "Life". TimesRetreadedLbl and TimesRetreaded therefore hold different strings.
        /// </summary>
        public static readonly string TimesRetreadedLbl = nameof(TimesRetreaded);
        /// <summary>
        /// nameof copies the all-caps identifier, giving "TIMESRETREADEDAGEEXCEEDS". It matches the
        /// casing style of CASINGAGEEXCEEDS above.
        /// </summary>
        public static readonly string TIMESRETREADEDAGEEXCEEDS = nameof(TIMESRETREADEDAGEEXCEEDS);
        public static readonly string TimesRetreadedRequired = nameof(TimesRetreadedRequired);
        public static readonly string TireBrandListisEmpty = nameof(TireBrandListisEmpty);
        public static readonly string TireBrandRequired = nameof(TireBrandRequired);
        public static readonly string TireCategory = nameof(TireCategory);
        public static readonly string TireCategoryRequired = nameof(TireCategoryRequired);
        public static readonly string TireDetails = nameof(TireDetails);
        public static readonly string TireInquiry = nameof(TireInquiry);
        public static readonly string TireInquiryReport = nameof(TireInquiryReport);
        public static readonly string TireMappings = nameof(TireMappings);
        public static readonly string TirePatternListisEmpty = nameof(TirePatternListisEmpty);
        public static readonly string TirePatternRequired = nameof(TirePatternRequired);
        public static readonly string TireProductAlreadyExists = nameof(TireProductAlreadyExists);
        public static readonly string Tires = nameof(Tires);
        public static readonly string TireSeriesIsRequired = nameof(TireSeriesIsRequired);
        public static readonly string TireSize = nameof(TireSize);
        public static readonly string TireSizeListisEmpty = nameof(TireSizeListisEmpty);
        public static readonly string TireSizeRequired = nameof(TireSizeRequired);
        public static readonly string TireSummary = nameof(TireSummary);
        public static readonly string TireTag = nameof(TireTag);
        public static readonly string TireTagRequired = nameof(TireTagRequired);
        public static readonly string To = nameof(To);
        public static readonly string ToBePrepared = nameof(ToBePrepared);
        /// <summary>
        /// TooManyResultsFoundPleaseRefineYourSearch is internal.
        /// Top100ResultsDisplayedPleaseRefineSearchToNarrowResults a little further down is public.
        /// </summary>
        internal static readonly string TooManyResultsFoundPleaseRefineYourSearch = nameof(TooManyResultsFoundPleaseRefineYourSearch);
        public static readonly string ToPlant = nameof(ToPlant);
        public static readonly string Top100ResultsDisplayedPleaseRefineSearchToNarrowResults = nameof(Top100ResultsDisplayedPleaseRefineSearchToNarrowResults);
        public static readonly string Total = nameof(Total);
        public static readonly string TotalCasings = nameof(TotalCasings);
        public static readonly string TotalExpected = nameof(TotalExpected);
        public static readonly string TotalQty = nameof(TotalQty);
        public static readonly string TotalRepairs = nameof(TotalRepairs);
        public static readonly string TotalRepairsDefinitionInitialInspection = nameof(TotalRepairsDefinitionInitialInspection);
        public static readonly string TotalRepairsDefinitionRepairFinal = nameof(TotalRepairsDefinitionRepairFinal);
        public static readonly string TotalReviewed = nameof(TotalReviewed);
        public static readonly string TotalRollQuantity = nameof(TotalRollQuantity);
        public static readonly string TotalScanned = nameof(TotalScanned);
        public static readonly string TotalUnscanned = nameof(TotalUnscanned);
        public static readonly string TotalUnscannedCasings = nameof(TotalUnscannedCasings);
        public static readonly string TransferCannotBeCompleted = nameof(TransferCannotBeCompleted);
        public static readonly string TransferDate = nameof(TransferDate);
        public static readonly string TransferFrom = nameof(TransferFrom);
        public static readonly string TransferLocation = nameof(TransferLocation);
        public static readonly string TransferNote = nameof(TransferNote);
        /// <summary>
        /// FacilityChangeTransferNote sits among the Transfer fields. It holds its own name,
        /// distinct from the const FacilityChangeTransfer near the top.
        /// </summary>
        public static readonly string FacilityChangeTransferNote = nameof(FacilityChangeTransferNote);
        public static readonly string TransferNoteNumber = nameof(TransferNoteNumber);
        public static readonly string TransferringLocalData = nameof(TransferringLocalData);
        public static readonly string Transfers = nameof(Transfers);
        public static readonly string TransferSuccessfulPrintLabels = nameof(TransferSuccessfulPrintLabels);
        public static readonly string TransferTo = nameof(TransferTo);
        /// <summary>
        /// Translations is internal and holds "Translations". It is unrelated by value to
        /// __TranslationsDownloaded, whose string is "__TRANSLATIONS_DOWNLOADED__".
        /// </summary>
        internal static readonly string Translations = nameof(Translations);
        public static readonly string Tread = nameof(Tread);
        public static readonly string TreadAdded = nameof(TreadAdded);
        public static readonly string TreadAscending = nameof(TreadAscending);
        public static readonly string TreadDescending = nameof(TreadDescending);
        public static readonly string TreadDesign = nameof(TreadDesign);
        public static readonly string TreadLength = nameof(TreadLength);
        public static readonly string TreadPreparation = nameof(TreadPreparation);
        public static readonly string TreadRemaining = nameof(TreadRemaining);
        public static readonly string TreadRemainingReading1 = nameof(TreadRemainingReading1);
        public static readonly string TreadRemainingReading2 = nameof(TreadRemainingReading2);
        public static readonly string TreadRemainingReading3 = nameof(TreadRemainingReading3);
        public static readonly string TreadRemainingReading4 = nameof(TreadRemainingReading4);
        public static readonly string TreadRemainingReadingExceedsOriginalTreadDepth = nameof(TreadRemainingReadingExceedsOriginalTreadDepth);
        /// <summary>
        /// nameof keeps the all-lower-case identifier, giving "treadrubberleftisinsufficient".
        /// </summary>
        public static readonly string treadrubberleftisinsufficient = nameof(treadrubberleftisinsufficient);
        public static readonly string TreadWidth = nameof(TreadWidth);
        public static readonly string TreadWidthToApply = nameof(TreadWidthToApply);
        public static readonly string Type = nameof(Type);
        /// <summary>
        /// TypeBarcodeBelow is internal, while the TypeBarcodeToMark… fields are public.
        /// </summary>
        internal static readonly string TypeBarcodeBelow = nameof(TypeBarcodeBelow);
        public static readonly string TypeBarcodeToMarkCollected = nameof(TypeBarcodeToMarkCollected);
        public static readonly string TypeBarcodeToMarkDelivered = nameof(TypeBarcodeToMarkDelivered);
        public static readonly string TypeBarcodeToMarkLoaded = nameof(TypeBarcodeToMarkLoaded);
        public static readonly string TypeBarcodeToMarkScanned = nameof(TypeBarcodeToMarkScanned);
        public static readonly string TypeOfAdjustment = nameof(TypeOfAdjustment);
        public static readonly string TypeOfAdjustmentIsRequired = nameof(TypeOfAdjustmentIsRequired);
        public static readonly string TypeOfFailure = nameof(TypeOfFailure);
        public static readonly string TypeOfFailureIsRequired = nameof(TypeOfFailureIsRequired);
        public static readonly string UnableToUploadPleaseTryAgain = nameof(UnableToUploadPleaseTryAgain);
        public static readonly string Unauthorized = nameof(Unauthorized);
        public static readonly string UnauthorizedActionMessage = nameof(UnauthorizedActionMessage);
        public static readonly string UncollectedCasingsMessage = nameof(UncollectedCasingsMessage);
        public static readonly string UncollectedCasingsTitle = nameof(UncollectedCasingsTitle);
        public static readonly string UnderReview = nameof(UnderReview);
        public static readonly string UnexpectedError = nameof(UnexpectedError);
        /// <summary>
        /// The identifier says UnexpectedError, but the value is "UnhandledErrorMessage".
        /// UnexpectedError just above holds "UnexpectedError".
        /// </summary>
        public static readonly string UnexpectedErrorMessage = "UnhandledErrorMessage";
        public static readonly string UnitQty = nameof(UnitQty);
        public static readonly string UnitQtyVarAscending = nameof(UnitQtyVarAscending);
        public static readonly string UnitQtyVarDescending = nameof(UnitQtyVarDescending);
        public static readonly string Units = nameof(Units);
        /// <summary>
        /// Units holds "Units", while UnitsTitleCase holds "lblunits", lower case with a prefix,
        /// despite its name.
        /// </summary>
        public static readonly string UnitsTitleCase = "lblunits";
        public static readonly string UnloadChamber = nameof(UnloadChamber);
        public static readonly string UnloadChamberMessage = nameof(UnloadChamberMessage);
        public static readonly string Unloaded = nameof(Unloaded);
        public static readonly string UnsavedChangesWarning = nameof(UnsavedChangesWarning);
        public static readonly string UnsavedWork = nameof(UnsavedWork);
        public static readonly string UnscannedCasingsWillBeMarkedCollected = nameof(UnscannedCasingsWillBeMarkedCollected);
        public static readonly string UnselectAll = nameof(UnselectAll);
        public static readonly string UnsupportedApplication = nameof(UnsupportedApplication);

        public static readonly string UnsyncedChanges = nameof(UnsyncedChanges);

        public static readonly string UnsyncedEntries = nameof(UnsyncedEntries);
        /// <summary>
        /// UnsyncedEntriesLabel is internal, while UnsyncedEntries above is public.
        /// </summary>
        internal static readonly string UnsyncedEntriesLabel = nameof(UnsyncedEntriesLabel);
        public static readonly string Unused = nameof(Unused);
        public static readonly string Update = nameof(Update);
        public static readonly string Uploaded = nameof(Uploaded);
        public static readonly string UpdateApplication = nameof(UpdateApplication);
        public static readonly string UpdateAvailableMessage = nameof(UpdateAvailableMessage);
        public static readonly string UpdateAvailableMobile = nameof(UpdateAvailableMobile);
        public static readonly string UpdateAvailableUWP = nameof(UpdateAvailableUWP);
        public static readonly string UpdateUnusedCasing = nameof(UpdateUnusedCasing);
        public static readonly string UpdatingCasing = nameof(UpdatingCasing);
        public static readonly string UpdatingJobCard = nameof(UpdatingJobCard);
        /// <summary>
        /// UpdateRawMaterials is internal.
        /// </summary>
        internal static readonly string UpdateRawMaterials = nameof(UpdateRawMaterials);
        public static readonly string UploadInProgress = nameof(UploadInProgress);
        public static readonly string UploadNoteMessage = nameof(UploadNoteMessage);
        public static readonly string UploadNoteTitle = nameof(UploadNoteTitle);
        public static readonly string UploadReturn = nameof(UploadReturn);
        /// <summary>
        /// UploadWorkOrder and UseAsIs are internal.
        /// </summary>
        internal static readonly string UploadWorkOrder = nameof(UploadWorkOrder);
        internal static readonly string UseAsIs = nameof(UseAsIs);
        public static readonly string UserDoesNotHaveAStoreAssigned = nameof(UserDoesNotHaveAStoreAssigned);
        /// <summary>
        /// UserFavorites and Username are internal.
        /// </summary>
        internal static readonly string UserFavorites = nameof(UserFavorites);
        internal static readonly string Username = nameof(Username); 
        public static readonly string ValidatingUser = nameof(ValidatingUser);
        public static readonly string ValidationFailure = nameof(ValidationFailure);
        public static readonly string Var = nameof(Var);
        public static readonly string VarAscending = nameof(VarAscending);
        public static readonly string VarDescending = nameof(VarDescending);
        public static readonly string Variance = nameof(Variance);
        /// <summary>
        /// The value "VehicleNumberInWord" adds words to the identifier. VehicleNumberRequired
        /// below holds its own name.
        /// </summary>
        public static readonly string VehicleNumber = "VehicleNumberInWord";
        public static readonly string VehicleNumberRequired = nameof(VehicleNumberRequired);
        /// <summary>
        /// VerifyingLocalDatabase is internal.
        /// </summary>
        internal static readonly string VerifyingLocalDatabase = nameof(VerifyingLocalDatabase);
        public static readonly string ViewExisting = nameof(ViewExisting);
        public static readonly string ViewStock = nameof(ViewStock);
        public static readonly string WanttoCreateEnvelope = nameof(WanttoCreateEnvelope);
        public static readonly string wanttoreject = nameof(wanttoreject);
        public static readonly string Warehouse = nameof(Warehouse);
        public static readonly string Warning = nameof(Warning);
        public static readonly string WarnNavigatingAwayFromBufferMessage = nameof(WarnNavigatingAwayFromBufferMessage);
        public static readonly string Weight = nameof(Weight);
        /// <summary>
        /// WeightMustNotExceed, WeightThreshold and WeightVariance are internal, while
        /// WeightOnHand, WeightVarAscending/Descending and WeightVarLabel are public.
        /// </summary>
        internal static readonly string WeightMustNotExceed = nameof(WeightMustNotExceed); 
        public static readonly string WeightOnHand = nameof(WeightOnHand);
        internal static readonly string WeightThreshold = nameof(WeightThreshold); 
        public static readonly string WeightVarAscending = nameof(WeightVarAscending);
        public static readonly string WeightVarDescending = nameof(WeightVarDescending);
        internal static readonly string WeightVariance = nameof(WeightVariance);
        public static readonly string WeightVarLabel = nameof(WeightVarLabel);
        /// <summary>
        /// Welcome and WelcomeToBasysMobile are internal, while WelcomeToBasysManufacturing is
        /// public.
        /// </summary>
        internal static readonly string Welcome = nameof(Welcome);
        public static readonly string WelcomeToBasysManufacturing = nameof(WelcomeToBasysManufacturing);
        internal static readonly string WelcomeToBasysMobile = nameof(WelcomeToBasysMobile);
        public static readonly string WheelType = nameof(WheelType);
        /// <summary>
        /// Plain words with no prefix, "Aluminum" and, on the next line, "Steel". They are written
        /// as literals rather than nameof, so they would not follow a rename of the fields.
        /// </summary>
        public static readonly string WheelTypeNameAluminum = "Aluminum";
        public static readonly string WheelTypeNameSteel = "Steel";
        public static readonly string Width = nameof(Width);
        public static readonly string WidthIsRequired = nameof(WidthIsRequired);
        public static readonly string Work = nameof(Work);
        public static readonly string WorkItemDirtyConfirmationMessage = nameof(WorkItemDirtyConfirmationMessage);
        public static readonly string WorkOrder = nameof(WorkOrder);
        public static readonly string WorkOrderDetailsTitle = nameof(WorkOrderDetailsTitle);
        public static readonly string WorkOrderLineNumber = nameof(WorkOrderLineNumber);
        public static readonly string WorkOrderNumber = nameof(WorkOrderNumber);
        /// <summary>
        /// WorkOrderType and WorkorderUploadPrompt are internal.
        /// </summary>
        internal static readonly string WorkOrderType = nameof(WorkOrderType);
        internal static readonly string WorkorderUploadPrompt = nameof(WorkorderUploadPrompt);
        public static readonly string WorkStationRequired = nameof(WorkStationRequired);
        public static readonly string Workstations = nameof(Workstations);
        public static readonly string WouldYouLikeToContinuePrompt = nameof(WouldYouLikeToContinuePrompt);
        /// <summary>
        /// WouldYouLikeToExit is internal, while WouldYouLikeToContinuePrompt above is public.
        /// </summary>
        internal static readonly string WouldYouLikeToExit = nameof(WouldYouLikeToExit);
        public static readonly string WrongAccount = nameof(WrongAccount);
        public static readonly string WrongAccountLocation = nameof(WrongAccountLocation);
        public static readonly string WrongSite = nameof(WrongSite);
        public static readonly string WWYY = nameof(WWYY);
        public static readonly string Yes = nameof(Yes);

        /// <summary>
        /// UnsavedChanges holds "UnsavedChanges". UnsavedChangesWarning and UnsavedWork, declared
        /// earlier, hold their own, different names.
        /// </summary>
        public static readonly string UnsavedChanges = nameof(UnsavedChanges);

        public static readonly string YouHaveUnsavedChangesIn = nameof(YouHaveUnsavedChangesIn);

        /// <summary>
        /// A literal identical to the identifier. It matches nameof today but would not change if
        /// the field were renamed.
        /// </summary>
        public static readonly string UnsavedChangesWillBeLostIfYouGoBack = "UnsavedChangesWillBeLostIfYouGoBack";

        public static readonly string YouMustFirstAddALocation = nameof(YouMustFirstAddALocation);
        /// <summary>
        /// Internal like the other internal fields. Only code in the declaring assembly can refer
        /// to it.
        /// </summary>
        internal static readonly string YouMustSyncEntriesPriorToReview = nameof(YouMustSyncEntriesPriorToReview);
    }
}
