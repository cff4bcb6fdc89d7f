/*
 * Prints a built Label asynchronously and reports the outcome as a PrinterErrorCode.
 */
using System.Threading.Tasks;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public interface ILabelPrinter
    {
        Task<PrinterErrorCode> PrintLabelAsync(Label label, PrinterSettings settings);
    }
}
