/*
 * Builds the casing-details page in code, binding each control by property name to the view model;
 * reject-reason and rule sections show only when IsCasingFailed is true.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;
using FluentValidation;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointCasingDetailsView : BaseContentPage
{
    /// <summary>
    /// Reject-reason errors come from the Errors indexer keyed by SelectedRejectReason, and a null
    /// or unresolvable reason displays "--".
    /// </summary>
    private void InitializeComponent()
    {
        var saveButton = new Button { Text = "Save" };
        saveButton.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SaveCommand));

        var workOrderNumberLabel = new Label();
        workOrderNumberLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.WorkOrderNumberLabel));
        var workOrderNumberEntry = new Entry();
        workOrderNumberEntry.SetBinding(Entry.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.WorkOrderNumber));

        var barcodeLabel = new Label();
        barcodeLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.BarcodeLabel));
        var barcodeEntry = new Entry();
        barcodeEntry.SetBinding(Entry.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.Barcode));

        var rfidLabel = new Label();
        rfidLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.RfidLabel));
        var rfidEntry = new Entry();
        rfidEntry.SetBinding(Entry.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.Rfid));
        var rfidLayout = new VerticalStackLayout
        {
            Children = { rfidLabel, rfidEntry }
        };
        rfidLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ServiceCheckpointCasingDetailsViewModel.IsRfidVisible));

        var rejectReasonLabel = new Label();
        rejectReasonLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.RejectReasonLabel));

        var selectedRejectReasonLabel = new Label();
        selectedRejectReasonLabel.SetBinding(Label.TextProperty, new Binding("SelectedRejectReason.DisplayName") { TargetNullValue = "--", FallbackValue = "--" });
        selectedRejectReasonLabel.SetBinding(VisualElement.IsEnabledProperty, nameof(ServiceCheckpointCasingDetailsViewModel.IsCasingFailed));

        var rejectReasonErrors = new VerticalStackLayout();
        BindableLayout.SetItemTemplate(rejectReasonErrors, new DataTemplate(() =>
        {
            var errorLabel = new Label { TextColor = Colors.Red };
            errorLabel.SetBinding(Label.TextProperty, "ErrorMessage");
            return errorLabel;
        }));
        rejectReasonErrors.SetBinding(BindableLayout.ItemsSourceProperty, "Errors[SelectedRejectReason]");

        var selectRejectReasonGesture = new TapGestureRecognizer();
        selectRejectReasonGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectRejectReasonCommand));
        selectedRejectReasonLabel.GestureRecognizers.Add(selectRejectReasonGesture);

        var clearRejectReasonButton = new Button { Text = "X" };
        clearRejectReasonButton.SetBinding(Button.CommandProperty, nameof(ServiceCheckpointCasingDetailsViewModel.ClearRejectReasonCommand));
        clearRejectReasonButton.SetBinding(VisualElement.IsVisibleProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectedRejectReason), converter: new IsNotNullConverter());

        var rejectReasonValueLayout = new HorizontalStackLayout
        {
            Children = { selectedRejectReasonLabel, clearRejectReasonButton }
        };

        var rejectReasonLayout = new VerticalStackLayout
        {
            Children = { rejectReasonLabel, rejectReasonValueLayout, rejectReasonErrors }
        };
        rejectReasonLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ServiceCheckpointCasingDetailsViewModel.IsCasingFailed));

        var nrtRuleLabel = new Label();
        nrtRuleLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.NrtRuleLabel));
        var nrtRuleNameLabel = new Label();
        nrtRuleNameLabel.SetBinding(Label.TextProperty, "NrtRule.Name");
        var nrtRuleLayout = new VerticalStackLayout
        {
            Children = { nrtRuleLabel, nrtRuleNameLabel }
        };
        nrtRuleLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(ServiceCheckpointCasingDetailsViewModel.IsCasingFailed));

        var itemCodeLabel = new Label();
        itemCodeLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.ItemCodeLabel));
        var itemCodeEntry = new Entry();
        itemCodeEntry.SetBinding(Entry.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.SelectedItemCode));

        var dotAgeLabel = new Label();
        dotAgeLabel.SetBinding(Label.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.DotAgeLabel));
        var dotAgeEntry = new Entry();
        dotAgeEntry.SetBinding(Entry.TextProperty, nameof(ServiceCheckpointCasingDetailsViewModel.DotAge));

        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Children =
                {
                    workOrderNumberLabel,
                    workOrderNumberEntry,
                    barcodeLabel,
                    barcodeEntry,
                    rfidLayout,
                    rejectReasonLayout,
                    nrtRuleLayout,
                    itemCodeLabel,
                    itemCodeEntry,
                    dotAgeLabel,
                    dotAgeEntry,
                    saveButton
                }
            }
        };
    }
}
