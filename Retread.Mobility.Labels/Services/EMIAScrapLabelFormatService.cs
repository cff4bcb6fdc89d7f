/*
 * Builds a three-by-six EMIA label for casings flagged PrintNRT, and declines every work order.
 * CreateLabel joins the inherited header and common EMIA elements with the body built here, in
 * that order, and copies the margins from the settings. The body places its text, status lines,
 * barcode and an optional DOT at fixed coordinates.
 */
using System.Collections.Generic;
using System.Linq;

using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
	/// <inheritdoc />
	public class EMIAScrapLabelFormatService : LabelFormatService
	{
		/// <inheritdoc />
		public override int Priority => 1;

		/// <inheritdoc />
		public override bool CanFormatLabel( CasingDetail detail, LabelSettings settings )
		{
			// All three conditions must hold, so a PrintNRT casing with a different region or
			// format is not handled here.
			return ( detail.PrintNRT
					 && settings.LabelRegion == LabelRegion.EMIA
					 && settings.Format      == LabelFormat.ThreeBySix );
		}

		/// <inheritdoc />
		public override bool CanFormatLabel( WorkOrderDetail detail, LabelSettings settings ) { return false; }

		/// <inheritdoc />
		public override Label CreateLabel( CasingDetail detail, LabelSettings settings )
		{
			return new Label
			{
				MarginX = settings.MarginX,
				MarginY = settings.MarginY,
				LabelElements = GenerateFinishedGoodsLabelHeaderSection( detail, settings )
					.Concat( GenerateCommonEMIAFinishedGoodsLabelElements( detail, settings ) )
					.Concat( GenerateFinishedGoodsNrtLabelBody( detail, settings ) )
					.ToList(),
			};
		}

		private IEnumerable<ILabelElement> GenerateFinishedGoodsNrtLabelBody( CasingDetail detail, LabelSettings settings )
		{
			var labelElements = new List<ILabelElement>();

			labelElements.Add( new TextLabelElement( 0, 76, detail.CasingBrandName, TextLabelFontSize.Medium ) );
			labelElements.Add( new TextLabelElement( 0, 83, detail.StageDateString, TextLabelFontSize.Medium ) );
			// A null reason or comment becomes an empty string, so its element is still added.
			labelElements.Add( new TextLabelElement( 0, 111, detail.ScrapReason ?? "", lineSpacing: 2 ) );
			labelElements.Add( new TextLabelElement( 0, 121, detail.NRTComments   ?? "", lineWidth: 34 ) );

			var status            = detail.CasingStatusName ?? string.Empty;
			var secondaryStatus   = detail.CasingSecondaryStatusName ?? string.Empty;
			// The comparison ignores case, so "Pending" also triggers the swap below.
			var isPendingSecondaryStatus =  string.Equals( secondaryStatus, "PENDING", System.StringComparison.OrdinalIgnoreCase );
			var primaryStatusY    = 126;
			var secondaryStatusY  = 137;

			// A PENDING secondary status takes the upper slot at 126, and the primary status drops
			// to 137 at the default size. Otherwise the primary status stays at 126 in ExtraLarge.
			if ( isPendingSecondaryStatus )
			{
				labelElements.Add( new TextLabelElement( 0, primaryStatusY, secondaryStatus, TextLabelFontSize.Xmedium ) );
				labelElements.Add( new TextLabelElement( 0, secondaryStatusY, status ) );
			}
			else
			{
				labelElements.Add( new TextLabelElement( 0, primaryStatusY, status, TextLabelFontSize.ExtraLarge ) );
				labelElements.Add( new TextLabelElement( 0, secondaryStatusY, secondaryStatus ) );
			}

			labelElements.Add( new BarcodeLabelElement( 126, detail.BarcodeNumber, BarcodeLabelSize.Small, 34 ) );

			labelElements.Add( new TextLabelElement( 34, 136, detail.BarcodeNumber ?? "", TextLabelFontSize.Medium ) );
			if ( !string.IsNullOrEmpty( detail.DOT ) )
			{
				// This shares y 76 with the brand name, but is right-aligned. It is added only
				// when DOT is non-empty.
				labelElements.Add( new TextLabelElement( 0, 76, "DOT: " + detail.DOT, TextLabelFontSize.Medium, alignment: TextLabelAlignment.Right ) );
			}

			return labelElements;
		}
	}
}
