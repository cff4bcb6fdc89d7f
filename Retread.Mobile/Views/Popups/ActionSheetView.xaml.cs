/*
 * Shows an ActionSheetViewModel as a popup that closes with the key the view model reports through
 * Finished.
 */
using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.ViewModels.Popups;

namespace Retread.Mobile.Views.Popups;

public partial class ActionSheetView : Popup
{
	public ActionSheetView(ActionSheetViewModel actionSheetViewModel)
	{
		InitializeComponent();

		BindingContext = actionSheetViewModel;

		// The handler is removed on the first Finished, so a later one does not reach this popup.
		actionSheetViewModel.Finished += OnFinished;
	}

	/// <summary>
	/// Closes with the chosen action's key, or MessageKeys.lblCancel.
	/// </summary>
	private void OnFinished(object? sender, string actionKey)
	{
		((ActionSheetViewModel)BindingContext).Finished -= OnFinished;

		Close(actionKey);
	}
}
