/*
 * Builds the duplicate-barcode page in code. A page-local header style goes into Resources first
 * so the two header labels can find it. A three-row grid then holds the header, the work order
 * title and the DuplicateBarcodes list, whose taps run ReconcileListItemCommand and whose rows
 * come from ItemTemplateLoader.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class DuplicateBarcodeListView : BaseContentPage
{
	private DuplicateBarcodeListView view;

	/// <summary>
	/// Builds the page in code and registers it under the name "view" so bindings can reach it.
	/// </summary>
	[MemberNotNull(nameof(view))]
	private void InitializeComponent()
	{
		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("view", this);
		StyleId ??= "view";
		view = this;

		Resources = new ResourceDictionary();
		var pageHeaderLabelStyle = new Style(typeof(Label))
		{
			BasedOn = (Style)FindResource("BaseLabelStyle")
		};
		pageHeaderLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("White") });
		pageHeaderLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 15d });
		pageHeaderLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "sans-serif" });
		pageHeaderLabelStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
		Resources.Add("PageHeaderLabelStyle", pageHeaderLabelStyle);

		this.SetBinding(TitleProperty, nameof(DuplicateBarcodeListViewModel.PageTitle));
		SetValue(ShowActionButtonProperty, true);
		SetValue(ActionButtonGlyphProperty, FontAwesomeIcons.CHECK);
		this.SetBinding(ActionButtonCommandProperty, nameof(DuplicateBarcodeListViewModel.DoneCommand));

		var contentGrid = new Grid
		{
			Style = (Style)FindResource("ContentStyle"),
			RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star))
		};

		var headerGrid = new Grid
		{
			Padding = new Thickness(10),
			RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
			ColumnDefinitions = { new ColumnDefinition() }
		};
		headerGrid.SetAppTheme(VisualElement.BackgroundColorProperty, FindResource("Blue"), FindResource("Black"));

		var headerLine1Label = new Label
		{
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)FindResource("PageHeaderLabelStyle")
		};
		headerLine1Label.SetBinding(Label.TextProperty, nameof(DuplicateBarcodeListViewModel.HeaderLine1));
		headerGrid.Children.Add(headerLine1Label);

		var headerLine2Label = new Label
		{
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)FindResource("PageHeaderLabelStyle")
		};
		Grid.SetRow(headerLine2Label, 1);
		headerLine2Label.SetBinding(Label.TextProperty, nameof(DuplicateBarcodeListViewModel.HeaderLine2));
		headerGrid.Children.Add(headerLine2Label);

		contentGrid.Children.Add(headerGrid);

		var workOrderLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Fill,
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalOptions = LayoutOptions.Center,
			Padding = new Thickness(5),
			Style = (Style)FindResource("GroupHeaderLabelStyle")
		};
		Grid.SetRow(workOrderLabel, 1);
		workOrderLabel.SetBinding(Label.TextProperty, nameof(DuplicateBarcodeListViewModel.WorkOrderTitle));
		contentGrid.Children.Add(workOrderLabel);

		var duplicateBarcodesListView = new AlternatingColorListView
		{
			HasUnevenRows = true
		};
		Grid.SetRow(duplicateBarcodesListView, 2);
		duplicateBarcodesListView.SetBinding(ListView.ItemsSourceProperty, nameof(DuplicateBarcodeListViewModel.DuplicateBarcodes));

		var itemTappedBehavior = new EventToCommandBehavior
		{
			EventName = "ItemTapped",
			EventArgsConverter = (IValueConverter)FindResource("ItemTappedEventArgsConverter")
		};
		itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, nameof(DuplicateBarcodeListViewModel.ReconcileListItemCommand));
		duplicateBarcodesListView.Behaviors.Add(itemTappedBehavior);

		var itemTemplate = new DataTemplate();
		var itemTemplateLoader = new ItemTemplateLoader
		{
			root = this,
			parentValues = new object[] { itemTemplate, duplicateBarcodesListView, contentGrid, this }
		};
		itemTemplate.LoadTemplate = itemTemplateLoader.LoadDataTemplate;
		duplicateBarcodesListView.ItemTemplate = itemTemplate;
		contentGrid.Children.Add(duplicateBarcodesListView);

		Content = contentGrid;
	}

	/// <summary>
	/// Looks up the page's own resources first, then the application's; a key found in neither
	/// throws rather than returning null, so a missing style fails at construction.
	/// </summary>
	private object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		// When no application exists this check is skipped, so the lookup falls straight to the
		// exception.
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		throw new KeyNotFoundException($"StaticResource not found for key {key}");
	}
}
