/*
 * Picks one label formatter for a casing or work order and returns the label it builds, or builds
 * a fixed test label. Each CreateLabel call asks every formatter in the array whether it can
 * handle the detail and settings, and keeps those that answer yes. It then hands the job to the
 * one with the lowest Priority. The formatter array is set once at construction and never changed,
 * so the same input always gets the same formatter.
 */
using System.Collections.Generic;
using System.Linq;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public class DefaultLabelCreator : ILabelCreator
    {
        /// <summary>
        /// Array order matters when two matching formatters share a Priority, because OrderBy is a
        /// stable sort and the earlier one wins.
        /// </summary>
        private readonly ILabelFormatService[] _labelFormatters;

        /// <summary>
        /// EMIARepairLabelFormatService comes before EMIAAdjustmentLabelFormatService here and both
        /// have Priority 3, so if both match, the repair formatter is chosen over the adjustment
        /// one.
        /// </summary>
        public DefaultLabelCreator()
            : this(new ILabelFormatService[] {
                    new AdjustmentLabelFormatService(),
                    new DefaultLabelFormatService(),
                    new PendingNrtLabelFormatService(),
                    new RepairLabelFormatService(),
                    new PreInspectionLabelFormatService(),
                    new ServiceLabelFormatService(),
                    new DefaultEMIALabelFormatService(),
                    new EMIAScrapLabelFormatService(),
                    new EMIARepairLabelFormatService(),
                    new EMIAAdjustmentLabelFormatService(),
                    new WorkOrderLabelFormatService()
                })
        {
        }

        /// <summary>
        /// The array is stored as given and must not be null, because Where throws
        /// ArgumentNullException on a null source when CreateLabel runs.
        /// </summary>
        public DefaultLabelCreator(ILabelFormatService[] labelFormatters)
        {
            _labelFormatters = labelFormatters;
        }

        public Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            // Lower Priority wins: if formatters with Priority 3 and 4 both match, the one with 3
            // is used. When nothing matches, FirstOrDefault yields null and so does this method.
            var labelFormatter = _labelFormatters.Where(x => x.CanFormatLabel(detail, settings)).OrderBy(x => x.Priority).FirstOrDefault();
            if (labelFormatter is null) return null;
            return labelFormatter.CreateLabel(detail, settings);
        }

        public Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            var labelFormatter = _labelFormatters.Where(x => x.CanFormatLabel(detail, settings)).OrderBy(x => x.Priority)
                .FirstOrDefault();

            if (labelFormatter is null) return null;
            return labelFormatter.CreateLabel(detail, settings);
        }

        /// <summary>
        /// Builds a fixed layout that needs no casing data; only the margins come from settings.
        /// The three Small texts at y 105 all start at x 0, so only their Left, Center and Right
        /// alignment keeps them apart. Seven images run across y 85 in x steps of 10.
        /// </summary>
        public Label CreateTestLabel(LabelSettings settings)
        {
            var label = new Label
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY
            };
            label.LabelElements = new List<ILabelElement>
            {
                new BarcodeLabelElement(10, "1234567890", BarcodeLabelSize.Small),
                new TextLabelElement(0, 20, "1234567890", TextLabelFontSize.Regular),
                new ImageLabelElement(15, 40, Constants.EncodedImages.SelvolorLogo),
                new TextLabelElement(0, 54, "Global", TextLabelFontSize.Large),
                new TextLabelElement(0, 67, "Label Test -1", TextLabelFontSize.ExtraLarge),
                new ImageLabelElement(0, 85, Constants.EncodedImages.Alpine),
                new ImageLabelElement(10, 85, Constants.EncodedImages.Alpine),
                new ImageLabelElement(20, 85, Constants.EncodedImages.Alpine),
                new ImageLabelElement(30, 85, Constants.EncodedImages.Alpine),
                new ImageLabelElement(40, 85, Constants.EncodedImages.Alpine),
                new ImageLabelElement(50, 85, Constants.EncodedImages.Alpine),
                new ImageLabelElement(60, 85, Constants.EncodedImages.Alpine),
                new TextLabelElement(0, 98, "Alignment Test:", TextLabelFontSize.Regular, null, TextLabelAlignment.Left),
                new TextLabelElement(0, 105, "Left", TextLabelFontSize.Small, null, TextLabelAlignment.Left),
                new TextLabelElement(0, 105, "Center", TextLabelFontSize.Small, null, TextLabelAlignment.Center),
                new TextLabelElement(0, 105, "Right", TextLabelFontSize.Small, null, TextLabelAlignment.Right),
                new BarcodeLabelElement(120, "0987654321", BarcodeLabelSize.Large),
                new TextLabelElement(0, 133, "0987654321", TextLabelFontSize.Regular),
            };
            return label;
        }
    }
}
