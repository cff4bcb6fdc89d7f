/*
 * Constructs the summary page by loading its markup-defined layout, then calling on64, on65 and
 * on66 in that order.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.UiEvents;
using Retread.Mobile.Utilities.DependencyInjection;
using Retread.Mobile.Utilities.Helpers;
using Retread.Mobile.Utilities.Plugins;
using Retread.Mobile.Utilities.UiEvents;

namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTSummaryView : BaseContentPage
{
	public PendingNRTSummaryView()
	{
		// Builds the page's XAML-declared elements, so it runs before the three calls that follow.
		InitializeComponent();
		on64();
		on65();
		on66();
	}
}
