/*
 * ListView that turns off item selection each time it is given a parent.
 */
namespace Retread.Mobile.Controls;

public class
AlternatingColorListView : ListView
{
    protected override void
    OnParentSet()
    {
        base.OnParentSet();

        SelectionMode = ListViewSelectionMode.None;
    }
}
