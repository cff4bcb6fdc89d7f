/*
 * Builds a row of equal-width segment buttons from ItemsSource and highlights the one whose item
 * equals SelectedItem. Assigning a new ItemsSource rebuilds every segment. Changing SelectedItem
 * or the highlight colour only repaints them. A tap sets SelectedItem, which repaints the row
 * through its callback, and then runs ItemSelectedCommand if it can execute.
 */
using System.Collections;
using System.Windows.Input;
using Microsoft.Maui.Controls.Shapes;

namespace Retread.Mobile.Controls;

/// <summary>
/// A row of segments, one per item of ItemsSource (each shows its text), of which one is
/// selected. Tapping a segment selects its item and runs ItemSelectedCommand with it.
/// </summary>
public class SegmentedControl : ContentView
{
    /// <summary>
    /// Only assigning a new collection rebuilds the segments. Adding items to the same collection
    /// does not trigger this callback.
    /// </summary>
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SegmentedControl),
            propertyChanged: (bindable, _, _) => ((SegmentedControl)bindable).CreateSegments());

    /// <summary>
    /// The binding defaults to TwoWay, so a tapped selection flows back to the bound source.
    /// </summary>
    public static readonly BindableProperty SelectedItemProperty =
        BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SegmentedControl), null, BindingMode.TwoWay,
            propertyChanged: (bindable, _, _) => ((SegmentedControl)bindable).ShowSelection());

    public static readonly BindableProperty ItemSelectedCommandProperty =
        BindableProperty.Create(nameof(ItemSelectedCommand), typeof(ICommand), typeof(SegmentedControl));

    /// <summary>
    /// Each change replaces the border's whole shape, because the radius belongs to the
    /// RoundRectangle.
    /// </summary>
    public static readonly BindableProperty CornerRadiusProperty =
        BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(SegmentedControl), 8d,
            propertyChanged: (bindable, _, newValue) => ((SegmentedControl)bindable)._border.StrokeShape = new RoundRectangle { CornerRadius = (double)newValue });

    public static readonly BindableProperty SelectedItemBackgroundColorProperty =
        BindableProperty.Create(nameof(SelectedItemBackgroundColor), typeof(Color), typeof(SegmentedControl), Colors.SteelBlue,
            propertyChanged: (bindable, _, _) => ((SegmentedControl)bindable).ShowSelection());

    readonly Border _border;
    /// <summary>
    /// Column spacing is 0 so the segments touch with no gaps between them.
    /// </summary>
    readonly Grid _segments = new() { ColumnSpacing = 0 };

    public SegmentedControl()
    {
        _border = new Border
        {
            Stroke = Colors.SteelBlue,
            StrokeThickness = 1,
            StrokeShape = new RoundRectangle { CornerRadius = CornerRadius },
            Content = _segments,
        };
        Content = _border;
    }

    public IEnumerable? ItemsSource
    {
        get => (IEnumerable?)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public object? SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public ICommand? ItemSelectedCommand
    {
        get => (ICommand?)GetValue(ItemSelectedCommandProperty);
        set => SetValue(ItemSelectedCommandProperty, value);
    }

    public double CornerRadius
    {
        get => (double)GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }

    public Color SelectedItemBackgroundColor
    {
        get => (Color)GetValue(SelectedItemBackgroundColorProperty);
        set => SetValue(SelectedItemBackgroundColorProperty, value);
    }

    void CreateSegments()
    {
        // Both the buttons and the columns are removed, so a rebuild never leaves columns from the
        // previous items behind.
        _segments.Clear();
        _segments.ColumnDefinitions.Clear();
        // A null ItemsSource leaves an empty row.
        foreach (var item in ItemsSource ?? Array.Empty<object>())
        {
            // The item is kept as the button's BindingContext so ShowSelection can compare it with
            // SelectedItem. A null item gives a segment with no text.
            var segment = new Button { Text = item?.ToString(), CornerRadius = 0, BindingContext = item };
            // Each pass of the loop gets its own item variable, so every segment selects the item
            // it was built for.
            segment.Clicked += (_, _) => Select(item);
            _segments.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            // The column index is the child count before this button is added. With 3 items, the
            // buttons go into columns 0, 1 and 2, each one third of the width.
            _segments.Add(segment, _segments.Count);
        }

        // Repaints at once, because the new buttons have no colours set yet.
        ShowSelection();
    }

    void Select(object? item)
    {
        // SelectedItem is set before the command runs, so the new highlight is already shown when
        // the command executes. Tapping the segment that is already selected still runs the
        // command.
        SelectedItem = item;
        if (ItemSelectedCommand?.CanExecute(item) == true)
            ItemSelectedCommand.Execute(item);
    }

    void ShowSelection()
    {
        foreach (var segment in _segments.Cast<Button>())
        {
            // object.Equals uses the item's own equality and treats two nulls as equal. If
            // ItemsSource contains two equal items, both segments are highlighted.
            var isSelected = Equals(segment.BindingContext, SelectedItem);
            segment.BackgroundColor = isSelected ? SelectedItemBackgroundColor : Colors.Transparent;
            // The selected segment gets white text on the highlight colour. The others get text in
            // the highlight colour on a transparent background.
            segment.TextColor = isSelected ? Colors.White : SelectedItemBackgroundColor;
        }
    }
}
