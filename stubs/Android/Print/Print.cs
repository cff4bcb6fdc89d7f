// Stand-in for Android (Android.Print): the print framework. The print manager lays out and
// writes a document through the app's adapter, spooling the output into a file of the device.
using Android.OS;

namespace Android.Print;

public sealed class PrintAttributes;

public enum PrintContentType
{
    Document
}

public sealed class PrintDocumentInfo
{
    PrintDocumentInfo(string name, PrintContentType contentType)
    {
        Name = name;
        ContentType = contentType;
    }

    public string Name { get; }

    public PrintContentType ContentType { get; }

    public sealed class Builder(string name)
    {
        PrintContentType _contentType;

        public Builder SetContentType(PrintContentType type)
        {
            _contentType = type;
            return this;
        }

        public PrintDocumentInfo Build() => new(name, _contentType);
    }
}

public sealed class PageRange(int start, int end)
{
    public static PageRange AllPages { get; } = new(0, int.MaxValue);

    public int Start { get; } = start;

    public int End { get; } = end;
}

public abstract class PrintDocumentAdapter
{
    public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes,
        CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);

    public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination,
        CancellationSignal cancellationSignal, WriteResultCallback callback);

    /// <summary>
    /// The adapter's answer to OnLayout.
    /// </summary>
    public class LayoutResultCallback
    {
        public PrintDocumentInfo? Info { get; private set; }

        public bool IsFinished { get; private set; }

        public bool IsCancelled { get; private set; }

        public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed)
        {
            Info = info;
            IsFinished = true;
        }

        public virtual void OnLayoutCancelled() => IsCancelled = true;
    }

    /// <summary>
    /// The adapter's answer to OnWrite.
    /// </summary>
    public class WriteResultCallback
    {
        public PageRange[]? WrittenPages { get; private set; }

        public virtual void OnWriteFinished(PageRange[] pages) => WrittenPages = pages;

        /// <summary>
        /// The write failed: no pages are written, so the job is not completed.
        /// </summary>
        public virtual void OnWriteFailed(string? error) => WrittenPages = null;
    }
}

/// <summary>
/// A print job and where its output was spooled.
/// </summary>
public sealed class PrintJob(string name, string outputFile)
{
    public string Name { get; } = name;

    public string OutputFile { get; } = outputFile;

    public PrintDocumentInfo? Info { get; internal set; }

    public bool IsCompleted { get; internal set; }

    public bool IsCancelled { get; internal set; }

    /// <summary>
    /// The adapter neither finished nor cancelled the layout or the write.
    /// </summary>
    public bool IsFailed => !IsCompleted && !IsCancelled;
}

public sealed class PrintManager(string spoolFolder)
{
    readonly List<PrintJob> _jobs = [];

    public string SpoolFolder { get; } = spoolFolder;

    public IReadOnlyList<PrintJob> Jobs => _jobs;

    /// <summary>
    /// Runs the job at once: the adapter lays the document out, then writes all its pages into a
    /// new file of the spool folder, named after the job. A job that does not complete keeps
    /// whatever was written.
    /// </summary>
    public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes? attributes)
    {
        Directory.CreateDirectory(SpoolFolder);
        var job = new PrintJob(printJobName, NewSpoolFile(printJobName));
        _jobs.Add(job);

        var cancellation = new CancellationSignal();
        var layout = new PrintDocumentAdapter.LayoutResultCallback();
        documentAdapter.OnLayout(new PrintAttributes(), attributes ?? new PrintAttributes(), cancellation, layout, new Bundle());
        job.Info = layout.Info;
        if (layout.IsCancelled)
        {
            job.IsCancelled = true;
            return job;
        }

        if (!layout.IsFinished)
        {
            return job;
        }

        var write = new PrintDocumentAdapter.WriteResultCallback();
        documentAdapter.OnWrite([PageRange.AllPages], new ParcelFileDescriptor(job.OutputFile), cancellation, write);
        job.IsCompleted = write.WrittenPages is not null;
        return job;
    }

    string NewSpoolFile(string jobName)
    {
        var name = string.Concat(jobName.Split(Path.GetInvalidFileNameChars()));
        for (int n = 1; ; n++)
        {
            var path = Path.Combine(SpoolFolder, $"{n:000}-{name}");
            if (!File.Exists(path))
            {
                return path;
            }
        }
    }
}
