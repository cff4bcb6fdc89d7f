/*
 * Creates the claim form page, loading its XAML layout before storing the supplied view model.
 */
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

namespace Retread.Mobile.Views.AdjustmentsClaim
{
	public partial class ClaimFormView : BaseContentPage<ClaimFormViewModel>
	{
		public ClaimFormView(ClaimFormViewModel viewModel)
		{
			InitializeComponent();

			ViewModel = viewModel;
		}
	}
}
