/*
 * Binds the casing details page's controls to its view model in code, not markup. The view model
 * becomes the page's binding context before the controls are built, so every later binding path
 * resolves against it. Each validation message control takes an entry of the view model's Errors
 * indexer as its own context. Clear buttons show only while a selection exists, and brand
 * selection is enabled only once a tire size is set.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointCasingDetailsView : BaseContentPage
{
	public ServiceCheckpointCasingDetailsView(ServiceCheckpointCasingDetailsViewModel serviceCheckpointCasingDetailsViewModel)
	{
		// Set before InitializeComponent so the controls it creates inherit the view model as
		// their context.
		BindingContext = serviceCheckpointCasingDetailsViewModel;

		InitializeComponent();

		// DOT age
		_DotAgeValidationMessage.SetBinding(BindingContextProperty, "Errors[DotAge]");
		_ClearDotAge.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.ClearDotAgeCommand));
		_DotAge.SetBinding(InputView.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.DotAge));
		_ValidDotAgeCharacters.SetBinding(InputView.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.ValidDotAgeCharacters));

		// Tire size
		_TireSizeLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.TireSizeLabel));
		_TireSizeValue.SetBinding(InputView.TextProperty, "SelectedTireSize.Name");
		// Indexed path: the message control's context becomes the Errors entry keyed by
		// SelectedTireSize, and its own bindings read that entry.
		_TireSizeValidationMessage.SetBinding(BindingContextProperty, "Errors[SelectedTireSize]");
		_SelectTireSize.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectTireSizeCommand));
		_ClearTireSize.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.ClearTireSizeCommand));
		// IsNotNullConverter hides the clear button while SelectedTireSize is null.
		_ClearTireSize.SetBinding(IsVisibleProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectedTireSize), converter: new IsNotNullConverter());

		// Tire brand
		_TireBrandLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.TireBrandLabel));
		_TireBrandValue.SetBinding(InputView.TextProperty, "SelectedTireBrand.Name");
		_TireBrandValidationMessage.SetBinding(BindingContextProperty, "Errors[SelectedTireBrand]");
		_SelectTireBrand.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectTireBrandCommand));
		_ClearTireBrand.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.ClearTireBrandCommand));
		_ClearTireBrand.SetBinding(IsVisibleProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectedTireBrand), converter: new IsNotNullConverter());
		// Brand selection stays disabled until a tire size is chosen, because this binding reads
		// SelectedTireSize, not the brand.
		_SelectTireBrand.SetBinding(IsEnabledProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectedTireSize), converter: new IsNotNullConverter());

		// Tire series
		_TireSeriesLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.TireSeriesLabel));
		// Dotted path shows the selected series' Name, matching the size and brand fields.
		_TireSeriesValue.SetBinding(InputView.TextProperty, "SelectedTireSeries.Name");
		_TireSeriesValidationMessage.SetBinding(BindingContextProperty, "Errors[SelectedTireSeries]");
	}
}
