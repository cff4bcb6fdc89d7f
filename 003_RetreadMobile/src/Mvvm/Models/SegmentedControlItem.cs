namespace Retread.Mobile.Mvvm.Models;

/// <summary>One segment of a segmented control: the text shown and the value it stands for.</summary>
public class SegmentedControlItem
{
    public string Text { get; set; } = string.Empty;

    public object? Value { get; set; }

    public override string ToString() => Text;
}
