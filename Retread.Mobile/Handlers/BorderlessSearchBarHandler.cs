/*
 * Subclass of SearchBarHandler that only exposes default and mapper-taking constructors.
 */
using Microsoft.Maui.Handlers;

namespace Retread.Mobile.Handlers;

public class BorderlessSearchBarHandler : SearchBarHandler
{
    public BorderlessSearchBarHandler()
    {
    }

    public BorderlessSearchBarHandler(IPropertyMapper mapper) : base(mapper)
    {
    }
}
