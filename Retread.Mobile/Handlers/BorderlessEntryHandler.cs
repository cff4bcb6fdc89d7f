/*
 * Android entry handler that hides the underline by tinting the native EditText background
 * transparent. It also zeroes the top and bottom padding and keeps the left and right padding.
 */
using Android.Content.Res;
using AndroidX.AppCompat.Widget;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

namespace Retread.Mobile.Handlers;

public class BorderlessEntryHandler : EntryHandler
{
    public BorderlessEntryHandler()
    {
    }

    public BorderlessEntryHandler(IPropertyMapper mapper) : base(mapper)
    {
    }

    protected override AppCompatEditText CreatePlatformView()
    {
        var editor = base.CreatePlatformView();
        editor.BackgroundTintList = ColorStateList.ValueOf(Colors.Transparent.ToPlatform());
        editor.SetPadding(editor.PaddingLeft, 0, editor.PaddingRight, 0);
        return editor;
    }
}
