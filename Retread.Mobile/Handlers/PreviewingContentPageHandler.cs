/*
 * Subclass of PageHandler that only exposes default and mapper-taking constructors and overrides
 * nothing.
 */
using Android.Views;
using Microsoft.Maui.Handlers;

namespace Retread.Mobile.Handlers;

public class PreviewingContentPageHandler : PageHandler
{
    public PreviewingContentPageHandler()
    {
    }

    public PreviewingContentPageHandler(IPropertyMapper mapper) : base(mapper)
    {
    }
}
