/*
 * Lets this page be created with no arguments; it only builds its XAML-defined layout.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

namespace Retread.Mobile.Views.AdjustmentsClaim;

public partial class ClaimFormView : BaseContentPage
{
	public ClaimFormView()
	{
		InitializeComponent();
	}    
}
