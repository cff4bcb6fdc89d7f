/*
 * Constructs the receiving email page from its compiled XAML, logging any load failure before
 * rethrowing it.
 */
#nullable disable

using BarcodeScanner.Mobile;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Xaml;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Views.Receiving;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReceivingEmailView : BaseContentPage
{
	private ReceivingEmailView view;
	private MultiLineTextFormField recipientsFormField;
	private MultiLineTextFormField subjectFormField;
	private MultiLineTextFormField commentsFormField;

	public ReceivingEmailView()
	{
		try 
		{
			InitializeComponent();
		}
		catch (global::System.Exception ex)
		{
			// When Global.Logger is null the failure goes unlogged but is still rethrown, and the
			// bare throw keeps the original stack trace.
			Global.Logger?.LogError(ex, ex.Message);
			throw;
		}	
	}
	
}
