using Retread.Mobile.Mvvm.ViewModels.MoveCasings;

namespace Retread.Mobile.Views.MoveCasings;

public partial class AddEditMoveCasingCasingView : BaseContentPage
{
	/// <summary>
	/// Builds the page without arguments, doing nothing but loading its XAML-defined controls.
	/// </summary>
	public AddEditMoveCasingCasingView()
	{
		this.InitializeComponent();
	}

}
