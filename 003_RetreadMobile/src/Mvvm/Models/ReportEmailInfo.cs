namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// The report e-mail that goes with an upload: comma-separated recipients, subject and body.
/// </summary>
public class ReportEmailInfo
{
    public string? Recipients { get; set; }
    public string? Subject { get; set; }
    public string? Body { get; set; }
}
