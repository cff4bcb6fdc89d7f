/*
 * Wires the claim form's failure pickers, four RTD reading entries and the last-retread entry to
 * view-model properties by path, so each element takes its values from the binding context it
 * inherits. Each reading gets a caption, a value, an error list and a hint.
 */
using Microsoft.Maui.Controls;

using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

namespace Retread.Mobile.Views.AdjustmentsClaim;

public partial class ClaimFormView : BaseContentPage
{
    /// <summary>
    /// Binds the failure pickers and the readings of the XAML against the page's view model, so
    /// no binding has a source of its own; it runs after InitializeComponent.
    /// </summary>
    private void BindReadings()
    {
        // Picker.SelectedItem binds two-way by default, so a user's choice writes straight back
        // into the view model.
        FailureInformationPicker.SetBinding(Picker.SelectedItemProperty, nameof(ClaimFormViewModel.SelectedFailureInformation));

        TypeOfFailurePicker.SetBinding(Picker.SelectedItemProperty, nameof(ClaimFormViewModel.SelectedTypeOfFailure));

        RtdReading1Label.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.RtdReading1Label));

        // Entry.Text binds two-way by default, so typed text updates RtdReading1 as it changes;
        // the other entries behave the same.
        RtdReading1.SetBinding(Entry.TextProperty, nameof(ClaimFormViewModel.RtdReading1));

        // The path indexes Errors with the key RtdReading1, and BindableLayout builds one child
        // per item in the resulting collection. The key is a plain string that nameof does not
        // check, so it must match the key the view model uses.
        RtdReading1ValidationErrorLabel.SetBinding(BindableLayout.ItemsSourceProperty, nameof(ClaimFormViewModel.Errors) + "[RtdReading1]");

        // All four hints bind to the same ValidMinRtdCharacters value, so one change updates every
        // reading.
        RtdReading1ValidStepDescriptionLabel.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.ValidMinRtdCharacters));

        RtdReading2Label.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.RtdReading2Label));

        RtdReading2.SetBinding(Entry.TextProperty, nameof(ClaimFormViewModel.RtdReading2));

        RtdReading2ValidationErrorLabel.SetBinding(BindableLayout.ItemsSourceProperty, nameof(ClaimFormViewModel.Errors) + "[RtdReading2]");

        RtdReading2ValidStepDescriptionLabel.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.ValidMinRtdCharacters));

        RtdReading3Label.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.RtdReading3Label));

        RtdReading3.SetBinding(Entry.TextProperty, nameof(ClaimFormViewModel.RtdReading3));

        RtdReading3ValidationErrorLabel.SetBinding(BindableLayout.ItemsSourceProperty, nameof(ClaimFormViewModel.Errors) + "[RtdReading3]");

        RtdReading3ValidStepDescriptionLabel.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.ValidMinRtdCharacters));

        RtdReading4Label.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.RtdReading4Label));

        RtdReading4.SetBinding(Entry.TextProperty, nameof(ClaimFormViewModel.RtdReading4));

        RtdReading4ValidationErrorLabel.SetBinding(BindableLayout.ItemsSourceProperty, nameof(ClaimFormViewModel.Errors) + "[RtdReading4]");

        RtdReading4ValidStepDescriptionLabel.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.ValidMinRtdCharacters));

        LastRetreadLabel.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.LastRetreadLabel));

        LastRetread.SetBinding(Entry.TextProperty, nameof(ClaimFormViewModel.LastRetread));

        ValidLastRetreadCharactersLabel.SetBinding(Label.TextProperty, nameof(ClaimFormViewModel.ValidLastRetreadCharacters));

        // The same indexed error pattern, keyed on LastRetread.
        LastRetreadValidationErrorLabel.SetBinding(BindableLayout.ItemsSourceProperty, nameof(ClaimFormViewModel.Errors) + "[LastRetread]");
    }
}
