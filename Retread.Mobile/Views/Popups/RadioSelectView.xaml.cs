using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.ViewModels.Popups;

namespace Retread.Mobile.Views.Popups;

public partial class RadioSelectView : Popup
{
	public RadioSelectView(RadioSelectViewModel radioSelectViewModel)
	{
		InitializeComponent();

		BindingContext = radioSelectViewModel;

		// The popup closes only through this event, since tapping outside is disabled in the
		// markup.
		radioSelectViewModel.Finished += OnFinished;
	}

	/// <summary>
	/// Closes with the selected option's key, or null when none is selected.
	/// </summary>
	private void OnFinished(object? sender, string optionKey)
	{
		((RadioSelectViewModel)BindingContext).Finished -= OnFinished;

		Close(optionKey);
	}
}
