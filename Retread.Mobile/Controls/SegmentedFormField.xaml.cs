/*
 * Bindable form field that exposes a label, a list of segments, the selected segment and a tint
 * color for binding. Whenever the tint changes, it is copied onto the selected-item background of
 * the first SegmentedControl found in this field's visual tree.
 */
using Microsoft.Maui.Controls.Shapes;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Controls;

public partial class SegmentedFormField : BaseFormField
{
    public string LabelText
    {
        get => (string)GetValue(LabelTextProperty);
        set => SetValue(LabelTextProperty, value);
    }

    public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(
        nameof(LabelText),
        typeof(string),
        typeof(SegmentedFormField));

    public Color TintColor
    {
        get => (Color)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }

    public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
        nameof(TintColor),
        typeof(Color),
        typeof(SegmentedFormField),
        propertyChanged: (sender, oldValue, newValue) =>
        {
            if (sender is not SegmentedFormField control)
            {
                return;
            }

            var segmentedControl = control.GetVisualTreeDescendants()
                .OfType<SegmentedControl>()
                .FirstOrDefault();

            if (segmentedControl is null)
            {
                return;
            }

            segmentedControl.SelectedItemBackgroundColor = (Color)newValue;
        });

    public List<SegmentedControlItem> Segments
    {
        get => (List<SegmentedControlItem>)GetValue(SegmentsProperty);
        set => SetValue(SegmentsProperty, value);
    }

    /// <summary>
    /// The default is null. Only assigning a new list notifies bindings; adding to or removing from
    /// the same list does not.
    /// </summary>
    public static readonly BindableProperty SegmentsProperty = BindableProperty.Create(
        nameof(Segments),
        typeof(List<SegmentedControlItem>),
        typeof(SegmentedFormField));

    public SegmentedControlItem SelectedSegment
    {
        get => (SegmentedControlItem)GetValue(SelectedSegmentProperty);
        set => SetValue(SelectedSegmentProperty, value);
    }

    public static readonly BindableProperty SelectedSegmentProperty = BindableProperty.Create(
        nameof(SelectedSegment),
        typeof(SegmentedControlItem),
        typeof(SegmentedFormField));

    public SegmentedFormField()
    {
        // Builds the XAML-defined tree, which the TintColor lookup searches for its
        // SegmentedControl.
        InitializeComponent();

        SeparatorVisibility = false;
    }
}
