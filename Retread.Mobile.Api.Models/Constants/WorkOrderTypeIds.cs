/*
 * Short work order type ids 100–102; the default value 0 names no type.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum WorkOrderTypeIds : short
    {
        Standard = 100,
        Stock = 101,
        Acquisition = 102
    }
}
