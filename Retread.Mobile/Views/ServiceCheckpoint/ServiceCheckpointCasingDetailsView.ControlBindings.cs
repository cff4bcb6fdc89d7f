/*
 * Wires four selector controls and one input control to properties and commands of the
 * casing-details view model through data bindings set in code. Each Bind method creates bindings
 * with only a path and no source, so they resolve against whatever BindingContext the control
 * holds or inherits. Path names come from nameof on the view model, but the key inside each Errors
 * indexer path is a plain string.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointCasingDetailsView : BaseContentPage
{
    /// <summary>
    /// Binds selection, clearing and the selected value. No label, displayed value or Errors entry
    /// is bound for this control here.
    /// </summary>
    private void BindTireSeriesControl()
    {
        TireSeriesControl.SetBinding(
            SelectorControl.SelectCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.SelectTireSeriesCommand)));

        TireSeriesControl.SetBinding(
            SelectorControl.ClearCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.ClearTireSeriesCommand)));

        TireSeriesControl.SetBinding(
            SelectorControl.SelectedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.SelectedTireSeries)));
    }

    /// <summary>
    /// Only the selected value is bound, so this control gets no select or clear command from the
    /// view model.
    /// </summary>
    private void BindTireBrandControl()
    {
        TireBrandControl.SetBinding(
            SelectorControl.SelectedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.SelectedTireBrand)));
    }

    private void BindTimesRetreadedControl()
    {
        TimesRetreadedControl.SetBinding(
            SelectorControl.LabelTextProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.TimesRetreadedLabel)));

        TimesRetreadedControl.SetBinding(
            SelectorControl.DisplayedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.TimesRetreaded)));

        // The bracketed key is passed to the Errors indexer as literal text, so renaming
        // TimesRetreaded on the view model would not update it.
        TimesRetreadedControl.SetBinding(
            SelectorControl.ErrorsProperty,
            new Binding($"{nameof(ServiceCheckpointCasingDetailsViewModel.Errors)}[TimesRetreaded]"));

        TimesRetreadedControl.SetBinding(
            SelectorControl.SelectCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.SelectTimesRetreadedCommand)));

        TimesRetreadedControl.SetBinding(
            SelectorControl.ClearCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.ClearTimesRetreadedCommand)));

        // The same TimesRetreaded property feeds both DisplayedValue and SelectedValue, so the
        // shown text and the selection follow one value.
        TimesRetreadedControl.SetBinding(
            SelectorControl.SelectedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.TimesRetreaded)));
    }

    private void BindDealerDotControl()
    {
        DealerDotControl.SetBinding(
            SelectorControl.LabelTextProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.DealerDotLabel)));

        // The path reaches into the selected item's DisplayName. While SelectedDealerDot is null,
        // the binding cannot resolve that path and does not supply a DisplayName.
        DealerDotControl.SetBinding(
            SelectorControl.DisplayedValueProperty,
            new Binding($"{nameof(ServiceCheckpointCasingDetailsViewModel.SelectedDealerDot)}.DisplayName"));

        // The Errors key is the SelectedDealerDot property name itself, not a shorter field name.
        DealerDotControl.SetBinding(
            SelectorControl.ErrorsProperty,
            new Binding($"{nameof(ServiceCheckpointCasingDetailsViewModel.Errors)}[SelectedDealerDot]"));

        DealerDotControl.SetBinding(
            SelectorControl.SelectCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.SelectDealerDotCommand)));

        DealerDotControl.SetBinding(
            SelectorControl.ClearCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.ClearDealerDotCommand)));

        DealerDotControl.SetBinding(
            SelectorControl.SelectedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.SelectedDealerDot)));
    }

    private void BindLastDotAgeControl()
    {
        // This control uses InputControl's bindable properties, not SelectorControl's. It gets a
        // clear command but no select command.
        LastDotAgeControl.SetBinding(
            InputControl.LabelTextProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.LastDotAgeLabel)));

        LastDotAgeControl.SetBinding(
            InputControl.DisplayedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.LastDotAge)));

        LastDotAgeControl.SetBinding(
            InputControl.ErrorsProperty,
            new Binding($"{nameof(ServiceCheckpointCasingDetailsViewModel.Errors)}[LastDotAge]"));

        LastDotAgeControl.SetBinding(
            InputControl.ClearCommandProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.ClearLastDotAgeCommand)));

        LastDotAgeControl.SetBinding(
            InputControl.SelectedValueProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.LastDotAge)));

        // ValidDotAgeCharacters is passed to the input control's ValidCharacters property.
        LastDotAgeControl.SetBinding(
            InputControl.ValidCharactersProperty,
            new Binding(nameof(ServiceCheckpointCasingDetailsViewModel.ValidDotAgeCharacters)));
    }
}
