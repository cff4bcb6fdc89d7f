/*
 * Builds the Copy Casing page in C# markup with no XAML. The constructor resolves a
 * CopyCasingViewModel, makes it the binding context and binds every control to that object as an
 * explicit source. A grid pairs caption labels with values from the work order casing summary, and
 * each pair is shown only while its flag in CopyCasingOptions is true. Below the grid, a casing
 * list and a first-barcode entry with a camera scan button appear only while IsCopyTypeIncremental
 * is true. The private Row and Column enums name the grid's indexes.
 */
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.Collection;

public partial class CopyCasingView : BaseContentPage
{
    public CopyCasingView()
    {
        Title = "Copy Casing";

        // This must run before any control is built, because each binding below captures
        // BindingContext as its source. Assigning a new BindingContext later would not retarget
        // bindings that were already created.
        BindingContext = base.ViewModelResolver.GetViewModel<CopyCasingViewModel>();

        // The caption cell of the grade row takes its text from GradeLabel. Its visibility follows
        // the nested path CopyCasingOptions.CopyGrade, so the flag hides the whole row when false.
        Label copyGradeOptionLabel = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyGrade)}", source: BindingContext)
            .Center()
            .FontSize(14)
            .Bind(Label.TextProperty, nameof(CopyCasingViewModel.GradeLabel),
                    source: BindingContext);
        // This Label, not a CheckBox, shows the summary's Grade in the Material6 font, gray under
        // the light theme and white under the dark one. It binds to the same visibility path as
        // its caption, so both cells of the row hide together.
        Label copyGradeCheckBox = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyGrade)}", source: BindingContext)
            .Center()
            .CenterHorizontal()
            .FontFamily("Material6")
            .FontSize(18)
            .Bind(Label.TextProperty, $"{nameof(CopyCasingViewModel.WorkOrderCasingSummary)}.{nameof(WorkOrderCasingSummary.Grade)}",
                    source: BindingContext)
            .AppThemeColorBinding(Label.TextColorProperty, Colors.Gray, Colors.White);

        // The casing value row repeats the grade pattern, gated by the CopyCasingValue flag.
        Label copyCasingValueOptionLabel = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyCasingValue)}", source: BindingContext)
            .Center()
            .FontSize(14)
            .Bind(Label.TextProperty, nameof(CopyCasingViewModel.CasingValueLabel),
                    source: BindingContext);
        // Shows the summary's CasingValue and is styled the same as the grade value cell.
        Label copyCasingValueCheckBox = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyCasingValue)}", source: BindingContext)
            .Center()
            .CenterHorizontal()
            .FontFamily("Material6")
            .FontSize(18)
            .Bind(Label.TextProperty, $"{nameof(CopyCasingViewModel.WorkOrderCasingSummary)}.{nameof(WorkOrderCasingSummary.CasingValue)}",
                    source: BindingContext)
            .AppThemeColorBinding(Label.TextColorProperty, Colors.Gray, Colors.White);

        // The wheel type row is gated by the CopyWheelType flag.
        Label copyWheelTypeOptionlabel = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyWheelType)}", source: BindingContext)
            .Center()
            .FontSize(14)
            .Bind(Label.TextProperty, nameof(CopyCasingViewModel.WheelTypeLabel),
                    source: BindingContext);
        // Shows WheelTypeName from the summary rather than an identifier.
        Label copyWheelTypeCheckBox = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyWheelType)}", source: BindingContext)
            .Center()
            .CenterHorizontal()
            .FontFamily("Material6")
            .FontSize(18)
            .Bind(Label.TextProperty, $"{nameof(CopyCasingViewModel.WorkOrderCasingSummary)}.{nameof(WorkOrderCasingSummary.WheelTypeName)}",
                    source: BindingContext)
            .AppThemeColorBinding(Label.TextColorProperty, Colors.Gray, Colors.White);

        // The tire tag row is gated by the CopyTireTag flag.
        Label copyTireTagOptionLabel = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyTireTag)}", source: BindingContext)
            .Center()
            .FontSize(14)
            .Bind(Label.TextProperty, nameof(CopyCasingViewModel.TireTagLabel),
                    source: BindingContext);
        // Shows the summary's TireTag, with the same font and theme colors as the other value
        // cells.
        Label copyTireTagCheckBox = new Label()
            .Bind(Label.IsVisibleProperty, $"{nameof(CopyCasingViewModel.CopyCasingOptions)}.{nameof(CopyCasingOptions.CopyTireTag)}", source: BindingContext)
            .Center()
            .CenterHorizontal()
            .FontFamily("Material6")
            .FontSize(18)
            .Bind(Label.TextProperty, $"{nameof(CopyCasingViewModel.WorkOrderCasingSummary)}.{nameof(WorkOrderCasingSummary.TireTag)}",
                    source: BindingContext)
            .AppThemeColorBinding(Label.TextColorProperty, Colors.Gray, Colors.White);

        // The copy options row has no visibility binding, so it stays shown whatever the flags
        // are.
        var copyOptionsLabel = new Label()
            .FontSize(14)
            .Bind(Label.TextProperty, nameof(CopyCasingViewModel.CopyOptionsLabel),
                    source: BindingContext);
        // This button sets no text or image and only binds GoToCopyOptionsCommand.
        var goToCopyOptionsButton = new Button()
            .BindCommand(path: nameof(CopyCasingViewModel.GoToCopyOptionsCommand),
                    source: BindingContext);

        // No ItemTemplate is set, so each item in CasingList is displayed by its ToString text.
        // The list is shown only for the incremental copy type.
        var casingList = new CollectionView()
            .Bind(CollectionView.ItemsSourceProperty,
                    path: nameof(CopyCasingViewModel.CasingList),
                    source: BindingContext)
            .Bind(CollectionView.IsVisibleProperty,
                    path: nameof(CopyCasingViewModel.IsCopyTypeIncremental),
                    source: BindingContext);

        var firstBarcodeLabel = new Label()
                .FontSize(14)
                .Bind(Label.TextProperty, nameof(CopyCasingViewModel.FirstBarcodeLabel),
                        source: BindingContext);
        // The numeric keyboard only changes the on-screen keyboard and does not filter typed text.
        // Entry.Text binds two-way by default, so typing updates FirstBarcodeValue.
        var firstBarcodeEntry = new Entry()
                .Keyboard(Keyboard.Numeric)
                .Placeholder("Enter barcode")
                .Bind(Entry.TextProperty, nameof(CopyCasingViewModel.FirstBarcodeValue), source: BindingContext);
        // Whether the button is enabled comes from ScanByCameraEnabled. The right margin of 15
        // keeps the button off the screen edge.
        var scanBarcodeBtn = new ImageButton()
                .Bind(ImageButton.IsEnabledProperty, nameof(CopyCasingViewModel.ScanByCameraEnabled),
                        source: BindingContext)
                .BindCommand(path: nameof(CopyCasingViewModel.ScanBarcodeByCameraCommand),
                        source: BindingContext)
                .Image("zzz_barcode.png")
                .Margin(new Thickness(0, 0, 15, 0))
                .End();

        // The star column gives the entry all the width left over after the auto column is sized
        // to the button.
        var barcodeLayout = new Grid()
                .RowDefinitions(Rows.Define(Auto))
                .ColumnDefinitions(Columns.Define(new GridLength(1, GridUnitType.Star), Auto))
                .Children(firstBarcodeEntry.Row(0).Column(0),
                        scanBarcodeBtn.Row(0).Column(1));

        // This stack wraps the caption and the entry row so that both hide under the same
        // IsCopyTypeIncremental flag as the casing list.
        var firstBarcodeLayout = new VerticalStackLayout()
                .Bind(VerticalStackLayout.IsVisibleProperty, nameof(CopyCasingViewModel.IsCopyTypeIncremental), source: BindingContext)
                .Children(firstBarcodeLabel, barcodeLayout);

        // The enum values double as indexes, from Grade 0 to CopyOptions 4, so the row tuples are
        // listed in enum order. Every row is auto height, the left column fits its widest caption,
        // and the right column is fixed at 150 units.
        var actionsLayout = new Grid()
            .RowDefinitions(Rows.Define(
                    (Row.Grade, Auto),
                    (Row.CasingValue, Auto),
                    (Row.WheelType, Auto),
                    (Row.TireTag, Auto),
                    (Row.CopyOptions, Auto)))
            .ColumnDefinitions(Columns.Define(
                    (Column.Left, Auto),
                    (Column.Right, 150)))
            .Children(copyGradeOptionLabel.Row(Row.Grade).Column(Column.Left),
                    copyGradeCheckBox.Row(Row.Grade).Column(Column.Right),
                    copyCasingValueOptionLabel.Row(Row.CasingValue).Column(Column.Left),
                    copyCasingValueCheckBox.Row(Row.CasingValue).Column(Column.Right),
                    copyWheelTypeOptionlabel.Row(Row.WheelType).Column(Column.Left),
                    copyWheelTypeCheckBox.Row(Row.WheelType).Column(Column.Right),
                    copyTireTagOptionLabel.Row(Row.TireTag).Column(Column.Left),
                    copyTireTagCheckBox.Row(Row.TireTag).Column(Column.Right),
                    copyOptionsLabel.Row(Row.CopyOptions).Column(Column.Left),
                    goToCopyOptionsButton.Row(Row.CopyOptions).Column(Column.Right));

        // The stack's child order sets the on-screen order: the options grid, then the casing
        // list, then the barcode input.
        var copyOptionsLayout = new VerticalStackLayout()
            .Children(actionsLayout,
                    casingList,
                    firstBarcodeLayout);

        var layout = new VerticalStackLayout()
            .Children(copyOptionsLayout);

        // Content is assigned last, once the whole tree has been built and bound.
        Content = layout;
    }

    /// <summary>
    /// Left is 0 and Right is 1. These are the only two grid columns.
    /// </summary>
    private enum Column
    {
        Left,
        Right
    }

    /// <summary>
    /// Adding a row needs a value here, a matching entry in Rows.Define in the same position, and
    /// its cells in Children.
    /// </summary>
    private enum Row
    {
        Grade,
        CasingValue,
        WheelType,
        TireTag,
        CopyOptions
    }
}
