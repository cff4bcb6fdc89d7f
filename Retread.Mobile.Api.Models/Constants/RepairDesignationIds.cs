/*
 * Byte repair designation ids whose display text is held in Description attributes, so renaming a
 * member leaves its text unchanged; NotIdentified is 0, so it is the default.
 */
using System.ComponentModel;

namespace Retread.Mobile.Api.Models.Constants
{
    public enum RepairDesignationIds : byte
    {
        [Description("Not Identified")]
        NotIdentified = 0,

        [Description("No Repair Required/Use As-Is (Collection)")]
        UseAsIsCollection = 1,

        [Description("No Repair Required/Use As-Is (Plant)")]
        UseAsIsPlant = 2,

        [Description("No Repair Required/Use As-Is (Store)")]
        UseAsIsStore = 3
    }
}
