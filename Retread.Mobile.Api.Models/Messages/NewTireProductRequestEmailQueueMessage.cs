/*
 * Queue payload for an email about a new tire product request: recipients, requester, the
 * requested size, brand and pattern names, and flags for which already exist.
 */
namespace Retread.Mobile.Api.Models.Messages;

public class NewTireProductRequestEmailQueueMessage
{
    public string Addressee { get; set; }

    public string System { get; set; }

    public string Subject { get; set; }

    public string RequestorEmail { get; set; }

    public string CountryName { get; set; }

    public string PatternGroup { get; set; }

    public string TireCategory { get; set; }

    public string SizeName { get; set; }

    public string BrandName { get; set; }

    public string PatternName { get; set; }

    /// <summary>
    /// These flags default to false, so a sender that omits one reports that item as absent.
    /// </summary>
    public bool IsSizeExist { get; set; }

    public bool IsBrandExist { get; set; }

    public bool IsPatternExist { get; set; }

    public bool ProductBelongToPatternGroup { get; set; }

    public bool IsRequestFromWeb { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }
}
