/*
 * Builds the settings screen in code: the constructor runs InitializeComponent, sets padding, then
 * replaces Content with a scrolling vertical stack of toggle rows, buttons, labels and links.
 * Every binding gives only a property path and no source, so each one resolves against the page's
 * inherited binding context. The nameof paths keep each binding tied to a SettingsViewModel member
 * through renames. Two helpers build the repeated shapes: a switch row with an optional label, and
 * an underlined tappable label.
 */
using CommunityToolkit.Maui.Behaviors;
using Retread.Mobile.Mvvm.ViewModels.Settings;

namespace Retread.Mobile.Views.Settings;

public partial class SettingsPage : BaseContentPage
{
	public SettingsPage(SettingsViewModel viewModel)
		: base(viewModel, "Settings")
	{
		InitializeComponent();

		Padding = new Thickness(20, 15);

		// Assigning Content after InitializeComponent replaces whatever content the markup set.
		Content = CreateSettingsLayout();
	}

	private static View CreateSettingsLayout()
	{
		var layout = new VerticalStackLayout
		{
			Spacing = 10
		};

		// Each row binds its visibility as a whole, so a false visibility property hides the label
		// and switch together.
		layout.Children.Add(CreateToggleSetting(
			nameof(SettingsViewModel.CameraBarcodeScannerLabel),
			nameof(SettingsViewModel.IsCameraBarcodeScannerEnabled),
			nameof(SettingsViewModel.ToggleCameraBarcodeScannerEnabledCommand),
			nameof(SettingsViewModel.IsCameraScannerAvailable)));

		layout.Children.Add(CreateToggleSetting(
			nameof(SettingsViewModel.RFIDLabel),
			nameof(SettingsViewModel.IsRFIDEnabled),
			nameof(SettingsViewModel.ToggleRFIDEnabledCommand),
			nameof(SettingsViewModel.IsRFIDSettingVisible)));

		layout.Children.Add(CreateToggleSetting(
			nameof(SettingsViewModel.AutoIncrementBarcodeLabel),
			nameof(SettingsViewModel.IsAutoIncrementBarcodeEnabled),
			nameof(SettingsViewModel.ToggleIsAutoIncrementBarcodeEnabledCommand),
			nameof(SettingsViewModel.IsAutoIncrementBarcodeSettingVisible)));

		layout.Children.Add(CreateToggleSetting(
			nameof(SettingsViewModel.DeliveryByClickLabel),
			nameof(SettingsViewModel.IsDeliveryByClickEnabled),
			nameof(SettingsViewModel.ToggleDeliveryByClickEnabledCommand),
			nameof(SettingsViewModel.IsDeliveryByClickSettingVisible)));

		var printLabelButton = new Button();
		printLabelButton.SetBinding(Button.TextProperty, nameof(SettingsViewModel.PrintLabelLabel));
		printLabelButton.SetBinding(Button.CommandProperty, nameof(SettingsViewModel.PrintLabelCommand));
		// The button and the separator below it both bind to HasLabelPrinter, so they appear and
		// disappear as a pair.
		printLabelButton.SetBinding(VisualElement.IsVisibleProperty, nameof(SettingsViewModel.HasLabelPrinter));
		layout.Children.Add(printLabelButton);

		var printLabelSeparator = new BoxView
		{
			HeightRequest = 1
		};
		printLabelSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(SettingsViewModel.HasLabelPrinter));
		layout.Children.Add(printLabelSeparator);

		var appVersionLabel = new Label();
		appVersionLabel.SetBinding(Label.TextProperty, nameof(SettingsViewModel.AppVersionLabel));
		layout.Children.Add(appVersionLabel);

		layout.Children.Add(CreateLink(
			nameof(SettingsViewModel.TermsAndConditionsLabel),
			nameof(SettingsViewModel.OpenTermsAndConditionsCommand)));

		layout.Children.Add(CreateLink(
			nameof(SettingsViewModel.PrivacyPolicyLabel),
			nameof(SettingsViewModel.OpenPrivacyPolicyCommand)));

		var copyrightLabel = new Label();
		copyrightLabel.SetBinding(Label.TextProperty, nameof(SettingsViewModel.CopyrightLabel));
		layout.Children.Add(copyrightLabel);

		var logoutButton = new Button();
		logoutButton.SetBinding(Button.TextProperty, nameof(SettingsViewModel.LogoutLabel));
		logoutButton.SetBinding(Button.CommandProperty, nameof(SettingsViewModel.LogoutCommand));
		layout.Children.Add(logoutButton);

		// The ScrollView keeps the lower items, such as logout, reachable when the stack is taller
		// than the screen.
		return new ScrollView
		{
			Content = layout
		};
	}

	/// <summary>
	/// When labelPath is null, no label is added and column 0 stays empty, while the switch still
	/// sits in the Auto column.
	/// </summary>
	private static View CreateToggleSetting(string? labelPath, string enabledPath, string commandPath, string visiblePath)
	{
		var grid = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto)
			}
		};
		grid.SetBinding(VisualElement.IsVisibleProperty, visiblePath);

		if (labelPath is not null)
		{
			var label = new Label
			{
				VerticalOptions = LayoutOptions.Center
			};
			label.SetBinding(Label.TextProperty, labelPath);
			grid.Add(label, 0, 0);
		}

		var toggle = new Switch
		{
			VerticalOptions = LayoutOptions.Center
		};
		toggle.SetBinding(Switch.IsToggledProperty, enabledPath);

		var toggledBehavior = new EventToCommandBehavior
		{
			EventName = nameof(Switch.Toggled)
		};
		toggledBehavior.SetBinding(EventToCommandBehavior.CommandProperty, commandPath);
		// The command parameter is the switch's own IsToggled, so the command receives the new
		// state. Toggled also fires when the bound value changes from the view model, so the
		// command runs in that case too.
		toggledBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding(nameof(Switch.IsToggled), source: toggle));
		toggle.Behaviors.Add(toggledBehavior);

		grid.Add(toggle, 1, 0);

		return grid;
	}

	private static View CreateLink(string textPath, string commandPath)
	{
		var label = new Label
		{
			TextDecorations = TextDecorations.Underline
		};
		label.SetBinding(Label.TextProperty, textPath);

		var tapGesture = new TapGestureRecognizer();
		// The recognizer binds only the command and no parameter, so a tap invokes the command
		// with a null parameter.
		tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
		label.GestureRecognizers.Add(tapGesture);

		return label;
	}
}
