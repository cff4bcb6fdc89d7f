/*
 * Builds the cell used for each row of an inventory detail list. Each row shows who updated the
 * entry and when, its quantity and weight, and an options button. Per-row values bind to the row's
 * InventoryDetailListItemViewModel. The quantity and weight captions bind to the enclosing
 * InventoryDetailViewModel, since they are the same for every row. A thin themed separator is
 * stacked under the row's grid.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Markup;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using Retread.Mobile.Resources.Fonts;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryDetailView : BaseContentPage
{
	/// <summary>
	/// Creates a new cell and new controls on every call, so no row shares a view or behavior
	/// instance with another.
	/// </summary>
	private object LoadInventoryDetailListItem()
	{
		AlternatingColorViewCell cell = new AlternatingColorViewCell();
		// Gives the cell its own name scope, so names resolved inside one row stay apart from
		// other rows and from the page.
		NameScope.SetNameScope(cell, new NameScope());

		// The command is bound through the page ("view"), because the row's binding
		// context is the item and not the page view model. The parameter is the item itself, so
		// the command receives the tapped row.
		EventToCommandBehavior itemOptionsBehavior = new EventToCommandBehavior
		{
			EventName = nameof(Button.Clicked)
		}
		.Bind(EventToCommandBehavior.CommandProperty,
			"BindingContext.ShowItemOptionsCommand",
			source: view)
		.Bind(EventToCommandBehavior.CommandParameterProperty, Binding.SelfPath);

		// Columns are caption, value, caption, value, button. Row 0 splits into two halves:
		// UpdatedBy on the left and UpdatedAtDisplay on the right, aligned to the end. Row 1 holds
		// quantity and weight. The button spans both rows, and the grid background follows the
		// item's BackgroundColor.
		Grid grid = new Grid
		{
			Padding = new Thickness(20d, 12d),
			RowSpacing = 0d,
			ColumnDefinitions = Columns.Define(Auto, Star, Auto, Star, Auto),
			RowDefinitions = Rows.Define(Auto, Auto, Auto, Auto),
			Children =
			{
				new Label
				{
					// Wraps long updater names within the two spanned columns instead of cutting
					// them off. Numbers below use "#,##0.00", so 1234.5 shows as 1,234.50 under an
					// invariant-style culture.
					LineBreakMode = LineBreakMode.WordWrap,
					Style = (Style)GetStaticResource("ListItemStrongLabelStyle")
				}
				.Row(0)
				.Column(0)
				.ColumnSpan(2)
				.Bind(Label.TextProperty, nameof(InventoryDetailListItemViewModel.UpdatedBy))
				.CenterVertical(),
				new Label
				{
					Style = (Style)GetStaticResource("ListItemInfoLabelStyle")
				}
				.Row(0)
				.Column(2)
				.ColumnSpan(2)
				.Bind(Label.TextProperty, nameof(InventoryDetailListItemViewModel.UpdatedAtDisplay))
				.End()
				.CenterVertical(),
				new Label
				{
					Style = (Style)GetStaticResource("ListItemLabelStyle")
				}
				.Row(1).Column(0)
				.Start()
				.Bind(Label.TextProperty,
					nameof(InventoryDetailViewModel.QtyLabel),
					source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryDetailViewModel))),
				new Label
				{
					Style = (Style)GetStaticResource("ListItemStrongLabelStyle")
				}
				.Row(1).Column(1)
				.End()
				.Bind(Label.TextProperty,
					nameof(InventoryDetailListItemViewModel.Quantity),
					stringFormat: "{0:#,##0.00}"),
				new Label
				{
					Margin = new Thickness(20d, 0d, 0d, 0d),
					Style = (Style)GetStaticResource("ListItemLabelStyle")
				}
				.Row(1).Column(2)
				.Bind(Label.TextProperty,
					nameof(InventoryDetailViewModel.WeightLabel),
					source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryDetailViewModel)))
				.Start()
				.CenterVertical(),
				new Label
				{
					Style = (Style)GetStaticResource("ListItemStrongLabelStyle")
				}
				.Row(1).Column(3)
				.End()
				.Bind(Label.TextProperty,
					nameof(InventoryDetailListItemViewModel.Weight),
					stringFormat: "{0:#,##0.00}")
				.CenterVertical(),
				new Button
				{
					Margin = new Thickness(12d, 0d, 0d, 0d),
					Padding = new Thickness(3d),
					Style = (Style)GetStaticResource("ListItemEllipsisButtonStyle"),
					Text = FontAwesomeIcons.VERTICAL_ELLIPSIS,
					Behaviors = { itemOptionsBehavior }
				}
				.Column(4)
				.RowSpan(2)
				.Fill()
			}
		}
		.Bind(VisualElement.BackgroundColorProperty, nameof(InventoryDetailListItemViewModel.BackgroundColor));

		// A one-unit-high line across the full width marks the boundary between rows.
		BoxView separator = new BoxView
		{
			HeightRequest = 1d,
			HorizontalOptions = LayoutOptions.Fill
		};
		// Uses Gray2 under the light theme and LightBlue under the dark theme.
		separator.SetAppThemeColor(VisualElement.BackgroundColorProperty,
			(Color)GetStaticResource("Gray2"),
			(Color)GetStaticResource("LightBlue"));

		// The grid comes first so the separator sits below each row's content.
		cell.View = new VerticalStackLayout
		{
			grid,
			separator
		};

		return cell;
	}

}
