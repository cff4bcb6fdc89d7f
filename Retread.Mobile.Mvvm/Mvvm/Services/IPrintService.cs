/*
 * Declares one operation that prints a PDF at a file path and reports success as a bool.
 */
namespace Retread.Mobile.Mvvm.Services;

public interface IPrintService
{
    Task<bool> PrintPdfAsync(string filePath);
}
