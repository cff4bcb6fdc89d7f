using Retread.Mobile.Mvvm.Models.Messages;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// The answer to one receiving look-up: the casing and its document, or the error code
/// (Api.Models.Constants.ErrorCodes) and the server's message.
/// </summary>
public class ReceivingBarcodeLookupResult
{
    public bool Success { get; set; }
    public int? ErrorCode { get; set; }
    public string? Message { get; set; }
    public ReceivingSessionCasing? Casing { get; set; }
    public ReceivingSessionDocument? Document { get; set; }
    public ReceivingBarcodeLookupRequestMessage Request { get; set; } = new();
}
