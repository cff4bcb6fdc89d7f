/*
 * Subclass of SwitchHandler that only exposes default and mapper-taking constructors.
 */
using Microsoft.Maui.Handlers;

namespace Retread.Mobile.Handlers;

public class NoLabelSwitchHandler : SwitchHandler
{
    public NoLabelSwitchHandler()
    {
    }

    public NoLabelSwitchHandler(IPropertyMapper mapper) : base(mapper)
    {
    }
}
