/*
 * Builds this page's control tree in code rather than markup. The toolbar holds a Done button, and
 * the page shows a barcode entry above a three-column grid. Each grid row holds a caption, a value
 * label bound under WorkOrderCasingSummary and a copy checkbox bound under CopyCasingOptions. The
 * binding paths are plain strings, so they resolve against whatever binding context the page has
 * at run time. The small static helpers create the row controls, and AddRow places them in the
 * grid.
 */
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class CopyCasingView : BaseContentPage
{
    private void BuildLayout()
    {
        this.SetBinding(TitleProperty, nameof(CopyCasingViewModel.PageTitle));

        var doneItem = new ToolbarItem { Text = "Done" };
        doneItem.SetBinding(MenuItem.CommandProperty, nameof(CopyCasingViewModel.DoneCommand));
        ToolbarItems.Add(doneItem);

        var barcodeEntry = new Entry { Placeholder = "Barcode" };
        // The entry is disabled whenever EnableBarcodeScanning is false.
        barcodeEntry.SetBinding(IsEnabledProperty, nameof(CopyCasingViewModel.EnableBarcodeScanning), BindingMode.TwoWay);
        barcodeEntry.SetBinding(Entry.ReturnCommandProperty, nameof(CopyCasingViewModel.BarcodeScannedCommand));
        // The parameter is bound to the entry's own Text, so the scanned command receives whatever
        // text is in the box when Return is pressed.
        barcodeEntry.SetBinding(Entry.ReturnCommandParameterProperty, new Binding(nameof(Entry.Text), source: barcodeEntry));
        // Two-way, so typed or scanned text is also written back into the summary's Barcode.
        barcodeEntry.SetBinding(Entry.TextProperty, "WorkOrderCasingSummary.Barcode", BindingMode.TwoWay);

        var grid = new Grid
        {
            ColumnSpacing = 8,
            RowSpacing = 8,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
            },
        };

        // The first two rows pass false, so their checkboxes are disabled and bound one-way. Their
        // checked state only mirrors the view model and cannot be changed here.
        AddRow(grid, 0,
            CreateCaption("Item Code"),
            CreateValue("WorkOrderCasingSummary.ItemCode"),
            CreateCopyBox("CopyCasingOptions.CopyItemCode", false));

        AddRow(grid, 1,
            CreateCaption("Size"),
            CreateValue("WorkOrderCasingSummary.TireSize"),
            CreateCopyBox("CopyCasingOptions.CopySize", false));

        AddRow(grid, 2,
            CreateCaption("Brand"),
            CreateValue("WorkOrderCasingSummary.TireBrand"),
            CreateCopyBox("CopyCasingOptions.CopyBrand", true));

        AddRow(grid, 3,
            CreateCaption("Requested Tread"),
            CreateValue("WorkOrderCasingSummary.RequestedPattern"),
            CreateCopyBox("CopyCasingOptions.CopyRequestedTread", true));

        AddRow(grid, 4,
            CreateCaption("Series"),
            CreateValue("WorkOrderCasingSummary.TireSeries"),
            CreateCopyBox("CopyCasingOptions.CopySeries", true));

        // This caption's text comes from the view model instead of a fixed string.
        var timesRetreadCaption = new Label { VerticalOptions = LayoutOptions.Center };
        timesRetreadCaption.SetBinding(Label.TextProperty, nameof(CopyCasingViewModel.TimesRetreadLabel));
        var timesRetreadCopy = CreateCopyBox("CopyCasingOptions.CopyTimesRetreaded", true);
        var lifeValue = CreateValue("WorkOrderCasingSummary.Life");
        // The value label is disabled while its copy flag is unchecked.
        lifeValue.SetBinding(IsEnabledProperty, "CopyCasingOptions.CopyTimesRetreaded");
        AddRow(grid, 5, timesRetreadCaption, lifeValue, timesRetreadCopy);

        var vehicleNumberCaption = new Label { VerticalOptions = LayoutOptions.Center };
        vehicleNumberCaption.SetBinding(Label.TextProperty, nameof(CopyCasingViewModel.VehicleNumberLabel));
        var vehicleNumberCopy = CreateCopyBox("CopyCasingOptions.CopyVehicleNumber", true);
        var vehicleNumberValue = CreateValue("WorkOrderCasingSummary.VehicleNumber");
        vehicleNumberValue.SetBinding(IsEnabledProperty, "CopyCasingOptions.CopyVehicleNumber");
        AddRow(grid, 6, vehicleNumberCaption, vehicleNumberValue, vehicleNumberCopy);

        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Padding = 16,
                Spacing = 12,
                Children =
                {
                    barcodeEntry,
                    grid,
                },
            },
        };
    }

    private static Label CreateCaption(string text)
    {
        return new Label { Text = text, VerticalOptions = LayoutOptions.Center };
    }

    private static Label CreateValue(string path)
    {
        var label = new Label { VerticalOptions = LayoutOptions.Center };
        label.SetBinding(Label.TextProperty, path);
        return label;
    }

    /// <summary>
    /// Editable sets both the checkbox's enabled state and the binding direction, so a disabled box
    /// never writes back.
    /// </summary>
    private static CheckBox CreateCopyBox(string path, bool editable)
    {
        var checkBox = new CheckBox { IsEnabled = editable };
        checkBox.SetBinding(CheckBox.IsCheckedProperty, path, editable ? BindingMode.TwoWay : BindingMode.OneWay);
        return checkBox;
    }

    private static void AddRow(Grid grid, int row, View caption, View value, View copyBox)
    {
        // Each call appends one Auto-height row. For example, the call for row 6 adds the seventh
        // definition, so rows must be added in order from 0 to keep each index matched to its
        // definition.
        grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        grid.Add(caption, 0, row);
        grid.Add(value, 1, row);
        grid.Add(copyBox, 2, row);
    }
}
