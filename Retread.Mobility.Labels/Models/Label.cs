using System.Collections.Generic;

namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// A whole label: the margins in millimetres and its elements in print order.
    /// </summary>
    public class Label
    {
        public double MarginX { get; set; }
        public double MarginY { get; set; }
        public List<ILabelElement> LabelElements { get; set; }
    }
}
