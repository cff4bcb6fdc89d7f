namespace Retread.Mobile.Mvvm.Utilities;

/// <summary>
/// Ids for rows made on the device (work orders, casings, e-mail reports): the current UTC ticks,
/// one more than the last id given when the clock has not moved on, so ids never repeat in a run
/// and lie far above the server's numbering.
/// </summary>
public static class UniqueIdGenerator
{
    private static long _last;

    public static long GetUniqueId()
    {
        long last, next;
        do
        {
            last = Interlocked.Read(ref _last);
            next = Math.Max(DateTime.UtcNow.Ticks, last + 1);
        }
        while (Interlocked.CompareExchange(ref _last, next, last) != last);

        return next;
    }
}
