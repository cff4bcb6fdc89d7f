/*
 * Builds the receiving email page in code: a site title, a header of scan counts whose
 * previously-scanned row hides when IsPlantToPlant is true, and three email fields bound to the
 * view model. Styles, colors and converters are looked up by key through GetStaticResource.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingEmailView : BaseContentPage
{
	/// <summary>
	/// Sets view first, then binds the page's send button to SendEmailCommand before building the
	/// grid.
	/// </summary>
	private void InitializeComponent()
	{
		view = this;

		SetValue(ShowBottomBorderProperty, false);
		SetValue(ShowActionButtonProperty, true);
		SetValue(ActionButtonGlyphProperty, FontAwesomeIcons.SEND);
		SetBinding(ActionButtonCommandProperty, new Binding("SendEmailCommand"));

		var contentGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star),
			},
			Style = (Style)GetStaticResource("ContentStyle"),
		};

		// Receiving site title
		var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
		siteIconSpan.SetBinding(Span.TextProperty, new Binding("ReceivingSummary.ReceivingSite", converter: (IValueConverter)GetStaticResource("RetreadShopToIconConverter")));
		var siteNameSpan = new Span();
		siteNameSpan.SetBinding(Span.TextProperty, new Binding("ReceivingSummary.ReceivingSite.UniqueName"));
		var siteLabel = new Label
		{
			Style = (Style)GetStaticResource("NavigationBarSubtitleStyle"),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center,
			FormattedText = new FormattedString
			{
				Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan },
			},
		};
		Grid.SetRow(siteLabel, 0);
		contentGrid.Children.Add(siteLabel);

		var topBorder = new BoxView
		{
			HeightRequest = 3d,
			HorizontalOptions = LayoutOptions.Fill,
			BackgroundColor = (Color)GetStaticResource("Yellow"),
			Margin = new Thickness(0d),
		};
		Grid.SetRow(topBorder, 1);
		contentGrid.Children.Add(topBorder);

		// Summary header
		var headerGrid = new Grid
		{
			Padding = new Thickness(20d, 12d),
			RowDefinitions =
			{
				new RowDefinition(GridLength.Star),
				new RowDefinition(new GridLength(25d)),
				new RowDefinition(GridLength.Auto),
			},
			Style = (Style)GetStaticResource("HeaderGridStyle"),
		};
		Grid.SetRow(headerGrid, 2);

		var countsGrid = new Grid
		{
			ColumnSpacing = 20d,
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(1d)),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(1d)),
				new ColumnDefinition(GridLength.Star),
			},
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
			},
		};
		Grid.SetRow(countsGrid, 0);

		var scannedLabel = new Label
		{
			TextTransform = TextTransform.Uppercase,
			Style = (Style)GetStaticResource("ListItemInfoLabelStyle"),
			Margin = new Thickness(0d, 0d, 0d, 6d),
		};
		scannedLabel.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.ScannedLabel"));
		Grid.SetRow(scannedLabel, 0);
		Grid.SetColumn(scannedLabel, 0);
		countsGrid.Children.Add(scannedLabel);

		var scannedCount = new Label
		{
			Style = (Style)GetStaticResource("PageHeaderExtraLargeLabelStyle"),
		};
		scannedCount.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.ScannedCount"));
		Grid.SetRow(scannedCount, 1);
		Grid.SetColumn(scannedCount, 0);
		countsGrid.Children.Add(scannedCount);

		var firstDivider = new BoxView
		{
			WidthRequest = 1d,
			VerticalOptions = LayoutOptions.Fill,
		};
		firstDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("Gray3"));
		Grid.SetRow(firstDivider, 0);
		Grid.SetColumn(firstDivider, 1);
		Grid.SetRowSpan(firstDivider, 2);
		countsGrid.Children.Add(firstDivider);

		var notScannedLabel = new Label
		{
			TextTransform = TextTransform.Uppercase,
			Style = (Style)GetStaticResource("ListItemInfoLabelStyle"),
			Margin = new Thickness(0d, 0d, 0d, 6d),
		};
		notScannedLabel.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.NotScannedLabel"));
		Grid.SetRow(notScannedLabel, 0);
		Grid.SetColumn(notScannedLabel, 2);
		countsGrid.Children.Add(notScannedLabel);

		var notScannedCount = new Label
		{
			Style = (Style)GetStaticResource("PageHeaderExtraLargeLabelStyle"),
		};
		notScannedCount.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.NotScannedCount"));
		Grid.SetRow(notScannedCount, 1);
		Grid.SetColumn(notScannedCount, 2);
		countsGrid.Children.Add(notScannedCount);

		var secondDivider = new BoxView
		{
			WidthRequest = 1d,
			VerticalOptions = LayoutOptions.Fill,
		};
		secondDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("Gray3"));
		Grid.SetRow(secondDivider, 0);
		Grid.SetColumn(secondDivider, 3);
		Grid.SetRowSpan(secondDivider, 2);
		countsGrid.Children.Add(secondDivider);

		var expectedLabel = new Label
		{
			TextTransform = TextTransform.Uppercase,
			HorizontalOptions = LayoutOptions.End,
			Style = (Style)GetStaticResource("ListItemInfoLabelStyle"),
			Margin = new Thickness(0d, 0d, 0d, 6d),
		};
		expectedLabel.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.ExpectedLabel"));
		Grid.SetRow(expectedLabel, 0);
		Grid.SetColumn(expectedLabel, 4);
		countsGrid.Children.Add(expectedLabel);

		var expectedCount = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = (Style)GetStaticResource("PageHeaderExtraLargeLabelStyle"),
		};
		expectedCount.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.ExpectedCount"));
		Grid.SetRow(expectedCount, 1);
		Grid.SetColumn(expectedCount, 4);
		countsGrid.Children.Add(expectedCount);

		headerGrid.Children.Add(countsGrid);

		var previousDivider = new BoxView
		{
			HeightRequest = 1d,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(0d, 12d),
		};
		previousDivider.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlantToPlant", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
		previousDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("Gray3"));
		Grid.SetRow(previousDivider, 1);
		headerGrid.Children.Add(previousDivider);

		var previousStack = new HorizontalStackLayout
		{
			Spacing = 12d,
		};
		previousStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlantToPlant", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
		Grid.SetRow(previousStack, 2);

		var previousLabel = new Label
		{
			TextTransform = TextTransform.Uppercase,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)GetStaticResource("ListItemInfoLabelStyle"),
		};
		previousLabel.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.PreviouslyScannedLabel"));
		previousStack.Children.Add(previousLabel);

		var previousCount = new Label
		{
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)GetStaticResource("ListItemStrongLabelStyle"),
		};
		previousCount.SetBinding(Label.TextProperty, new Binding("ReceivingSummary.PreviouslyScannedCount"));
		previousStack.Children.Add(previousCount);

		headerGrid.Children.Add(previousStack);
		contentGrid.Children.Add(headerGrid);

		var bottomBorder = new BoxView
		{
			HeightRequest = 3d,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(0d, 0d, 0d, 15d),
		};
		bottomBorder.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlantToPlant", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
		bottomBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetStaticResource("Gray1"), (Color)GetStaticResource("Gray3"));
		Grid.SetRow(bottomBorder, 3);
		contentGrid.Children.Add(bottomBorder);

		// Email fields
		recipientsFormField = new MultiLineTextFormField();
		Grid.SetRow(recipientsFormField, 4);
		recipientsFormField.SetBinding(MultiLineTextFormField.LabelTextProperty, new Binding("RecipientsLabel"));
		recipientsFormField.SetBinding(MultiLineTextFormField.ValuePlaceholderProperty, new Binding("RecipientsPlaceholder"));
		recipientsFormField.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsEditRecipientsEnabled"));
		recipientsFormField.SetBinding(MultiLineTextFormField.ValueTextProperty, new Binding("Recipients"));
		recipientsFormField.SetBinding(MultiLineTextFormField.ErrorLabelProperty, new Binding("Errors[Recipients]", converter: (IValueConverter)GetStaticResource("ValidationFailuresConverter")));
		recipientsFormField.SetBinding(MultiLineTextFormField.InfoLabelProperty, new Binding("RecipientsInfoLabel"));
		contentGrid.Children.Add(recipientsFormField);

		subjectFormField = new MultiLineTextFormField();
		Grid.SetRow(subjectFormField, 5);
		subjectFormField.SetBinding(MultiLineTextFormField.LabelTextProperty, new Binding("SubjectLabel"));
		subjectFormField.SetBinding(MultiLineTextFormField.ValuePlaceholderProperty, new Binding("SubjectPlaceholder"));
		subjectFormField.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsEditSubjectEnabled"));
		subjectFormField.SetBinding(MultiLineTextFormField.ValueTextProperty, new Binding("Subject"));
		subjectFormField.SetBinding(MultiLineTextFormField.ErrorLabelProperty, new Binding("Errors[Subject]", converter: (IValueConverter)GetStaticResource("ValidationFailuresConverter")));
		contentGrid.Children.Add(subjectFormField);

		commentsFormField = new MultiLineTextFormField();
		Grid.SetRow(commentsFormField, 6);
		commentsFormField.SetBinding(MultiLineTextFormField.LabelTextProperty, new Binding("CommentsLabel"));
		commentsFormField.SetBinding(MultiLineTextFormField.ValuePlaceholderProperty, new Binding("CommentsPlaceholder"));
		commentsFormField.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsEditCommentsEnabled"));
		commentsFormField.SetBinding(MultiLineTextFormField.ValueTextProperty, new Binding("Comments"));
		commentsFormField.SetBinding(MultiLineTextFormField.ErrorLabelProperty, new Binding("Errors[Comments]", converter: (IValueConverter)GetStaticResource("ValidationFailuresConverter")));
		contentGrid.Children.Add(commentsFormField);

		Content = contentGrid;
	}

	private object GetStaticResource(string key)
	{
		// Page-level resources are checked before application-wide ones, so a page key shadows an
		// app key of the same name.
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		// Thrown during layout construction, so a missing key fails page creation.
		throw new KeyNotFoundException($"Static resource '{key}' was not found.");
	}
}
