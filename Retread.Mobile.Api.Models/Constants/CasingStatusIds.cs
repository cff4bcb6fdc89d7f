/*
 * Names every casing status identifier as a static read-only long, one field per status:
 * collection and receiving, shop stages that mostly come as Started and Completed pairs, stock and
 * review states, delivery and transfer, and outcomes such as Scrapped, Rework or Missing. The
 * values are spread over the whole signed range in no order, so code should compare them by
 * equality only and can't infer stage order from them. Because they are static readonly rather
 * than const, they can't serve as switch case labels or attribute arguments, unlike the const
 * values in ItemCodeIds.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    /// <summary>
    /// This are values that get entered in the CasingStatusTypeId field of the Casing.
    /// </summary>
    public static class CasingStatusIds
    {
        public static readonly long WaitingCollection = 6646394211227487367;
        public static readonly long Collected = 1475506553763856802;
        /// <summary>
        /// Received is negative and WaitingCollection positive, so Received &lt; WaitingCollection
        /// even though the names suggest a later step; sorting or range checks on these ids give no
        /// stage order.
        /// </summary>
        public static readonly long Received = -9209973884371943820;
        public static readonly long InitialInspectionStarted = -6356895167554998575;
        /// <summary>
        /// Most shop stages get a Started field in this block and a Completed counterpart further
        /// down, such as ShearographyStarted and ShearographyCompleted, so testing whether a casing
        /// is anywhere in a stage means naming both.
        /// </summary>
        public static readonly long ShearographyStarted = 60165675021017973;
        public static readonly long BuffingStarted = 8839923840111921883;
        public static readonly long SkivingStarted = 1271525067451807448;
        public static readonly long RepairStarted = -5448055015208967822;
        /// <summary>
        /// Cementing has no Started or Completed twin, unlike its neighbours.
        /// </summary>
        public static readonly long Cementing = 1980142143625355814;
        public static readonly long BuildingStarted = -4358877531490779740;
        public static readonly long EnvelopingStarted = -4260605243493311294;
        public static readonly long CuringStarted = 6621619609521765162;
        public static readonly long FinalInspectionStarted = 6634409138743058782;
        public static readonly long WaitingDelivery = 1274208367482282059;
        public static readonly long Delivered = -7340382341257740286;
        /// <summary>
        /// From here the Completed halves of the earlier pairs follow, interleaved with stock
        /// states such as InitialInspectedStock and RepairedStock.
        /// </summary>
        public static readonly long InitialInspectedStock = -1941768908462682094;
        public static readonly long InitialInspectionCompleted = 3265572896818296795;
        public static readonly long ShearographyCompleted = 6799681037524865470;
        public static readonly long BuffingCompleted = -5010469923989301512;
        public static readonly long SkivingCompleted = -6879943531775832791;
        public static readonly long RepairedStock = -7490860112866826299;
        /// <summary>
        /// Spelled RepairedCompleted, not RepairCompleted, yet it pairs with RepairStarted by
        /// position.
        /// </summary>
        public static readonly long RepairedCompleted = -5514335529934168427;
        public static readonly long TreadPreparationStarted = -2558624128079599761;
        public static readonly long TreadPreparationCompleted = -664653359558282819;
        public static readonly long BuildingCompleted = -4044281645823104297;
        public static readonly long EnvelopingCompleted = 6099687009631944483;
        public static readonly long CuringCompleted = -4132306346031418920;
        public static readonly long FinalInspectedStock = 2869816631979232715;
        public static readonly long Rework = 3463544391044655732;
        public static readonly long FinalInspectionCompleted = 4498737146420062209;
        public static readonly long Scrapped = 2790268816618852377;
        public static readonly long InDelivery = 5889837341955754771;
        public static readonly long RejectedStock = -2338035425889177764;
        public static readonly long Missing = -1973881256812186752;

        /// <summary>
        /// Extrusion, hot extrusion and hot press each have their own Started and Completed pair,
        /// distinct from the shop stages above.
        /// </summary>
        public static readonly long ExtrusionStarted = 8708290080857589672;
        public static readonly long ExtrusionCompleted = 3060241712066766986;

        public static readonly long ProductionOrderStarted = 5733238396047107222;

        public static readonly long ExtrusionHotStarted = 1748086389613890151;
        public static readonly long ExtrusionHotCompleted = -2902024896266205649;

        public static readonly long PressHotStarted = 8508627311475985261;
        public static readonly long PressHotCompleted = 1289272587867118278;

        public static readonly long ChamberLoaded = -4930366140753632932;

        /// <summary>
        /// The second shearography and second inspection statuses are separate ids from the first
        /// ones, so a check for ShearographyStarted does not match SecondShearographyStarted.
        /// </summary>
        public static readonly long SecondShearographyStarted = 2652789266757782118;
        public static readonly long SecondShearographyCompleted = -3862714110791744031;
        public static readonly long ReturnToCustomer = -2017499007879696305;

        public static readonly long PendingReview = 3863407066123510533;
        public static readonly long CreditApproved = -2688632481963809023;
        public static readonly long DesignatedForProduction = 6779855869123538082;
        public static readonly long AdjustmentApproved = 7143228082815694072;

        public static readonly long SecondInspectionStarted = 3399414987028640052;
        public static readonly long SecondInspectionCompleted = 7071953299480373019;

        public static readonly long Reconciled = 7002667000083468535;
        public static readonly long PlantTransferred = 3695354590002212338;

        public static readonly long PreInspectionStarted = 169742297290675683;
        public static readonly long PreInspectionCompleted = 212582846450196774;
        public static readonly long UseAsIs = 713596973398075556;

        public static readonly long InTransit = 2976755161041414006;
        public static readonly long Transferred = 4954215232999457162;

        public static readonly long ServiceStarted = 5559411969122450764;
        public static readonly long ServiceCompleted = 8700064784036169340;
    }
}
