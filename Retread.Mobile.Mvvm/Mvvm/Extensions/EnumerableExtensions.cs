using System.Collections;

namespace Retread.Mobile.Mvvm.Extensions;

public static class EnumerableExtensions
{
    /// <summary>
    /// The position of the first element equal to item, or -1 when there is none.
    /// </summary>
    public static int IndexOf(this IEnumerable source, object item)
    {
        var index = 0;
        foreach (var element in source)
        {
            if (Equals(element, item))
                return index;

            index++;
        }

        return -1;
    }
}
