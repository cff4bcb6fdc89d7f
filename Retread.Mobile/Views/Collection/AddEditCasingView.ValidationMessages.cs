/*
 * Shows the casing add/edit page and connects it to its view model's validation errors. The
 * constructor registers four handlers for ValidationMessage with the view model as recipient. Each
 * handler passes the message's Failures to Errors.SetErrors under one property name: CasingValue,
 * SelectedTread, TimesRetreaded or MinRtd. When the page disappears, the error state is reset.
 */
using FluentValidation.Results;
using Retread.Mobile.Mvvm;
using Retread.Mobile.Mvvm.Messages;
using Retread.Mobile.Mvvm.Messages.CollectionMessages;
using Retread.Mobile.Mvvm.Validation;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AddEditCasingView"/> class.
    /// </summary>
    /// <param name="serviceProvider">
    /// The source of services for the content of the page.
    /// </param>
    public AddEditCasingView(IServiceProvider serviceProvider,
        AddEditCasingViewModel viewModel)
        : base(
        serviceProvider,
        viewModel)
    {
        // Builds the page's markup-defined content before any message handlers are registered.
        this.InitializeComponent();

        // Register page/view model interactions.
        this.RegisterWeakMessenger<AddEditCasingViewModel, ValidationMessage>(
            recipient: viewModel,
            action: (viewModel, message) => viewModel.Errors.SetErrors(
                propertyName: nameof(AddEditCasingViewModel.CasingValue),
                errors: message.Failures));

        // This and the next two registrations repeat the pattern above with a different property
        // name. The lambda uses its own viewModel parameter rather than the captured constructor
        // argument.
        this.RegisterWeakMessenger<AddEditCasingViewModel, ValidationMessage>(
            recipient: viewModel,
            action: (viewModel, message) => viewModel.Errors.SetErrors(
                propertyName: nameof(AddEditCasingViewModel.SelectedTread),
                errors: message.Failures));

        this.RegisterWeakMessenger<AddEditCasingViewModel, ValidationMessage>(
            recipient: viewModel,
            action: (viewModel, message) => viewModel.Errors.SetErrors(
                propertyName: nameof(AddEditCasingViewModel.TimesRetreaded),
                errors: message.Failures));

        this.RegisterWeakMessenger<AddEditCasingViewModel, ValidationMessage>(
            recipient: viewModel,
            action: (viewModel, message) => viewModel.Errors.SetErrors(
                propertyName: nameof(AddEditCasingViewModel.MinRtd),
                errors: message.Failures));
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Handles the <see cref="Page.Appearing"/> event.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    /// <summary>
    /// Handles the <see cref="Page.Disappearing"/> event.
    /// </summary>
    protected override void OnDisappearing()
    {
        // Resets validation state when the page leaves view, so errors from this visit are not
        // left on the view model when it is shown again. The reset runs before the base handler.
        this.PageVM.Errors.ResetState();
        base.OnDisappearing();
    }

    #endregion Methods
}
