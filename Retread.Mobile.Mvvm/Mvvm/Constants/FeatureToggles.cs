/*
 * Holds the underscore-separated string names of feature toggles, one static readonly field per
 * toggle, in one class that only this assembly can reach. The string value is the toggle's name,
 * so renaming a field leaves the toggle unchanged, while editing the string gives it a different
 * name. In several entries the field name and its string are worded differently, so a search for
 * one will not find the other. Because the fields are static readonly rather than const, they
 * cannot be used as switch case labels or attribute arguments.
 */
namespace Retread.Mobile.Mvvm.Constants;

internal static class FeatureToggles
{
    /// <summary>
    /// Fields are kept in alphabetical order by field name, which makes a duplicate or a missing
    /// toggle easy to spot when adding one.
    /// </summary>
    public static readonly string AllowTireSizeGradeConfiguration = "Allow_Tire_Size_Grade_Configuration";
    /// <summary>
    /// The field name reads 32 while the string separates the digits as 3_2.
    /// </summary>
    public static readonly string CasingValue32Validation = "Casing_Value_3_2_Validation";
    public static readonly string DefaultLifeToNull = "Default_Life_To_Null";
    public static readonly string DefaultPeerToPeerToOff = "Default_Peer_To_Peer_To_Off";
    public static readonly string DefaultToCollection = "Default_To_Collection";
    public static readonly string DisableDamageTypeField = "Disable_DamageType_Field";
    public static readonly string DisablePercentAdjustmentDueOverride = "Disable_PercentAdjustmentDue_Override";
    /// <summary>
    /// The field name ends in RuleSet, but the string ends at On_Claim.
    /// </summary>
    public static readonly string DisableRetreadBrandOnClaimRuleSet = "Disable_RetreadBrand_On_Claim";
    /// <summary>
    /// This toggle and SetDefaultTreadLengthAndBuffCircumference further down are separate keys,
    /// though both concern tread length and buff circumference.
    /// </summary>
    public static readonly string DoNotSetBuffCircumferenceWithTreadLength = "Do_Not_Set_Buff_Circumference_With_Tread_Length";
    public static readonly string EnableFullRepairListForClaimOption = "Enable_FullRepairListForClaim_Option";
    public static readonly string FieldsRequiredForSCP = "Fields_Required_For_SCP";
    public static readonly string HideAddCasingOption = "Hide_AddCasing_Option";
    public static readonly string HideInflationTestField = "Hide_InflationTest_Field";
    public static readonly string HideIsRegroovedField = "Hide_IsRegrooved_Field";
    public static readonly string HideLabelingField = "Hide_Labeling_Field";
    public static readonly string HideLoadIndexAndSpeedField = "Hide_LoadIndex_And_Speed_Field";
    /// <summary>
    /// The string names only a move-to-stock button, with no mention of the rejection details
    /// dialog in the field name.
    /// </summary>
    public static readonly string HideMoveToStockInRejectionDetailsDialog = "Hide_Move_To_Stock_Button";
    public static readonly string HideNewBarcodeField = "Hide_NewBarcode_Field";
    public static readonly string HideNewSerialNumberField = "Hide_NewSerialNumber_Field";
    public static readonly string HidePassFailToggleOption = "Hide_PassFailToggle_Option";
    public static readonly string HidePrinterIconInHeader = "Hide_Printer_Icon_in_Header";
    public static readonly string HideRemovalReasonField = "Hide_RemovalReason_Field";
    public static readonly string HideRetreadBrandField = "Hide_RetreadBrand_Field";
    public static readonly string HideRetreadPatternField = "Hide_RetreadPattern_Field";
    /// <summary>
    /// The field says ReturnToInventory while the string says MoveToStock; the same holds for the
    /// next entry.
    /// </summary>
    public static readonly string HideReturnToInventoryAtFinal = "Hide_MoveToStockAtFinal_Option";
    public static readonly string HideReturnToInventoryAtRepair = "Hide_MoveToStockAtRepair_Option";
    public static readonly string HideSecondShearField = "Hide_SecondShear_Field";
    /// <summary>
    /// The field name ends in Enabled, but the string ends in _Option.
    /// </summary>
    public static readonly string HideSendToBufferEnabled = "Hide_SendToBuffer_Option";
    public static readonly string HideSerialNumberField = "Hide_SerialNumber_Field";
    public static readonly string HideSidewallVeneerField = "Hide_SidewallVeneer_Field";
    /// <summary>
    /// The field name spells Unsused where the string spells Unused; only the string is the
    /// toggle's name.
    /// </summary>
    public static readonly string HideStandardUnsusedNAFields = "Hide_Standard_Unused_NA_fields";
    public static readonly string HideTimesRetreadedField = "Hide_TimesRetreaded_Field";
    public static readonly string LimitReworkReasons = "Limit_Rework_Reasons";
    /// <summary>
    /// The string uses the digit 7 where the field name spells out Seven.
    /// </summary>
    public static readonly string RequestedDeliveryDateSevenDays = "Requested_Delivery_Date_7_days";
    public static readonly string RequireDotAgeField = "Require_DOTAge_Field";
    public static readonly string RequireLastRetreadedInfoFields = "Require_Last_Retreaded_Info_Fields";
    public static readonly string RequireRemainingTreadDepthField = "Require_RemainingTreadDepth_Field";
    public static readonly string RequireRequestedTreadPatternField = "Require_RequestedTreadPattern_Field";
    public static readonly string RequireSeriesFieldInManufacturing = "Require_Series_Field_In_Manufacturing";
    public static readonly string RestrictBarcodeLenghtToNineDigits = "Restrict_Barcode_Lenght_To_NineDigits";
    public static readonly string RestrictCasingGrade = "Restrict_Casing_Grade";
    public static readonly string RestrictPlantSelectionMOB = "Restrict_Plant_Selection_MOB";
    public static readonly string SeparateReworkFromRerun = "Separate_Rework_From_Rerun";
    public static readonly string SetDefaultTreadLengthAndBuffCircumference = "Set_Default_Tread_Length_And_Buff_Circumference";
    /// <summary>
    /// The field name adds Option, but the string does not.
    /// </summary>
    public static readonly string SetDefaultTreadLengthOption = "Set_Default_Tread_Length";
    public static readonly string ShowClassificationsAtRepairSummary = "Show_Classifications_At_Repair_Summary";
    public static readonly string ShowCollectionTypeSelection = "Show_Collection_Type_Selection";
    public static readonly string ShowDOTFields = "Show_DOT_Fields";
    public static readonly string ShowMountStatus = "Show_Mount_Status";
    /// <summary>
    /// The string ends in _Option, but the field name does not.
    /// </summary>
    public static readonly string ShowNationalAccountForClaimCustomer = "Show_NationalAccountForClaimCustomer_Option";
    public static readonly string ShowWorkOrderLineNumberInHeader = "Show_WorkOrder_Line_Number_in_Header";
    public static readonly string UseDamageCategoryAtRejection = "Use_DamageCategory_At_Rejection";
    public static readonly string UseDefaultEndOfLifeTreadDepthValue = "Use_Default_EndOfLifeTreadDepth_Value";
}
