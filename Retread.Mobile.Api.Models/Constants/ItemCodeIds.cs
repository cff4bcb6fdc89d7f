/*
 * Defines the item code identifiers as compile-time long constants and adds three predicates
 * deciding, per code, whether a casing value applies, whether a grade is required and whether
 * profile validation runs.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    /// <summary>
    /// This are values that get entered in the ItemCodeId field of the Casing.
    /// </summary>
    public static class ItemCodeIds
    {
        public const long RetreadOnly = 9183603792292403995;
        public const long CapAndCasing = 3559451360333368822;
        public const long RepairOnly = -8951438747468672479;
        public const long CasingCredit = 4366656517089735203;
        public const long Adjustment = -5950305210753552138;
        public const long Scrap = -427251571773930125;
        public const long Bank = -6717263279445848870;
        public const long CasingCreditFinal = 3457974315418629596;
        public const long ServiceOnly = -6678107386585216406;

        /// <summary>
        /// Builds a new list of all nine constants on every call, so callers may change it freely.
        /// </summary>
        public static List<long> GetIds()
        {
            return [RetreadOnly, CapAndCasing, RepairOnly, CasingCredit, Adjustment, Scrap, Bank, CasingCreditFinal, ServiceOnly];
        }

        /// <summary>
        /// Checks the same four codes as RequiresGrade, so the two agree today; editing one does
        /// not change the other.
        /// </summary>
        public static bool IsValidForCasingValue(long id)
        {
            return id == CasingCredit || id == CapAndCasing || id == Bank || id == CasingCreditFinal;
        }

        public static bool RequiresGrade(long id)
        {
            return id == CasingCredit || id == CasingCreditFinal || id == Bank || id == CapAndCasing;
        }

        /// <summary>
        /// Works by exclusion: any id not among these five returns true, including ids defined
        /// nowhere here, such as 0.
        /// </summary>
        public static bool RequiresProfileValidation(long id)
        {
            return !(id == Scrap ||
                     id == CasingCredit ||
                     id == Adjustment ||
                     id == CasingCreditFinal ||
                     id == RepairOnly);
        }
    }
}
