using Microsoft.Extensions.Logging;

namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// Ids group by range: 1+ for API and upload, 101+ translation, 201+ database, 500 collections.
/// EventId equality compares only Id, so a reused number merges events.
/// </summary>
public static class Events
{
    // Event ids are arbitrary but assiging one grouping per field makes it easier to identify
    // the source of the error, and prevents different Developers from duplicating event names.
    public static readonly EventId FailedApiCall = new(1, "FailedAPICall");
    public static readonly EventId NoWorkordersUploaded = new(2, "NoWorkordersUploaded");

    public static readonly EventId MissingTranslation = new(101, "MissingTranslation");
    public static readonly EventId DuplicateTranslation = new(102, "DuplicateTranslation");

    public static readonly EventId DatabaseSaveFailure = new(201, "DatabaseSaveFailure");
    public static readonly EventId DatabaseUpgradeFailure = new(202, "DatabaseUpgradeFailure");

    public static readonly EventId ObservableCollectionFailure = new(500, "ObservableCollectionFailure");
}
