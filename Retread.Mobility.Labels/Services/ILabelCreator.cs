/*
 * Builds a Label from a casing detail, from a work-order detail or as a test label, laid out with
 * the given LabelSettings.
 */
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public interface ILabelCreator
    {
        Label CreateLabel(CasingDetail detail, LabelSettings settings);
        Label CreateLabel(WorkOrderDetail detail, LabelSettings settings);
        Label CreateTestLabel(LabelSettings settings);
    }
}
