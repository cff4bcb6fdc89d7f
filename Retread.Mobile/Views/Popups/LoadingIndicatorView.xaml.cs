/*
 * Popup bound to the given view model that closes itself when the view model raises Finished.
 */
using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.ViewModels.Popups;

namespace Retread.Mobile.Views.Popups;

public partial class LoadingIndicatorView : Popup
{
	public LoadingIndicatorView(LoadingIndicatorViewModel loadingIndicatorViewModel)
	{
		InitializeComponent();

        BindingContext = loadingIndicatorViewModel;

        loadingIndicatorViewModel.Finished += OnFinished;
	}

    private void OnFinished(object? sender,
                            EventArgs           e)
    {
        ((LoadingIndicatorViewModel)BindingContext).Finished -= OnFinished;

        // The handler is removed first, so a later Finished no longer reaches this popup.
        Close();
    }
}
