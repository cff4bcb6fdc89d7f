// Stand-in for the server's shared model library (Retread.Shared.Models), which is not in this
// repository. The app's local entities name these transfer types only as the other side of their
// [AutoMap] attributes; nothing reads a member of them, so they carry none.

namespace Retread.Shared.Models.Account
{
    /// <summary>The server's account search row (other side of SearchableAccount).</summary>
    public class SearchableAccountSummary
    {
    }

    /// <summary>The server's account location search row (other side of SearchableAccountLocation).</summary>
    public class SearchableAccountLocationSummary
    {
    }
}

namespace Retread.Shared.Models.Casing.Entities
{
    /// <summary>The server's delivery casing (other side of DeliveryCasing).</summary>
    public class DeliveryCasingDto
    {
    }

    /// <summary>The server's dealer DOT (other side of DealerDOT).</summary>
    public class DealerDOTDto
    {
    }
}

namespace Retread.Shared.Models.DeliveryNotes.Entities
{
    /// <summary>The server's delivery note (other side of PendingDeliveryNote).</summary>
    public class DeliveryNoteDto
    {
    }
}
