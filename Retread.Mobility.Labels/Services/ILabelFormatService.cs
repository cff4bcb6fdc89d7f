using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    /// <summary>
    /// One label layout; among those that can format a detail, the lowest Priority wins.
    /// </summary>
    public interface ILabelFormatService
    {
        int Priority { get; }
        bool CanFormatLabel(CasingDetail detail, LabelSettings settings);
        bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings);
        Label CreateLabel(CasingDetail detail, LabelSettings settings);
        Label CreateLabel(WorkOrderDetail detail, LabelSettings settings);
    }
}
