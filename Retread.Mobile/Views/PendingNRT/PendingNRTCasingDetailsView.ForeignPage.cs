/*
 * Connects a retread casing-details form to its view model in code after the XAML layout loads.
 * Each field pairs a container, which supplies a header, an icon and sometimes a hint or
 * validation errors, with an input control bound to a view-model property. The tire series and
 * brand pickers bind their selection two-way and run select commands, while separate clear buttons
 * appear only when a selection exists. The times-retreaded picker carries its own clear command,
 * and the text entries bind two-way by property name. Every typed binding uses the current
 * BindingContext cast to the view model as its source.
 */
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.Maui.Controls.Xaml;
using Retread.Mobile.Localization;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;
using Retread.Mobile.Styles;
using Retread.Mobile.Validation;
using Retread.Mobile.Views;

namespace Retread.Mobile.Views.PendingNRT;

[XamlFilePath("Views/PendingNRT/PendingNRTCasingDetailsView.xaml")]
public partial class PendingNRTCasingDetailsView : BaseContentPage {
    /// <summary>
    /// The casts below require BindingContext to already hold a PendingNRTCasingDetailsViewModel
    /// when this body runs; any other non-null object would throw InvalidCastException at the first
    /// cast.
    /// </summary>
    public PendingNRTCasingDetailsView(
        CommonResources commonResources,
        PendingNRTCasingDetailsViewModel viewModel) : base(commonResources, viewModel) {
        // Creates the named elements declared in the XAML file, so it must run before any line
        // below touches them.
        InitializeComponent();

        // This header is a fixed localized text set once, unlike the later fields, whose headers
        // are bound to view-model label properties and can change at runtime.
        TireSeriesFieldContainer.Header = Texts.REF131_TireSeriesRetd;
        TireSeriesFieldContainer.Icon = TablerIcons.Clipboard_list;

        // The getValue converter turns the selection into a bool, so the button shows only while
        // SelectedTireSeries is non-null. The lambdas are static and capture nothing, so the
        // binding keeps no reference to this page.
        ClearTireSeriesButton.Bind(
            ImageButton.IsVisibleProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectedTireSeries,
            source: (PendingNRTCasingDetailsViewModel)BindingContext,
            getValue: static tireSeries => tireSeries is not null);
        ClearTireSeriesButton.Bind(
            ImageButton.CommandProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.ClearTireSeriesCommand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        // TwoWay with a setter lambda writes the picker's choice into SelectedTireSeries. Changes
        // the view model makes to that property flow back to the picker and also toggle the clear
        // button above.
        TireSeriesPicker.Bind(
            NonClearableDualCommandPickerView.SelectedItemProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectedTireSeries,
            static (viewModel, tireSeries) => viewModel.SelectedTireSeries = tireSeries,
            source: (PendingNRTCasingDetailsViewModel)BindingContext,
            mode: BindingMode.TwoWay);
        // Only the select command is bound here, so clearing the tire series goes through the
        // separate ClearTireSeriesButton.
        TireSeriesPicker.Bind(
            NonClearableDualCommandPickerView.SelectCommandProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectTireSeriesCommand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        // The brand field repeats the tire series pattern: a fixed header, a clear button visible
        // only while SelectedTireBrand is non-null, and a two-way picker.
        TireBrandFieldContainer.Header = Texts.REF023_SelectFilterByBrand;
        TireBrandFieldContainer.Icon = TablerIcons.Badges;

        ClearTireBrandButton.Bind(
            ImageButton.IsVisibleProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectedTireBrand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext,
            getValue: static tireBrand => tireBrand is not null);
        ClearTireBrandButton.Bind(
            ImageButton.CommandProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.ClearTireBrandCommand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        TireBrandPicker.Bind(
            NonClearableDualCommandPickerView.SelectedItemProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectedTireBrand,
            static (viewModel, tireBrand) => viewModel.SelectedTireBrand = tireBrand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext,
            mode: BindingMode.TwoWay);
        TireBrandPicker.Bind(
            NonClearableDualCommandPickerView.SelectCommandProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectTireBrandCommand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        // The header is bound instead of assigned, so it follows the view model's
        // TimesRetreadedLabel.
        TimesRetreadedFieldContainer.Bind(
            TextContainerView.HeaderProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.TimesRetreadedLabel,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        TimesRetreadedFieldContainer.Icon = TablerIcons.Recycle;
        // The binding path indexes the view model's Errors by key. The key must match the name
        // under which the view model records this field's errors.
        TimesRetreadedFieldContainer.Bind(
            TextContainerView.ErrorsProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.Errors["TimesRetreaded"],
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        // The picker is typed int?, so the selected value written back to TimesRetreaded can be
        // null.
        TimesRetreadedPicker.Bind(
            DualCommandPickerView<int?>.SelectedItemProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.TimesRetreaded,
            static (viewModel, timesRetreaded) => viewModel.TimesRetreaded = timesRetreaded,
            source: (PendingNRTCasingDetailsViewModel)BindingContext,
            mode: BindingMode.TwoWay);
        TimesRetreadedPicker.Bind(
            DualCommandPickerView<int?>.SelectCommandProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.SelectTimesRetreadedCommand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        // Unlike the series and brand pickers, this one receives its clear command directly rather
        // than through a separate button.
        TimesRetreadedPicker.Bind(
            DualCommandPickerView<int?>.ClearCommandProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.ClearTimesRetreadedCommand,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        MinTreadDepthFieldContainer.Bind(
            TextContainerView.HeaderProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.MinRtdLabel,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        MinTreadDepthFieldContainer.Icon = TablerIcons.Stack_2;
        // The hint text comes from ValidMinRtdCharacters, so it changes along with the view model.
        MinTreadDepthFieldContainer.Bind(
            TextContainerView.HintProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.ValidMinRtdCharacters,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        MinTreadDepthFieldContainer.Bind(
            TextContainerView.ErrorsProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.Errors["MinRtd"],
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        // This is a string-path binding resolved against BindingContext at runtime rather than a
        // typed getter. nameof still makes a renamed property fail at compile time, and TwoWay
        // sends typed text into MinRtd.
        MinTreadDepthEntry.Bind(
            Entry.TextProperty,
            nameof(PendingNRTCasingDetailsViewModel.MinRtd),
            mode: BindingMode.TwoWay);

        VehicleNumberFieldContainer.Bind(
            TextContainerView.HeaderProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.VehicleNumberLabel,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        VehicleNumberFieldContainer.Icon = TablerIcons.Car;
        VehicleNumberFieldContainer.Bind(
            TextContainerView.ErrorsProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.Errors["VehicleNumber"],
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        // Same name-based two-way text binding as MinRtd, writing into VehicleNumber.
        VehicleNumberEntry.Bind(Entry.TextProperty,
            nameof(PendingNRTCasingDetailsViewModel.VehicleNumber),
            mode: BindingMode.TwoWay);

        TireTagFieldContainer.Bind(
            TextContainerView.HeaderProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.TireTagLabel,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        TireTagFieldContainer.Icon = TablerIcons.Tag;
        TireTagFieldContainer.Bind(
            TextContainerView.ErrorsProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.Errors["TireTag"],
            source: (PendingNRTCasingDetailsViewModel)BindingContext);
        // Same name-based two-way text binding, writing into TireTag.
        TireTagEntry.Bind(Entry.TextProperty,
            nameof(PendingNRTCasingDetailsViewModel.TireTag),
            mode: BindingMode.TwoWay);

        // This field sets no icon and binds no errors, unlike the fields above.
        CasingGradeFieldContainer.Bind(
            TextContainerView.HeaderProperty,
            static (PendingNRTCasingDetailsViewModel viewModel)
                => viewModel.CasingGradeLabel,
            source: (PendingNRTCasingDetailsViewModel)BindingContext);

        // The path reaches into SelectedCasingGrade and binds its Grade, and the setter writes
        // into that object instead of replacing it. The ! operator only silences the compiler's
        // null warning, so SelectedCasingGrade must be non-null whenever the entry is read or
        // edited.
        CasingGradeEntry.Bind(Entry.TextProperty,
           static (PendingNRTCasingDetailsViewModel viewModel)
               => viewModel.SelectedCasingGrade!.Grade,
           static (viewModel, grade) => viewModel.SelectedCasingGrade!.Grade = grade,
           source: (PendingNRTCasingDetailsViewModel)BindingContext,
           mode: BindingMode.TwoWay);
    }
}
