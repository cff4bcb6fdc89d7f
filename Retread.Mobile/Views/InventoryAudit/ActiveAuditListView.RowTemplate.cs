/*
 * Builds, in code, the cell the active-audit list shows for each item: a grid of five Auto rows
 * and three columns, holding labels and an options button, with a one-unit separator line under
 * it. Per-row values such as TypeLabel, AccountName and the Snapshot fields bind to the item,
 * which is the cell's BindingContext. Caption texts and the button's visibility come from the
 * nearest ancestor whose BindingContext is an ActiveAuditListViewModel. The options command is
 * read from the root page's BindingContext, and the row item is passed as its parameter.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class ActiveAuditListView : BaseContentPage
{
	/// <summary>Builds the audit list's row; the options button reaches the page (root) for its command.</summary>
	private sealed class AuditListItemTemplateLoader
	{
		/// <summary>
		/// Used as the Source of the options command binding. Each Binding captures this field's
		/// value when its row is built, so root must be assigned before LoadDataTemplate first
		/// runs. Reassigning it later affects only rows built afterward.
		/// </summary>
		public ActiveAuditListView root = null!;
		public object[] parentValues = null!;

		// The loader runs each time the list creates a cell, so every resource lookup below
		// happens per row. A missing or mistyped resource key fails when the first row is built,
		// not when the page is constructed.
		public object LoadDataTemplate()
		{
			var cell = new AlternatingColorViewCell();
			var grid = new Grid
			{
				Padding = new Thickness(20, 11, 14, 11),
				RowSpacing = 0,
				ColumnSpacing = 5
			};
			// The row's background follows the item's BackgroundColor property rather than a fixed
			// style value.
			grid.SetBinding(Grid.BackgroundColorProperty, new Binding(path: "BackgroundColor"));
			// Column 0 takes whatever width is left and columns 1 and 2 size to their content.
			// Long text in column 0 therefore shrinks first, which is why the left-hand labels use
			// tail truncation.
			grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
			grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
			grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
			// The rows, top to bottom, are: type and start-date caption, reference and update
			// date, customer, created-by, and quantity and weight.
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var typeLabelLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 5),
				HorizontalOptions = LayoutOptions.Start
			};
			typeLabelLabel.SetBinding(
				Label.TextProperty,
				new Binding(path: "TypeLabel"));
			Grid.SetColumn(typeLabelLabel, 0);
			Grid.SetRow(typeLabelLabel, 0);
			typeLabelLabel.Style = (Style)Application.Current.Resources["ListItemInfoLabelStyle"];
			grid.Children.Add(typeLabelLabel);

			var startDateTypeLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 5),
				HorizontalOptions = LayoutOptions.End
			};
			// This text is bound to the list's view model, found by walking up the ancestors, not
			// to the item. Every row therefore shows the same caption.
			startDateTypeLabel.SetBinding(Label.TextProperty,
				new Binding(path: "StartDateLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			Grid.SetColumn(startDateTypeLabel, 1);
			Grid.SetRow(startDateTypeLabel, 0);
			startDateTypeLabel.Style = (Style)Application.Current.Resources["ListItemInfoLabelStyle"];
			grid.Children.Add(startDateTypeLabel);

			var referenceNumberValueLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 6),
				HorizontalOptions = LayoutOptions.Start,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			// The label reads as "<caption>: <reference number>". The caption span comes from the
			// view model, the ": " span is literal, and the last span is the item's
			// Snapshot.ReferenceNumber.
			var referenceNumberTypeSpan = new Span() { FontAttributes = FontAttributes.Bold };
			referenceNumberTypeSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "ReferenceNumberLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			var referenceNumberValueSpan = new Span() { FontAttributes = FontAttributes.Bold };
			referenceNumberValueSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "Snapshot.ReferenceNumber"));
			var formattedString = new FormattedString();
			formattedString.Spans.Add(referenceNumberTypeSpan);
			formattedString.Spans.Add(new Span
			{
				Text = ": ",
				FontAttributes = FontAttributes.Bold
			});
			formattedString.Spans.Add(referenceNumberValueSpan);
			// The spans keep their own bindings, so each part updates on its own once the label's
			// formatted text is set.
			referenceNumberValueLabel.SetValue(Label.FormattedTextProperty, formattedString);
			Grid.SetColumn(referenceNumberValueLabel, 0);
			Grid.SetRow(referenceNumberValueLabel, 1);
			referenceNumberValueLabel.Style = (Style)Application.Current.Resources["ListItemStrongLabelStyle"];
			grid.Children.Add(referenceNumberValueLabel);

			var updateDateValueLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 6),
				HorizontalOptions = LayoutOptions.End
			};
			updateDateValueLabel.SetBinding(
				Label.TextProperty,
				new Binding(path: "Snapshot.UpdatedAt", stringFormat: "{0:d}"));
			Grid.SetColumn(updateDateValueLabel, 1);
			Grid.SetRow(updateDateValueLabel, 1);
			updateDateValueLabel.Style = (Style)Application.Current.Resources["ListItemLabelStyle"];
			grid.Children.Add(updateDateValueLabel);

			var customerValueLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 6),
				HorizontalOptions = LayoutOptions.Start,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			// When the converter hides this label, its Auto row has no other child and takes no
			// height. Because RowSpacing is 0, no gap is left behind.
			customerValueLabel.SetBinding(
				Label.IsVisibleProperty,
				new Binding(path: "AccountName",
					converter: (IValueConverter)Application.Current.Resources["IsStringNotNullOrWhiteSpaceConverter"]));
			var customerTypeSpan = new Span() { FontAttributes = FontAttributes.Bold };
			customerTypeSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "CustomerLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			var customerValueSpan = new Span() { FontAttributes = FontAttributes.Bold };
			customerValueSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "AccountName"));
			formattedString = new FormattedString();
			formattedString.Spans.Add(customerTypeSpan);
			formattedString.Spans.Add(new Span
			{
				Text = ": ",
				FontAttributes = FontAttributes.Bold
			});
			formattedString.Spans.Add(customerValueSpan);
			customerValueLabel.SetValue(Label.FormattedTextProperty, formattedString);
			Grid.SetColumn(customerValueLabel, 0);
			Grid.SetRow(customerValueLabel, 2);
			// The label spans columns 0 and 1 so a long account name can use the date column's
			// width. Column 2 is left out, so the text never runs under the options button.
			Grid.SetColumnSpan(customerValueLabel, 2);
			customerValueLabel.Style = (Style)Application.Current.Resources["ListItemStrongLabelStyle"];
			grid.Children.Add(customerValueLabel);

			var createdByValueLabel = new Label
			{
				Margin = new Thickness(0, 0, 0, 8),
				HorizontalOptions = LayoutOptions.Start,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			// Unlike the rows above, the created-by spans are not bold, and the label uses the
			// info style.
			var createdByTypeSpan = new Span();
			createdByTypeSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "CreatedByLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			var createdByValueSpan = new Span();
			createdByValueSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "Snapshot.CreatedByName"));
			formattedString = new FormattedString();
			formattedString.Spans.Add(createdByTypeSpan);
			formattedString.Spans.Add(new Span
			{
				Text = ": "
			});
			formattedString.Spans.Add(createdByValueSpan);
			createdByValueLabel.SetValue(Label.FormattedTextProperty, formattedString);
			Grid.SetColumn(createdByValueLabel, 0);
			Grid.SetRow(createdByValueLabel, 3);
			Grid.SetColumnSpan(createdByValueLabel, 2);
			createdByValueLabel.Style = (Style)Application.Current.Resources["ListItemInfoLabelStyle"];
			grid.Children.Add(createdByValueLabel);

			var qtyValueLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			var qtyTypeSpan = new Span();
			qtyTypeSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "QtyLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			formattedString = new FormattedString();
			formattedString.Spans.Add(qtyTypeSpan);
			formattedString.Spans.Add(new Span
			{
				Text = ": "
			});
			var scannedDetailQuantityDisplaySpan = new Span() { FontAttributes = FontAttributes.Bold };
			scannedDetailQuantityDisplaySpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "ScannedDetailQuantityDisplay"));
			formattedString.Spans.Add(scannedDetailQuantityDisplaySpan);
			qtyValueLabel.SetValue(Label.FormattedTextProperty, formattedString);
			Grid.SetColumn(qtyValueLabel, 0);
			Grid.SetRow(qtyValueLabel, 4);
			qtyValueLabel.Style = (Style)Application.Current.Resources["ListItemLabelStyle"];
			grid.Children.Add(qtyValueLabel);

			var weightValueLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			// Weight sits in row 4 beside quantity. Its visibility is driven by
			// Snapshot.ScannedDetailWeight through the converter resource.
			weightValueLabel.SetBinding(
				Label.IsVisibleProperty,
				new Binding(path: "Snapshot.ScannedDetailWeight",
					converter: (IValueConverter)Application.Current.Resources["IsNotNullConverter"]));
			var weightTypeSpan = new Span();
			weightTypeSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "WeightLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			formattedString = new FormattedString();
			formattedString.Spans.Add(weightTypeSpan);
			formattedString.Spans.Add(new Span
			{
				Text = ": "
			});
			var scannedDetailWeightValueSpan = new Span() { FontAttributes = FontAttributes.Bold };
			scannedDetailWeightValueSpan.SetBinding(
				Span.TextProperty,
				new Binding(path: "Snapshot.ScannedDetailWeight", stringFormat: "{0:#,##0.00}"));
			formattedString.Spans.Add(scannedDetailWeightValueSpan);
			weightValueLabel.SetValue(Label.FormattedTextProperty, formattedString);
			Grid.SetColumn(weightValueLabel, 1);
			Grid.SetRow(weightValueLabel, 4);
			weightValueLabel.Style = (Style)Application.Current.Resources["ListItemLabelStyle"];
			grid.Children.Add(weightValueLabel);

			var optionsButton = new Button
			{
				Margin = new Thickness(12, 0, 0, 0),
				Padding = new Thickness(3),
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
			};
			optionsButton.Style = (Style)Application.Current.Resources["ListItemEllipsisButtonStyle"];
			optionsButton.SetBinding(
				Button.IsVisibleProperty,
				new Binding(path: "IsUserHasAccess", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ActiveAuditListViewModel))));
			Grid.SetColumn(optionsButton, 2);
			// Spanning all five rows with Fill options stretches the button over the full height
			// of the row content, which makes the tap target as large as possible.
			Grid.SetRowSpan(optionsButton, 5);
			var buttonClickedEventToCommandBehavior = new CommunityToolkit.Maui.Behaviors.EventToCommandBehavior
			{
				EventName = "Clicked"
			};
			// The command is read through root because the cell's BindingContext is the list item,
			// not the page's view model. The path includes BindingContext, so the binding
			// re-resolves if the page's context is replaced.
			buttonClickedEventToCommandBehavior.SetBinding(
				CommunityToolkit.Maui.Behaviors.EventToCommandBehavior.CommandProperty,
				new Binding(path: "BindingContext.ShowAuditOptionsMenuCommand", source: root));
			// Path "." passes the whole row item as the command parameter, so the command receives
			// the audit whose button was tapped.
			buttonClickedEventToCommandBehavior.SetBinding(
				CommunityToolkit.Maui.Behaviors.EventToCommandBehavior.CommandParameterProperty,
				new Binding(path: "."));
			optionsButton.Behaviors.Add(buttonClickedEventToCommandBehavior);
			grid.Children.Add(optionsButton);

			// The grid is wrapped in a vertical stack so the separator sits below it, outside the
			// grid's padding and bound background.
			var separatorLineVerticalStackLayout = new VerticalStackLayout();
			separatorLineVerticalStackLayout.Children.Add(grid);
			var separatorBoxview = new BoxView
			{
				HeightRequest = 1,
				HorizontalOptions = LayoutOptions.Fill
			};

			// The first color applies in the light theme and the second in the dark theme. Each
			// resource is cast to Color, so a key holding another type fails when a row is built.
			separatorBoxview.SetAppThemeColor(BoxView.BackgroundColorProperty, (Color)Application.Current.Resources["Gray2"], (Color)Application.Current.Resources["LightBlue"]);

			separatorLineVerticalStackLayout.Children.Add(separatorBoxview);

			// The whole stack becomes the cell's view. The cell is returned as object to fit the
			// loader's return type.
			cell.View = separatorLineVerticalStackLayout;
			return cell;
		}
	}
}
