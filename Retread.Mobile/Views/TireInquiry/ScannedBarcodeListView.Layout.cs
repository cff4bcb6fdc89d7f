/*
 * Builds the scanned-barcode page in code: a scanned-count header above a list, and a prompt in
 * the list's row that shows only while the count is 0. Taps on list items go through a converter
 * to ShowItemErrorCommand.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;
using Retread.Mobile.Resources.Fonts;
using System.Diagnostics.CodeAnalysis;

namespace Retread.Mobile.Views.TireInquiry;

public partial class ScannedBarcodeListView : BaseContentPage
{
	private ScannedBarcodeListView view;

	/// <summary>
	/// Assigns view first so the MemberNotNull contract holds before any binding or child is built.
	/// </summary>
	[MemberNotNull(nameof(view))]
	private void InitializeComponent()
	{
		view = this;

		Resources = new ResourceDictionary
		{
			{
				"ScannedBarcodeListItem",
				CreateScannedBarcodeItemTemplate()
			}
		};

		ShowActionButton = true;
		this.Bind(BaseContentPage.ActionButtonCommandProperty, static (ScannedBarcodeListViewModel vm) => vm.ShowPageActionsCommand);

		this.Bind(BaseContentPage.EnableBarcodeScanProperty,
			static (ScannedBarcodeListViewModel vm) => vm.EnableBarcodeScanning,
			static (ScannedBarcodeListViewModel vm, bool value) => vm.EnableBarcodeScanning = value);
		this.Bind(BaseContentPage.BarcodeScanCommandProperty, static (ScannedBarcodeListViewModel vm) => vm.BarcodeScannedCommand);

#pragma warning disable CS8602 // Dereference of a possibly null reference.
		Grid grid = new()
		{
			Style = (Style)Application.Current.Resources["ContentStyle"],
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			RowDefinitions =
			{
				new RowDefinition { Height = GridLength.Auto },
				new RowDefinition { Height = GridLength.Star }
			}
		};

		Label totalScannedLabel = new Label
		{
			Style = (Style)Application.Current.Resources["ListItemStrongLabelStyle"],
			BackgroundColor = (Color)Application.Current.Resources["Gray3"],
			TextColor = (Color)Application.Current.Resources[nameof(Colors.Black)],
			Padding = new Thickness(15, 10, 15, 10),
			FormattedText = new FormattedString
			{
				Spans =
				{
					new Span
					{
						FontAttributes = FontAttributes.Bold
					}.Bind(Span.TextProperty, static (ScannedBarcodeListViewModel vm) => vm.TotalScannedLabel),
					new Span
					{
						Text = ": ",
						FontAttributes = FontAttributes.Bold
					},
					new Span
					{
						FontAttributes = FontAttributes.Bold
					}.Bind(Span.TextProperty, static (ScannedBarcodeListViewModel vm) => vm.ScannedBarcodes.Count)
				}
			},
			HorizontalOptions = LayoutOptions.Fill
		};

		grid.Children.Add(totalScannedLabel);

		AlternatingColorListView alternatingColorListView = new AlternatingColorListView()
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			ItemTemplate = (DataTemplate)Resources["ScannedBarcodeListItem"],
			HasUnevenRows = true
		}.Bind(AlternatingColorListView.ItemsSourceProperty, static (ScannedBarcodeListViewModel vm) => vm.ScannedBarcodes);
		Grid.SetRow(alternatingColorListView, 1);

		EventToCommandBehavior tappedBehavior = new EventToCommandBehavior()
		{
			EventName = "ItemTapped",
			EventArgsConverter = (IValueConverter)Application.Current.Resources["ItemTappedEventArgsConverter"]
		}.Bind(EventToCommandBehavior.CommandProperty, static (ScannedBarcodeListViewModel vm) => vm.ShowItemErrorCommand);
		alternatingColorListView.Behaviors.Add(tappedBehavior);

		grid.Children.Add(alternatingColorListView);

		Label emptyListLabel = new Label
		{
			Style = (Style)Application.Current.Resources["ListItemLargeLabelStyle"],
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center,

		}.Bind(Label.TextProperty, static (ScannedBarcodeListViewModel vm) => vm.ScanToStartLabel)
		.Bind(VisualElement.IsVisibleProperty,
			path: "ScannedBarcodes.Count",
			converter: (IValueConverter)Application.Current.Resources["IsEqualConverter"],
			converterParameter: 0);
		Grid.SetRow(emptyListLabel, 1);

		grid.Children.Add(emptyListLabel);
#pragma warning restore CS8602 // Dereference of a possibly null reference.

		Content = grid;
	}
}
