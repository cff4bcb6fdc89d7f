/*
 * Reads two colours that are attached to the parent ListView, takes the first for even positions
 * and the second for odd ones, and writes the result to the cell's
 * BaseListItemViewModel.BackgroundColor. A cell recolours itself when it appears or when Index or
 * BindingContext changes. The list control calls GetExpectedItemBackgroundColor directly with a
 * known index.
 */
using System.Collections;
using System.Runtime.CompilerServices;

using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Controls;

public class AlternatingColorViewCell : ViewCell
{
	/// <summary>
	/// Attached properties are set on the ListView and read back with listView.GetValue; both
	/// default to null.
	/// </summary>
	public static readonly BindableProperty CellBackgroundColorProperty
		= BindableProperty.CreateAttached("CellBackgroundColor", typeof(Color), typeof(AlternatingColorViewCell), null);

	public static readonly BindableProperty AlternateCellBackgroundColorProperty
		= BindableProperty.CreateAttached("AlternateCellBackgroundColor", typeof(Color), typeof(AlternatingColorViewCell), null);

	protected override void OnAppearing()
	{
		base.OnAppearing();

		SetCellBackgroundColor(this);
	}

	protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
	{
		if (string.Equals(propertyName, nameof(Index), StringComparison.OrdinalIgnoreCase))
			SetCellBackgroundColor(this);
		else if (string.Equals(propertyName, nameof(BindingContext), StringComparison.OrdinalIgnoreCase))
			SetCellBackgroundColor(this);

		base.OnPropertyChanged(propertyName);
	}

	internal static void SetCellBackgroundColor(ViewCell cell)
	{
		if (cell.BindingContext is BaseListItemViewModel viewModel)
		{
			var itemBackgroundColor = GetExpectedCellBackgroundColor(cell);
			// A null result, which happens when there is no ListView parent or items source,
			// leaves the current colour in place.
			if (itemBackgroundColor is not null)
				viewModel.BackgroundColor = itemBackgroundColor;
		}
	}

	internal static Color GetExpectedCellBackgroundColor(ViewCell cell, int? index = null)
		=> GetExpectedItemBackgroundColor(cell, ref index, cell.Parent as ListView);

	internal static Color GetExpectedItemBackgroundColor(ViewCell cell, ref int? index, ListView listView)
	{
		if (listView is null || listView.ItemsSource is null)
			return null;

		// The position is found by searching for the binding context; in grouped [[a,b],[c]], c
		// sits at flattened index 2, which is even.
		if (index is null)
		{
			// When grouped, the item's position is counted across all groups flattened, as the
			// list's own pass counts it.
			index = listView.IsGroupingEnabled
						? (listView.ItemsSource.Cast<IEnumerable>()
							.SelectMany(x => x.Cast<object>().ToList())
							.IndexOf(cell.BindingContext))
						: listView.ItemsSource.IndexOf(cell.BindingContext);
		}

		// If index is null, index % 2 == 0 is false and the alternate colour is returned.
		return index % 2 == 0
				? (Color)listView.GetValue(CellBackgroundColorProperty)
				: (Color)listView.GetValue(AlternateCellBackgroundColorProperty);
	}
}
