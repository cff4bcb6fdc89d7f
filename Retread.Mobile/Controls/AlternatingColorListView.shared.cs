/*
 * Keeps each row's view-model background colour in step with its position so rows alternate
 * colours. The list subscribes to change notifications from its items source and, when the items
 * are themselves observable collections, from each group as well. Any collection change, a new
 * items source or a visibility change recolours every item. The colour for each item comes from
 * AlternatingColorViewCell.GetExpectedItemBackgroundColor with an explicit index. The
 * subscriptions held in _lastItemSource and _groupedItemSources are detached before new ones are
 * attached.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Controls;

public class AlternatingColorListView : ListView
{
	/// <summary>
	/// The outer source subscribed to OnCollectionChanged, kept so its handler can be detached when
	/// ItemsSource is replaced.
	/// </summary>
	INotifyCollectionChanged _lastItemSource;

	/// <summary>
	/// Groups subscribed to OnGroupedCollectionChanged, rebuilt whenever the outer collection
	/// changes so that added or removed groups are tracked.
	/// </summary>
	List<INotifyCollectionChanged> _groupedItemSources;

	/// <summary>
	/// Recycled cells receive new binding contexts, which the cell answers by recomputing its
	/// colour when BindingContext changes.
	/// </summary>
	public AlternatingColorListView() : base(ListViewCachingStrategy.RecycleElement)
	{
	}

	void UpdateBackgroundColors()
	{
		static void Update(BaseListItemViewModel item, ListView list, int index)
		{
			// A non-null index makes the lookup skip its search for the item, so a null cell is
			// enough; index 3 gives the alternate colour.
			int? idx = index;
			item.BackgroundColor = AlternatingColorViewCell.GetExpectedItemBackgroundColor(cell: null, index: ref idx, list);
		}

		// Hidden lists are skipped; the pass runs again when IsVisible changes.
		if (IsVisible is false)
			return;

		if (BindingContext is null)
			return;

		if (IsGroupingEnabled)
		{
			var items = ItemsSource
							.OfType<IEnumerable>()
							.SelectMany(x => x.OfType<BaseListItemViewModel>())
							.Select((x, i) => (ViewModel: x, Index: i));

			// Indices run on across groups, matching the flattened numbering the cells use.
			foreach (var item in items)
				Update(item.ViewModel, this, item.Index);
		}
		else
		{
			// OfType filters before Select numbers, so only BaseListItemViewModel items take an
			// index.
			foreach (var (viewModel, index) in ItemsSource.OfType<BaseListItemViewModel>().Select((x, i) => (ViewModel: x, Index: i)))
				Update(viewModel, this, index);
		}
	}

	void OnGroupedCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		UpdateBackgroundColors();
	}

	void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		if (IsGroupingEnabled)
		{
			// Old group handlers come off first, so a removed group stops triggering updates.
			if (_groupedItemSources?.Count > 0)
			{
				_groupedItemSources.ForEach(x => x.CollectionChanged -= OnGroupedCollectionChanged);
				_groupedItemSources.Clear();
			}

			if (sender is INotifyCollectionChanged)
			{
				// The sender is the outer collection, and its current groups are subscribed
				// afresh.
				_groupedItemSources = ((IEnumerable)sender)
										.OfType<INotifyCollectionChanged>()
										.ToList();
				_groupedItemSources.ForEach(x => x.CollectionChanged += OnGroupedCollectionChanged);
			}
		}

		UpdateBackgroundColors();
	}

	protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		if (propertyName == nameof(ItemsSource))
		{
			// Handlers on the previous source and its groups are removed before the new source is
			// wired up.
			if (ItemsSource != _lastItemSource
				&& _lastItemSource is not null)
			{
				_lastItemSource.CollectionChanged -= OnCollectionChanged;
				_lastItemSource = null;

				if (_groupedItemSources?.Count > 0)
				{
					_groupedItemSources.ForEach(x => x.CollectionChanged -= OnGroupedCollectionChanged);
					_groupedItemSources.Clear();
				}
			}

			if (ItemsSource is not null)
			{
				if (base.ItemsSource is INotifyCollectionChanged)
				{
					_lastItemSource = base.ItemsSource as INotifyCollectionChanged;
					_lastItemSource.CollectionChanged += OnCollectionChanged;
				}

				// Groups are tracked whenever the items are observable, whatever IsGroupingEnabled
				// says.
				if (ItemsSource.OfType<INotifyCollectionChanged>().FirstOrDefault() is not null)
				{
					_groupedItemSources = ItemsSource
											.OfType<INotifyCollectionChanged>()
											.ToList();
					_groupedItemSources.ForEach(x => x.CollectionChanged += OnGroupedCollectionChanged);
				}

				UpdateBackgroundColors();
			}
		}
		else if (propertyName == nameof(IsVisible))
		{
			// This also catches up on changes that were skipped while the list was hidden.
			UpdateBackgroundColors();

			// Android apparently doesn't require this, but with iOS there's a lot more of a race condition for size measurement
			// This hack resolves that
			if (IsVisible
				&& Bounds.Width is <= -1
				&& DeviceInfo.Platform is var platform
				&& platform == DevicePlatform.iOS)
			{
				InvalidateMeasureOverride();
				Layout((Parent as VisualElement).Bounds);
			}
		}

		base.OnPropertyChanged(propertyName);
	}
}
