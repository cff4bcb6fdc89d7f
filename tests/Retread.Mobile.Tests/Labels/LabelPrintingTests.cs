/*
 * Drives the label code end to end without a printer. Each print test opens a one-shot loopback
 * listener, has ZplLabelPrinter send a label built by DefaultLabelCreator to it, and checks that
 * the text received equals the label's own ZPL string. The remaining tests work on strings alone:
 * which format service the creator picks for a region and a set of casing flags, how a text
 * element turns position, size, limits and wrapping into ZPL, and how the default format lays out
 * shop names and repairs. The only shared state is the static Casing sample, which the tests only
 * read.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Retread.Mobility.Labels.Models;
using Retread.Mobility.Labels.Services;
using Retread.Mobility.Labels.Zpl;

namespace Retread.Mobile.Tests.Labels;

public class LabelPrintingTests
{
    /// <summary>
    /// Sample casing with one repair, read by several tests; the printed fields asserted below come
    /// from its short shop name, barcode 4711 and the single PATCH repair.
    /// </summary>
    private static readonly CasingDetail Casing = new()
    {
        BarcodeNumber = "4711",
        ShopName = "Depot North",
        AccountLocation = "Acme Haulage",
        WorkOrderNumber = "1001",
        LineNumber = "1",
        WorkOrderCasingsCount = "2",
        CasingBrandSize = "315/80R22.5",
        TreadAppliedPattern = "XDA",
        RepairList = [new RepairListItem { RepairName = "PATCH", Quantity = 2 }],
    };

    /// <summary>Accepts one connection on 127.0.0.1 and returns the port and what arrives.</summary>
    private static (int Port, Task<string> Received) Listen()
    {
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint once
        // Start has bound it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var received = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            using var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            // ReadToEndAsync completes only when the sender closes the connection, so the text is
            // the whole print job; a printer that kept the socket open would leave this task
            // waiting.
            var text = await reader.ReadToEndAsync();
            // The listener stops after its first client, so any later connection to this port is
            // refused.
            listener.Stop();
            return text;
        });
        return (((IPEndPoint)listener.LocalEndpoint).Port, received);
    }

    [Fact]
    public async Task CasingLabel_IsPrintedOverTcp()
    {
        // A fresh LabelSettings leads the creator to the default casing layout, which the
        // assertions below check.
        var label = new DefaultLabelCreator().CreateLabel(Casing, new LabelSettings());
        var (port, received) = Listen();

        var result = await new ZplLabelPrinter().PrintLabelAsync(label, new PrinterSettings { Address = "127.0.0.1", Port = port });

        Assert.Equal(PrinterErrorCode.Success, result);
        // Awaited after the print result, so the comparison sees everything sent before the
        // printer closed the socket.
        var zpl = await received;
        var body = label.ToZplPrintString();
        // Exact equality shows the printer sends nothing before or after the label's ZPL and that
        // UTF-8 decoding leaves it unchanged.
        Assert.Equal(body, zpl);
        Assert.StartsWith("~CC^^XA^LH32,64", body);
        Assert.Contains("^FDDepot North^FS", body);
        // The barcode field carries BarcodeNumber 4711, and the repair line joins name and
        // quantity as "PATCH: 2".
        Assert.Contains("^BCN,96,N,N,N,N^FD4711^FS", body);
        Assert.Contains("^FDPATCH: 2^FS", body);
        Assert.EndsWith("^XZ", body);
    }

    [Fact]
    public async Task WorkOrderLabel_IsPrintedOverTcp()
    {
        var detail = new WorkOrderDetail { BillingShop = "Depot North", WorkOrderNumber = "1001", AccountLocation = "Acme Haulage", IsWorkOrderLabel = true };
        var label = new DefaultLabelCreator().CreateLabel(detail, new LabelSettings());
        var (port, received) = Listen();

        var result = await new ZplLabelPrinter().PrintLabelAsync(label, new PrinterSettings { Address = "127.0.0.1", Port = port });

        Assert.Equal(PrinterErrorCode.Success, result);
        var zpl = await received;
        // Splitting gives one more piece than there are occurrences, so this checks that the work
        // order number 1001 is printed exactly six times.
        Assert.Equal(6, zpl.Split("^FD1001^FS").Length - 1);
        Assert.Contains("^FDAcme Haulage^FS", zpl);
        Assert.DoesNotContain("REF:", zpl);
    }

    [Fact]
    public async Task RefusedConnection_GivesConnectionFailed()
    {
        // A port is bound and released at once, so nothing listens on it when the printer
        // connects, and the refused connection must come back as ConnectionFailed.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var label = new DefaultLabelCreator().CreateTestLabel(new LabelSettings());

        var result = await new ZplLabelPrinter().PrintLabelAsync(label, new PrinterSettings { Address = "127.0.0.1", Port = port });

        Assert.Equal(PrinterErrorCode.ConnectionFailed, result);
    }

    /// <summary>
    /// The theory sets each flag by substring, so "service nrt" sets both IsServiceOnly and
    /// PrintNRT; a null type means the creator must return no label. For Inbound, "preinspection
    /// repair" expects the pre-inspection format over the repair one, and "nrt" with "service"
    /// expects none.
    /// </summary>
    public static TheoryData<LabelRegion, string, Type> FormatChoices => new()
    {
        { LabelRegion.Default, "", typeof(DefaultLabelFormatService) },
        { LabelRegion.USA, "adjustment", typeof(AdjustmentLabelFormatService) },
        { LabelRegion.USA, "", null },
        { LabelRegion.HomeMarket, "service nrt", typeof(ServiceLabelFormatService) },
        { LabelRegion.Inbound, "nrt", typeof(PendingNrtLabelFormatService) },
        { LabelRegion.Inbound, "nrt service", null },
        { LabelRegion.Inbound, "repair", typeof(RepairLabelFormatService) },
        { LabelRegion.Inbound, "preinspection repair", typeof(PreInspectionLabelFormatService) },
        { LabelRegion.Inbound, "nrt preinspection", typeof(PendingNrtLabelFormatService) },
        { LabelRegion.EMIA, "", typeof(DefaultEMIALabelFormatService) },
        { LabelRegion.EMIA, "adjustment", typeof(EMIAAdjustmentLabelFormatService) },
        { LabelRegion.EMIA, "repair", typeof(EMIARepairLabelFormatService) },
        { LabelRegion.EMIA, "nrt adjustment", typeof(EMIAScrapLabelFormatService) },
    };

    /// <summary>
    /// The creator prints what the expected format prints (or nothing), and every font size
    /// that format uses turns into ZPL.
    /// </summary>
    [Theory]
    [MemberData(nameof(FormatChoices))]
    public void Creator_ChoosesFormatByRegionAndCasingState(LabelRegion region, string flags, Type expected)
    {
        var detail = new CasingDetail
        {
            BarcodeNumber = "4711", ShopName = "Depot", CasingBrandName = "Brand", CasingGrade = "AB", Tag = "T1",
            RemainingTreadDepth = "9", CasingStatusName = "NRT", CasingSecondaryStatusName = "Cut",
            IsAdjustment = flags.Contains("adjustment"), PrintNRT = flags.Contains("nrt"), IsServiceOnly = flags.Contains("service"),
            IsRepairOnly = flags.Contains("repair"), IsPreInspection = flags.Contains("preinspection"),
        };
        var settings = new LabelSettings { LabelRegion = region };

        var label = new DefaultLabelCreator().CreateLabel(detail, settings);

        if (expected is null)
        {
            Assert.Null(label);
            return;
        }
        // The expected service is created fresh and given the same detail and settings, so the
        // check compares printed output, not the class the creator used.
        var format = (ILabelFormatService)Activator.CreateInstance(expected);
        Assert.Equal(format.CreateLabel(detail, settings).ToZplPrintString(), label.ToZplPrintString());
    }

    [Fact]
    public void Creator_LeavesLabelsOfAnotherFormatUnmade()
    {
        // LabelFormat value 1 differs from what a fresh LabelSettings holds, since that one yields
        // labels in the other tests; under it the creator returns null for casing and work-order
        // labels alike.
        var settings = new LabelSettings { Format = (LabelFormat)1 };

        Assert.Null(new DefaultLabelCreator().CreateLabel(Casing, settings));
        Assert.Null(new DefaultLabelCreator().CreateLabel(new WorkOrderDetail { IsWorkOrderLabel = true }, settings));
        // A WorkOrderDetail without IsWorkOrderLabel gives no label even with default settings.
        Assert.Null(new DefaultLabelCreator().CreateLabel(new WorkOrderDetail(), new LabelSettings()));
    }

    [Fact]
    public void Text_IsCutToItsLimitAndWrapsOverItsLines()
    {
        // Positions are scaled by 8 in the ZPL, so x 1 and y 10 become ^FO8,80.
        var cut = new TextLabelElement(0, 10, "ACME HAULAGE NORTH", TextLabelFontSize.Medium, maxLength: 13).ToZplPrintString();
        var wrapped = new TextLabelElement(1, 10, "a long reason", TextLabelFontSize.Small, lines: 2).ToZplPrintString();
        var empty = new TextLabelElement(0, 10, "  ", alignment: TextLabelAlignment.Right).ToZplPrintString();
        var underscored = new TextLabelElement(0, 10, "RT_22").ToZplPrintString();

        // The 18-character name comes out as "ACME HAULAGE", 12 characters, within the 13 limit;
        // Medium maps to font 44,34 in a one-line field block.
        Assert.Equal("^FO0,80^FB545.6,1,4,L,609.6^A0N,44,34^FH^FDACME HAULAGE^FS", cut);
        // lines: 2 makes the field block two lines high so the text wraps, and Small maps to font
        // 32,28.
        Assert.Equal("^FO8,80^FB545.6,2,4,L,0^A0N,32,28^FH^FDa long reason^FS", wrapped);
        // Blank text prints an empty field, and Right alignment shows as R in the field block.
        Assert.EndsWith(",1,4,R,609.6^A0N,44,34^FH^FD^FS", empty);
        // With ^FH the underscore marks a hex escape, so a literal underscore is written as _5F,
        // its ASCII code in hex.
        Assert.EndsWith("^FH^FDRT_5F22^FS", underscored);
    }

    [Fact]
    public void FontSizes_ShortShopNamesPrintSmallerThanLongOnes()
    {
        var settings = new LabelSettings();
        // The first element's font follows the shop name's length: "Depot North" gets 44,34 and
        // the 27-character name 60,39.
        var shortName = new DefaultLabelFormatService().CreateLabel(Casing, settings).LabelElements[0].ToZplPrintString();
        var longName = new DefaultLabelFormatService().CreateLabel(new CasingDetail { ShopName = "Depot North Regional Centre", BarcodeNumber = "1" }, settings)
            .LabelElements[0].ToZplPrintString();

        Assert.Contains("^A0N,44,34", shortName);
        Assert.Contains("^A0N,60,39", longName);
    }

    [Fact]
    public void RepairTable_PrintsFourItemsInTwoColumns()
    {
        var detail = new CasingDetail
        {
            BarcodeNumber = "4711",
            RepairList = Enumerable.Range(1, 5).Select(i => new RepairListItem { RepairName = "R" + i, Quantity = i }).ToList(),
        };

        var zpl = new DefaultLabelFormatService().CreateLabel(detail, new LabelSettings()).ToZplPrintString();

        // Items fill rows left to right: R1 and R2 share y 912 at x 0 and 272.8, half the 545.6
        // field width, and R4 sits at 272.8,952, one 40-dot row lower; only four fit, so R5 is
        // left off.
        Assert.Contains("^FO0,912^FB545.6,1,4,L,609.6^A0N,32,28^FH^FDR1: 1^FS", zpl);
        Assert.Contains("^FO272.8,912^FB545.6,1,4,L,609.6^A0N,32,28^FH^FDR2: 2^FS", zpl);
        Assert.Contains("^FO272.8,952^FB545.6,1,4,L,609.6^A0N,32,28^FH^FDR4: 4^FS", zpl);
        Assert.DoesNotContain("R5", zpl);
    }
}
