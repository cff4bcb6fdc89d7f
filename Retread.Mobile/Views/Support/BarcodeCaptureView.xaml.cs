/*
 * Page code-behind that builds its XAML-defined layout when constructed.
 */
namespace Retread.Mobile.Views.Support;
using Mvvm.Services;

public partial class BarcodeCaptureView : BaseContentPage
{
	/// <summary>
	/// The base page gets the navigation service before InitializeComponent runs.
	/// </summary>
	public BarcodeCaptureView(INavigationService navigationService) : base(navigationService)
            => InitializeComponent();
}
