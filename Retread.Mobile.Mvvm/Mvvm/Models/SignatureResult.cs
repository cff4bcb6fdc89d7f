namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// The signature page's result: the name given and the signature as a PNG image.
/// </summary>
public class SignatureResult
{
    public string SigneeName { get; set; }
    public byte[] SigneeSignatureBytes { get; set; }
}
