/*
 * Builds the password-change page in code. It has two password entries bound two-way to Password
 * and ConfirmPassword, each followed by an error label whose text and visibility come from the
 * matching Errors entry through converters. Between the two entries it lists items from
 * PasswordRules, and after them it adds an update button and a status label. The button's command
 * is enabled through a multi-binding over not-busy, both fields being non-blank, and IsValid.
 */
namespace Retread.Mobile.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;

/// <summary>Represents the update password view.</summary>
[XamlFilePath("Views/UpdatePasswordView.xaml")]
public partial class UpdatePasswordView : BaseContentPage
{
	/// <summary>
	/// Font family set on the key glyph span in each caption.
	/// </summary>
	private const string GlyphFontFamily = "FontAwesomeSolid";

	/// <summary>
	/// The order of calls to contentLayout.Children.Add is the top-to-bottom order on screen.
	/// </summary>
	private void InitializeComponent()
	{
		NavigationPage.SetHasBackButton(this, false);
		NavigationPage.SetHasNavigationBar(this, false);

		var scrollView = new ScrollView();
		scrollView.Style = (Style)GetStaticResource("ContentStyle");

		var contentLayout = new VerticalStackLayout();
		contentLayout.Style = (Style)GetStaticResource("FullWidthContentStyle");
		contentLayout.Padding = new Thickness(30, 20);

		// New password
		var newPasswordLabel = new Label();
		newPasswordLabel.Style = (Style)GetStaticResource("ListItemLabelStyle");
		newPasswordLabel.FormattedText = CreateGlyphCaption("NewPasswordPlaceholder");
		contentLayout.Children.Add(newPasswordLabel);

		var newPasswordEntry = new PasswordEntryWithToggle();
		newPasswordEntry.SetBinding(PasswordEntryWithToggle.LabelTextProperty, new Binding("Password", BindingMode.TwoWay));
		newPasswordEntry.SetBinding(PasswordEntryWithToggle.PlaceholderProperty, new Binding("NewPasswordPlaceholder"));
		newPasswordEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsBusy", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));

		var newPasswordBorder = new Border();
		newPasswordBorder.SetAppThemeColor(Border.StrokeProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("DarkerBlue"));
		newPasswordBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray4"), (Color)GetStaticResource("White"));
		newPasswordBorder.Margin = new Thickness(0, 10, 0, 0);
		newPasswordBorder.Padding = new Thickness(5, 0);
		newPasswordBorder.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(6) };
		newPasswordBorder.Content = newPasswordEntry;
		contentLayout.Children.Add(newPasswordBorder);

		var newPasswordErrorLabel = new Label();
		newPasswordErrorLabel.SetBinding(Label.TextProperty, new Binding("Errors[Password]", converter: (IValueConverter)GetStaticResource("ValidationFailuresConverter")));
		newPasswordErrorLabel.Margin = new Thickness(0, 5, 0, 0);
		newPasswordErrorLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
		newPasswordErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Errors[Password]", converter: (IValueConverter)GetStaticResource("IsListNotNullOrEmptyConverter")));
		newPasswordErrorLabel.Style = (Style)GetStaticResource("FormFieldErrorLabelStyle");
		contentLayout.Children.Add(newPasswordErrorLabel);

		// Password rules
		var passwordRulesLayout = new VerticalStackLayout();
		passwordRulesLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("PasswordRules"));
		BindableLayout.SetItemTemplate(passwordRulesLayout, new DataTemplate(CreatePasswordRuleItem));
		contentLayout.Children.Add(passwordRulesLayout);

		// Confirm password
		var confirmPasswordLabel = new Label();
		confirmPasswordLabel.Margin = new Thickness(0, 30, 0, 0);
		confirmPasswordLabel.Style = (Style)GetStaticResource("ListItemLabelStyle");
		confirmPasswordLabel.FormattedText = CreateGlyphCaption("ConfirmPasswordPlaceholder");
		contentLayout.Children.Add(confirmPasswordLabel);

		var confirmPasswordEntry = new PasswordEntryWithToggle();
		confirmPasswordEntry.SetBinding(PasswordEntryWithToggle.LabelTextProperty, new Binding("ConfirmPassword", BindingMode.TwoWay));
		confirmPasswordEntry.SetBinding(PasswordEntryWithToggle.PlaceholderProperty, new Binding("ConfirmPasswordPlaceholder"));
		confirmPasswordEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsBusy", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));

		var confirmPasswordBorder = new Border();
		confirmPasswordBorder.SetAppThemeColor(Border.StrokeProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("DarkerBlue"));
		confirmPasswordBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray4"), (Color)GetStaticResource("White"));
		confirmPasswordBorder.Padding = new Thickness(5, 0);
		confirmPasswordBorder.Margin = new Thickness(0, 10, 0, 0);
		confirmPasswordBorder.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(6) };
		confirmPasswordBorder.Content = confirmPasswordEntry;
		contentLayout.Children.Add(confirmPasswordBorder);

		var confirmPasswordErrorLabel = new Label();
		confirmPasswordErrorLabel.SetBinding(Label.TextProperty, new Binding("Errors[ConfirmPassword]", converter: (IValueConverter)GetStaticResource("ValidationFailuresConverter")));
		confirmPasswordErrorLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
		confirmPasswordErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Errors[ConfirmPassword]", converter: (IValueConverter)GetStaticResource("IsListNotNullOrEmptyConverter")));
		confirmPasswordErrorLabel.Style = (Style)GetStaticResource("FormFieldErrorLabelStyle");
		contentLayout.Children.Add(confirmPasswordErrorLabel);

		// Update button
		var updateButton = new GlyphButton();
		Grid.SetColumn(updateButton, 2);
		updateButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Default);
		updateButton.Margin = new Thickness(0, 33, 0, 0);
		updateButton.SetBinding(GlyphButton.TextProperty, new Binding("UpdateLabel"));
		updateButton.SetBinding(GlyphButton.CommandProperty, new Binding("UpdatePasswordCommand"));
		updateButton.VerticalOptions = LayoutOptions.Center;

		var canUpdateBinding = new MultiBinding();
		canUpdateBinding.Converter = (IMultiValueConverter)GetStaticResource("AllAreTrueConverter");
		canUpdateBinding.Bindings.Add(new Binding("IsBusy", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
		canUpdateBinding.Bindings.Add(new Binding("Password", converter: (IValueConverter)GetStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
		canUpdateBinding.Bindings.Add(new Binding("ConfirmPassword", converter: (IValueConverter)GetStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
		canUpdateBinding.Bindings.Add(new Binding("IsValid"));
		updateButton.SetBinding(GlyphButton.IsCommandEnabledProperty, canUpdateBinding);
		contentLayout.Children.Add(updateButton);

		// Status
		var statusLabel = new Label();
		statusLabel.Margin = new Thickness(0, 10, 0, 0);
		statusLabel.HorizontalTextAlignment = TextAlignment.Center;
		statusLabel.SetBinding(Label.TextProperty, new Binding("StatusText"));
		contentLayout.Children.Add(statusLabel);

		scrollView.Content = contentLayout;
		Content = scrollView;
	}

	/// <summary>
	/// Builds a caption of the key glyph, a space, then text bound to captionPath on the binding
	/// context.
	/// </summary>
	private static FormattedString CreateGlyphCaption(string captionPath)
	{
		var caption = new FormattedString();
		caption.Spans.Add(new Span { Text = FontAwesomeIcons.KEY, FontFamily = GlyphFontFamily });
		// A separate space span keeps the glyph apart from the bound caption text.
		caption.Spans.Add(new Span { Text = " " });
		var captionSpan = new Span();
		captionSpan.SetBinding(Span.TextProperty, new Binding(captionPath));
		caption.Spans.Add(captionSpan);
		return caption;
	}

	/// <summary>
	/// One password rule: an info glyph beside the rule's text (the item itself).
	/// </summary>
	private Grid CreatePasswordRuleItem()
	{
		var icon = new Label { Text = FontAwesomeIcons.CIRCLE_INFO, Margin = new Thickness(0, 3, 0, 0), FontSize = 13, VerticalOptions = LayoutOptions.Start };
		icon.Style = (Style)GetStaticResource("ListItemIconLabelStyle");

		var rule = new Label { Margin = new Thickness(10, 0, 0, 0), VerticalOptions = LayoutOptions.Start, LineBreakMode = LineBreakMode.WordWrap, FontSize = 13 };
		rule.Style = (Style)GetStaticResource("ListItemInfoLabelStyle");
		// Path "." binds to the whole rule item rather than to a property of it.
		rule.SetBinding(Label.TextProperty, new Binding("."));

		// The Auto column fits the icon, and the Star column takes the remaining width, so long
		// rules wrap there.
		var item = new Grid { ColumnDefinitions = new ColumnDefinitionCollection(new(GridLength.Auto), new(GridLength.Star)), Margin = new Thickness(0, 20, 0, 0) };
		item.Add(icon, 0);
		item.Add(rule, 1);
		return item;
	}

	/// <summary>
	/// Looks in the page's own resources first, then the application's; returns null when neither
	/// has the key, so the casts at call sites yield null rather than throwing.
	/// </summary>
	private object GetStaticResource(string key)
	{
		// A key defined on both the page and the application resolves to the page's value.
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}
}
