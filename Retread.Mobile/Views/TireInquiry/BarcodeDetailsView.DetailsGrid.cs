/*
 * Builds a two-column grid of casing details where each row pairs a caption with a value. The
 * caption and the value are both bound by path, so the text comes from whatever BindingContext the
 * grid inherits from the page.
 */
using Microsoft.Maui.Controls;
using Retread.Mobile.Core;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;

namespace Retread.Mobile.Views.TireInquiry;

public partial class BarcodeDetailsView : BaseContentPage
{
    private static View CreateCasingDetails()
    {
        // The Auto column sizes to the widest caption, and the Star column gives values the
        // remaining width. One Auto row is defined for each row added below.
        var grid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            }
        };

        AddDetailRow(grid, 0, nameof(BarcodeDetailsViewModel.CasingGradeLabel), "BarcodeViewModel.Casing.Grade");
        AddDetailRow(grid, 1, nameof(BarcodeDetailsViewModel.DateCollectedLabel), "BarcodeViewModel.Casing.CollectedAt", "{0:MM/dd/yyyy}");
        AddDetailRow(grid, 2, nameof(BarcodeDetailsViewModel.RequestedByLabel), "BarcodeViewModel.Casing.RequestedBy", "{0:MM/dd/yyyy}");

        return grid;
    }

    /// <summary>
    /// Both paths resolve against the inherited BindingContext. A null stringFormat shows the
    /// value's default text.
    /// </summary>
    private static void AddDetailRow(Grid grid, int row, string labelPath, string valuePath, string? stringFormat = null)
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, new Binding(labelPath));

        var value = new Label();
        value.SetBinding(Label.TextProperty, new Binding(valuePath, stringFormat: stringFormat));

        // The caption goes in column 0 and its value in column 1 of the same row.
        grid.Add(label, 0, row);
        grid.Add(value, 1, row);
    }
}
