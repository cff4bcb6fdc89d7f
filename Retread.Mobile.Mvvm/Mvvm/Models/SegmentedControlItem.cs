namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// One segment of a segmented control: the text it shows and the value it stands for.
/// </summary>
public class SegmentedControlItem
{
    public string Text { get; set; }
    public object Value { get; set; }

    public override string ToString() => Text;
}
