using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// The report e-mail that goes with an upload: comma-separated recipients, subject and body.
/// </summary>
public class ReportEmailInfo
{
    public string? Recipients { get; set; }
    public string? Subject { get; set; }
    public string? Body { get; set; }

    /// <summary>The format of the attached report, where the report has a choice.</summary>
    public ReportFormat ReportFormat { get; set; }
}
