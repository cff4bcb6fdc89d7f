/*
 * Builds the casing list's row cell in code: an AlternatingColorViewCell holding a vertical stack
 * with a padded grid of labels and a thin separator underneath. Most labels bind to properties of
 * the row's item, but a few captions and one row index bind to the page's
 * CasingInventoryDetailViewModel, found by searching up the tree for an ancestor binding context.
 * Styles and colors come from FindStaticResource, which checks the elements in parentValues before
 * the application's resources. The page sets itself as the only parent and then calls
 * LoadDataTemplate.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingInventoryDetailView : BaseContentPage
{
	#region Private Classes

	/// <summary>The casing rows (the list's item template); their resources are the page's.</summary>
	private object LoadDataTemplate() => new DetailListItemTemplateLoader { parentValues = [this] }.LoadDataTemplate();

	private sealed partial class DetailListItemTemplateLoader
	{
		/// <summary>
		/// Elements whose own Resources are searched, in array order, by FindStaticResource. It
		/// must be assigned before LoadDataTemplate runs, since the lookup loop enumerates it.
		/// </summary>
		public object[] parentValues = null!;

		/// <summary>
		/// Builds and returns a new cell object on every call.
		/// </summary>
		internal object LoadDataTemplate()
		{
			AlternatingColorViewCell cell = new AlternatingColorViewCell();

			VerticalStackLayout rowLayout = new VerticalStackLayout();
			rowLayout.HorizontalOptions = LayoutOptions.Fill;
			// Both the stack and the grid bind to the item's BackgroundColor, so the item's color
			// also fills the grid's padding columns and rows.
			rowLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

			Grid grid = new Grid();
			grid.RowSpacing = 0.0;
			grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));
			// Columns: a 21-unit margin on each side, an Auto column sized to the widest left-hand
			// text, and a Star column that takes the remaining width for end-aligned text.
			grid.ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(new GridLength(21.0)),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(21.0)));
			// Rows 0 and 6 are fixed 11-unit padding. Rows 1 to 5 are Auto, so a row whose only
			// children are hidden takes no height.
			grid.RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(new GridLength(11.0)),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(new GridLength(11.0)));
			grid.HorizontalOptions = LayoutOptions.Fill;

			// Barcode with a marker icon while the casing is not scanned yet
			HorizontalStackLayout barcodeLayout = new HorizontalStackLayout();
			Grid.SetColumn(barcodeLayout, 1);
			Grid.SetRow(barcodeLayout, 1);
			barcodeLayout.Spacing = 8.0;

			Label iconLabel = new Label();
			iconLabel.Text = FontAwesomeIcons.EXCLAMATION_CIRCLE;
			iconLabel.VerticalOptions = LayoutOptions.Center;
			iconLabel.Style = (Style)FindStaticResource("IconLabelStyle");
			// InvertedBoolConverter shows the warning icon only while IsScanned is false.
			iconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned", converter: new InvertedBoolConverter()));
			iconLabel.TextColor = (Color)FindStaticResource("Red");
			iconLabel.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
			barcodeLayout.Children.Add(iconLabel);

			Label barcodeLabel = new Label();
			barcodeLabel.SetBinding(Label.TextProperty, new Binding("Barcode"));
			barcodeLabel.HorizontalOptions = LayoutOptions.Start;
			barcodeLabel.VerticalOptions = LayoutOptions.Center;
			barcodeLabel.Style = (Style)FindStaticResource("ListItemTitleLabelStyle");
			barcodeLabel.LineBreakMode = LineBreakMode.TailTruncation;
			barcodeLayout.Children.Add(barcodeLabel);
			grid.Children.Add(barcodeLayout);

			Label notScannedLabel = new Label();
			Grid.SetColumn(notScannedLabel, 2);
			Grid.SetRow(notScannedLabel, 1);
			// The caption text comes from the view model, so every row shows the same caption. Its
			// visibility, however, follows each item's own IsNotScannedLabelVisible.
			notScannedLabel.SetBinding(Label.TextProperty, new Binding("NotScannedLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryDetailViewModel))));
			notScannedLabel.VerticalOptions = LayoutOptions.Center;
			notScannedLabel.HorizontalOptions = LayoutOptions.End;
			notScannedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNotScannedLabelVisible"));
			notScannedLabel.Style = (Style)FindStaticResource("ListItemStrongLabelStyle");
			// Red in the light theme, Pink in the dark theme.
			notScannedLabel.SetAppThemeColor(Label.TextColorProperty, (Color)FindStaticResource("Red"), (Color)FindStaticResource("Pink"));
			grid.Children.Add(notScannedLabel);

			Label workorderLabel = new Label();
			Grid.SetColumn(workorderLabel, 1);
			Grid.SetRow(workorderLabel, 2);
			workorderLabel.SetBinding(Label.TextProperty, new Binding("WorkorderNumberLineNumber"));
			// The work order line appears only on unscanned rows, so row 2 collapses once the
			// casing is scanned.
			workorderLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned", converter: new InvertedBoolConverter()));
			workorderLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
			workorderLabel.HorizontalOptions = LayoutOptions.Start;
			workorderLabel.Style = (Style)FindStaticResource("ListItemLabelStyle");
			grid.Children.Add(workorderLabel);

			// Collection date, shown while the casing is not scanned yet
			HorizontalStackLayout collectionDateLayout = new HorizontalStackLayout();
			Grid.SetColumn(collectionDateLayout, 2);
			// The grid row is bound to the view model's CollectionDateRow rather than fixed, so
			// the view model decides which content row the date shares.
			collectionDateLayout.SetBinding(Grid.RowProperty, new Binding("CollectionDateRow", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryDetailViewModel))));
			collectionDateLayout.Spacing = 8.0;
			collectionDateLayout.HorizontalOptions = LayoutOptions.End;
			collectionDateLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
			collectionDateLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned", converter: new InvertedBoolConverter()));

			Label collectionDateCaption = new Label();
			collectionDateCaption.SetBinding(Label.TextProperty, new Binding("CollectionDateLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryDetailViewModel))));
			collectionDateCaption.VerticalOptions = LayoutOptions.Center;
			collectionDateCaption.Style = (Style)FindStaticResource("ListItemInfoLabelStyle");
			collectionDateLayout.Children.Add(collectionDateCaption);

			Label collectionDateLabel = new Label();
			// The value goes through DateTimeUtcConverter before formatting. The format shows
			// month and day without leading zeros and a four-digit year.
			collectionDateLabel.SetBinding(Label.TextProperty, new Binding("CollectionDate", converter: (IValueConverter)FindStaticResource("DateTimeUtcConverter"), stringFormat: "{0:M/d/yyyy}"));
			collectionDateLabel.VerticalOptions = LayoutOptions.Center;
			collectionDateLabel.Style = (Style)FindStaticResource("ListItemInfoLabelStyle");
			collectionDateLayout.Children.Add(collectionDateLabel);
			grid.Children.Add(collectionDateLayout);

			Label accountLabel = new Label();
			Grid.SetColumn(accountLabel, 1);
			Grid.SetRow(accountLabel, 3);
			// Spans the Auto and Star columns, so a long account name can use the full content
			// width instead of widening the Auto column.
			Grid.SetColumnSpan(accountLabel, 2);
			accountLabel.SetBinding(Label.TextProperty, new Binding("AccountName"));
			accountLabel.VerticalOptions = LayoutOptions.Center;
			accountLabel.HorizontalOptions = LayoutOptions.Start;
			accountLabel.Style = (Style)FindStaticResource("ListItemInfoLabelStyle");
			grid.Children.Add(accountLabel);

			Label accountLocationLabel = new Label();
			Grid.SetColumn(accountLocationLabel, 1);
			Grid.SetRow(accountLocationLabel, 4);
			Grid.SetColumnSpan(accountLocationLabel, 2);
			accountLocationLabel.SetBinding(Label.TextProperty, new Binding("AccountLocationName"));
			accountLocationLabel.VerticalOptions = LayoutOptions.Center;
			accountLocationLabel.HorizontalOptions = LayoutOptions.Start;
			// Wraps rather than truncates, so a long location grows row 4 vertically. The barcode,
			// by contrast, is cut off with a trailing ellipsis.
			accountLocationLabel.LineBreakMode = LineBreakMode.WordWrap;
			accountLocationLabel.Style = (Style)FindStaticResource("ListItemStrongLabelStyle");
			grid.Children.Add(accountLocationLabel);

			Label scannedByLabel = new Label();
			Grid.SetColumn(scannedByLabel, 1);
			Grid.SetRow(scannedByLabel, 5);
			scannedByLabel.SetBinding(Label.TextProperty, new Binding("ScannedBy"));
			scannedByLabel.VerticalOptions = LayoutOptions.Center;
			scannedByLabel.HorizontalOptions = LayoutOptions.Start;
			// Row 5 is shown only for scanned casings, the reverse of the icon, work order and
			// collection date. A row is therefore either in the unscanned layout or the scanned
			// layout, never both.
			scannedByLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned"));
			scannedByLabel.Style = (Style)FindStaticResource("ListItemLabelStyle");
			grid.Children.Add(scannedByLabel);

			Label scannedAtLabel = new Label();
			Grid.SetColumn(scannedAtLabel, 2);
			Grid.SetRow(scannedAtLabel, 5);
			// HH gives a 24-hour clock, and the time is formatted after the UTC converter runs.
			scannedAtLabel.SetBinding(Label.TextProperty, new Binding("ScannedAt", converter: (IValueConverter)FindStaticResource("DateTimeUtcConverter"), stringFormat: "{0:M/d/yyyy HH:mm:ss}"));
			scannedAtLabel.VerticalOptions = LayoutOptions.Center;
			scannedAtLabel.HorizontalOptions = LayoutOptions.End;
			scannedAtLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsScanned"));
			scannedAtLabel.Style = (Style)FindStaticResource("ListItemInfoLabelStyle");
			grid.Children.Add(scannedAtLabel);

			rowLayout.Children.Add(grid);

			// Separator line below the row
			BoxView separator = new BoxView();
			// A 1-unit line, Gray2 in the light theme and LightBlue in the dark theme. It sits
			// outside the grid, so it spans the full row width and ignores the 21-unit margins.
			separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindStaticResource("Gray2"), (Color)FindStaticResource("LightBlue"));
			separator.HeightRequest = 1.0;
			separator.HorizontalOptions = LayoutOptions.Fill;
			rowLayout.Children.Add(separator);

			// The whole stack becomes the cell's view. The method returns the cell itself rather
			// than a DataTemplate.
			cell.View = rowLayout;
			return cell;
		}

		/// <summary>
		/// Returns the first match found in a parent's own Resources, skipping entries that are not
		/// VisualElements. If no parent has the key, it falls back to the application's dictionary,
		/// whose indexer throws when the key is missing there as well.
		/// </summary>
		private object FindStaticResource(string key)
		{
			foreach (object parent in parentValues)
			{
				if (parent is VisualElement provider && provider.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
			}

			return Application.Current.Resources[key];
		}
	}

	#endregion
}
