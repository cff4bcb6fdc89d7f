using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// An ObservableCollection that takes many items in one change, so a bound list redraws once.
/// </summary>
public class ObservableRangeCollection<T> : ObservableCollection<T>
{
    public void AddRange(IEnumerable<T> items)
    {
        foreach (var item in items)
            Items.Add(item);

        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
    }

    public void ReplaceRange(IEnumerable<T> items)
    {
        var newItems = items.ToList();
        Items.Clear();
        AddRange(newItems);
    }
}
