/*
 * Int label formats; Intermec is 0, so it is the default.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum LabelFormat : int
    {
        Intermec = 0,
        ZPL = 1,
        ZPL_EU = 2
    }
}
