namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// What the signature page shows: its title, the signee's name and title, and the message shown
/// when the name is left empty.
/// </summary>
public class SignatureParameter
{
    public string PageTitle { get; set; }
    public string SigneeName { get; set; }
    public string SigneeTitle { get; set; }
    public string NameIsRequiredText { get; set; }
}
