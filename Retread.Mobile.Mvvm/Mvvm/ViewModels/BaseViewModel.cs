using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// Defines common functionality for classes that represent a particular view of the application.
/// </summary>
public partial class BaseViewModel : ObservableObject, IBaseViewModel
{
	public BaseViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
	{
		NavigationService = navigationService;
		LocalizationManager = localizationManager;
	}

	protected INavigationService NavigationService { get; }
	protected ILocalizationManager LocalizationManager { get; }

	[ObservableProperty]
	private bool _isBusy;

	[ObservableProperty]
	private string _busyTitle;

	[ObservableProperty]
	private string _busyMessage;

	[ObservableProperty]
	private string _pageTitle;


	/// <summary>
	/// Busy stays on until OnNavigatedTo clears it, so overrides must call both base methods.
	/// </summary>
	public virtual Task<bool> OnNavigatingTo(object parameter)
	{
		IsBusy = true;
		BusyMessage = LocalizationManager.GetString(MessageKeys.Loading);
		
		return Task.FromResult(true);
	}
	/// <summary>
	/// Only backward navigation can be refused. The prompt appears only when tracking is on and
	/// something changed, and false keeps the user on the screen.
	/// </summary>
	public virtual async Task<bool> OnNavigatingFrom(bool isForwardNavigation)
	{
		// If we are navigating forward, there is nothing to do, forward navigation should always be allowed by default
		if (isForwardNavigation)
			return true;
		
		// Otherwise, we are navigating backwards, so if changes are being tracked and this entity
		// has unsaved changes, prompt the user to either navigate away and lose changes, or stay and retain the unsaved changes
		return !IsTrackingChanges || !IsDirty || await NavigationService.ShowConfirmationAsync(
			LocalizationManager.GetString(MessageKeys.UnsavedChangesWarning), 
			LocalizationManager.GetString(MessageKeys.Warning), 
			LocalizationManager.GetString(MessageKeys.Continue),
			LocalizationManager.GetString(MessageKeys.lblCancel));
	}
	public virtual Task OnNavigatedTo()
	{
		IsBusy = false;
		return Task.CompletedTask;
	}

	/// <summary>
	/// The toolkit generates GoBackCommand from this method.
	/// </summary>
	[RelayCommand]
	protected virtual Task GoBackAsync()
	{
		return NavigationService.PopAsync(true);
	}


	/// <summary>
	/// Derived screens override this to exclude their own display-only properties. It is searched
	/// on every property change.
	/// </summary>
	protected virtual IEnumerable<string> ChangeTrackingIgnoredProperties { get; } = new List<string>
	{
		nameof(IsBusy),
		nameof(IsDirty),
		nameof(IsTrackingChanges)
	};

	protected bool IsTrackingChanges { get; private set; }
	public bool IsDirty { get; private set; }

	/// <summary>
	/// Call this method in derived classes to enable tracking "dirty" property changes.
	/// This allows you to differentiate between properties populated during initial load,
	/// and changes made later by the user. If any changes are made after the call to 
	/// <see cref="StartTrackingChanges" />, the <see cref="IsDirty" />  property will be set
	/// to true.
	/// </summary>
	/// <remarks>This method is different from the BeginEdit() / EndEdit() methods found
	/// in WPF. The dirty state tracking in this method does not allow for an "undo" / "cancel." 
	/// We currently do not have a need for such a behavior, but if such a need arises, we would
	/// could expand tracking to store the original values in a dictionary indexed by property
	/// name. Then on CancelEdit, we could iterate over each tracked property, set the 
	/// property value back to the original value.  Of course this would also require
	/// disabling the property change notification events in order to prevent the original value
	/// from being treated as a dirty state. Ideally, we wouldn't want to reinvent the wheel, but 
	/// the BeginEdit() / EndEdit() form WPF are part of the DataBinding library which we are not
	/// including in this solution. If anyone wants to use it, it can be found in in the PresentationFramework.dll
	/// or in Mono at https://github.com/mono/mono/tree/master/mcs/class/System/System.ComponentModel/IEditableObject.cs</remarks>
	public virtual void StartTrackingChanges()
	{
		// If we are already trackin changes, there is nothing more to do
		if (IsTrackingChanges)
			return;

		//  If we haven't started dirty tracking yet, start it
		IsTrackingChanges = true;
		IsDirty = false;
	}

	/// <summary>
	/// Call this method in derived classes to disable tracking "dirty" property changes.
	/// </summary>
	public virtual void StopTrackingChanges()
	{
		IsTrackingChanges = false;
		IsDirty = false;
	}

	/// <summary>
	/// Runs for every change notification, including the generated ones. The toolkit's setters
	/// raise it only when the value actually differs. BusyTitle, BusyMessage and PageTitle are not
	/// in the ignored list, so setting them after tracking starts marks the screen dirty. A null
	/// property name (all properties changed) is never in the list, so it also marks dirty.
	/// </summary>
	protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
	{
		// If we are tracking changed and this is not a property
		// that we are specifically ignoring, flag it as a dirty state
		if (IsTrackingChanges && !ChangeTrackingIgnoredProperties.Contains(e.PropertyName))
			IsDirty = true;

		// Dirty is set before listeners are notified, so handlers of this change already see the
		// new IsDirty.
		base.OnPropertyChanged(e);
	}
}
