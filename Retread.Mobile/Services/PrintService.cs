/*
 * Sends a file to the Android print framework: PrintPdfAsync gets the system PrintManager from the
 * current activity and starts a job named after the file, passing an adapter that holds the path.
 * The framework then calls the adapter's OnLayout and afterwards OnWrite, which copies the file's
 * bytes unchanged into the destination descriptor it supplies. The returned task is already
 * complete with true once the job is handed over, without waiting for the job itself.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Print;
using Microsoft.Maui.ApplicationModel;
using Retread.Mobile.Mvvm.Services;
using Java.IO;



namespace Retread.Mobile.Services;

public class PrintService : IPrintService
{
    public Task<bool> PrintPdfAsync(string filePath)
    {
        
        PrintManager printManager = (PrintManager)Platform.CurrentActivity.GetSystemService(Context.PrintService); 
        PrintDocumentAdapter adapter = new CustomPrintDocumentAdapter(filePath);
        string jobName = Path.GetFileName(filePath); // Set job name to filename
        printManager.Print(jobName, adapter, null);
        return Task.FromResult(true);
    }
    
    internal class CustomPrintDocumentAdapter(string filePath) : PrintDocumentAdapter
    {
        internal string FileToPrint { get; set; } = filePath;

        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes,
            CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
        {
            if (cancellationSignal.IsCanceled)
            {
                callback.OnLayoutCancelled();
                return;
            }

            // Uses the file path as the document name, marks the content as a document and sets no
            // page count.
            var info = new PrintDocumentInfo.Builder(FileToPrint)
                .SetContentType(PrintContentType.Document)
                .Build();

            // Passing true marks the layout as changed, which leads the framework to request the
            // content through OnWrite.
            callback.OnLayoutFinished(info, true);
        }

        public override void OnWrite(PageRange[] pages, Android.OS.ParcelFileDescriptor destination,
            CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            InputStream fileInputStream = null;
            OutputStream outputStream = null;

            try
            {
                fileInputStream = new FileInputStream(FileToPrint);
                outputStream = new FileOutputStream(destination.FileDescriptor);

                byte[]? buffer = new byte[1024];
                int bytesRead;

                // Copies 1024 bytes at a time until Read returns -1 at end of file; a 2500-byte
                // file is written as 1024, 1024 and 452 bytes.
                while ((bytesRead = fileInputStream.Read(buffer)) > 0) {
                    outputStream.Write(buffer, 0, bytesRead);
                }

                // All pages are reported written because the whole file is copied, whatever ranges
                // were requested.
                callback?.OnWriteFinished([PageRange.AllPages]);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // File not found
                callback?.OnWriteFailed(ex.Message);
            }
            catch (Exception ex)
            {
                // The write callback reports the failure so the print job gets a failed signal
                // from this path.
                callback?.OnWriteFailed(ex.Message);
                return;
            }
            finally
            {
                // Close errors are swallowed so they cannot replace the result already reported to
                // the callback.
                try
                {
                    fileInputStream?.Close();
                    outputStream?.Close();
                }
                catch (System.IO.IOException)
                {
                    // Ignore
                }
            }
    }
}

}
