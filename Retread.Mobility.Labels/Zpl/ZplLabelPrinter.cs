/*
 * Prints a label by rendering it to a ZPL string and sending its UTF-8 bytes to the printer over a
 * new TCP connection. PrintLabelAsync turns any rendering exception into Unknown. The send step
 * maps socket errors to ConnectionFailed and retries once when the exception's type name contains
 * "Permission". It reports any other failure as Unknown.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.IO;
using Retread.Mobility.Labels.Models;
using Retread.Mobility.Labels.Services;

namespace Retread.Mobility.Labels.Zpl
{
    public class ZplLabelPrinter : ILabelPrinter
    {
        public async Task<PrinterErrorCode> PrintLabelAsync(Label label, PrinterSettings settings)
        {
            try
            {
                var labelContent = label.ToZplPrintString();

                return await SendLabelToPrinterAsync(settings, labelContent);
            }
            catch
            {
                return PrinterErrorCode.Unknown;
            }
        }

        private async Task<PrinterErrorCode> SendLabelToPrinterAsync(PrinterSettings printer, string printLabelContent, bool tryForPermission = true)
        {
            try
            {
                using (var stream = new MemoryStream())
                {
                    // leaveOpen true keeps the memory stream alive after the writer is disposed,
                    // and Flush moves the buffered text into it before ToArray copies it.
                    using (var writer = new StreamWriter(stream, Encoding.UTF8, 4096, true))
                    {
                        writer.Write(printLabelContent);
                        writer.Flush();
                    }

                    stream.Position = 0;

                    using (var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        // The address must be an IPv4 literal, since IPAddress.Parse does no name
                        // lookup; a host name throws FormatException and ends as Unknown. A null
                        // port means 9100.
                        client.Connect(IPAddress.Parse(printer.Address), printer.Port ?? 9100);
                        client.Send(stream.ToArray());
                        client.Close();
                    }
                }

                return PrinterErrorCode.Success;
            }
            catch (SocketException)
            {
                return PrinterErrorCode.ConnectionFailed;
            }
            catch (Exception e)
            {
                // The recursive call passes tryForPermission false, so a second permission failure
                // returns Unknown instead of retrying again.
                if (e.GetType().Name.IndexOf("Permission", StringComparison.OrdinalIgnoreCase) >= 0 && tryForPermission)
                {
                    return await SendLabelToPrinterAsync(printer, printLabelContent, false);
                }

                return PrinterErrorCode.Unknown;
            }
        }
    }
}
