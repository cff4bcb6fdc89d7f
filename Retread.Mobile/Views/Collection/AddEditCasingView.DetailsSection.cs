/*
 * Builds the casing details part of the add/edit casing page in code. It returns a vertical stack
 * whose text, values, commands and visibility are all bound by path to the page's binding context,
 * using AddEditCasingViewModel member names. Each input is followed by a red list of validation
 * messages from CreateValidationErrors, which reads an indexed Errors entry keyed by a property
 * name. The view model's flags decide whether the regroove, accept/reject and removal reason
 * groups are shown.
 */
using CommunityToolkit.Maui.Converters;
using FluentValidation.Results;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
    /// <summary>
    /// The body is empty, and the controller goes only to the base page.
    /// </summary>
    public AddEditCasingView(DashboardController dashboardController)
        : base(dashboardController)
    { }

    /// <summary>
    /// Each call builds a new control tree with no data of its own, so it shows values only once it
    /// sits under a binding context with these members. Children appear on screen in the order
    /// listed in the returned stack.
    /// </summary>
    private View CreateCasingDetailsSection()
    {
        var searchWheelTypeButton = new Button();
        searchWheelTypeButton.SetBinding(Button.CommandProperty, nameof(AddEditCasingViewModel.SearchForWheelTypeCommand));

        // The keys passed to CreateValidationErrors are literal strings rather than nameof, so
        // renaming a view model property does not update them. They must match the names the
        // validator reports.
        var wheelTypeErrors = CreateValidationErrors("SelectedWheelType");

        var isRegroovedLabel = new Label();
        isRegroovedLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.IsRegroovedLabel));

        var isRegroovedSwitch = new Switch();
        // TwoWay lets toggling the switch write back to IsRegrooved, not just show it.
        isRegroovedSwitch.SetBinding(Switch.IsToggledProperty, nameof(AddEditCasingViewModel.IsRegrooved), BindingMode.TwoWay);

        var isRegroovedLayout = new VerticalStackLayout
        {
            Children = { isRegroovedLabel, isRegroovedSwitch }
        };
        // This hides the label and switch together. isRegroovedErrors is a separate child of the
        // outer stack, so it is not hidden with them.
        isRegroovedLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.IsRegroovedVisible));

        var isRegroovedErrors = CreateValidationErrors("IsRegrooved");

        var acceptRejectSelector = new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
        };
        acceptRejectSelector.SetBinding(ItemsView.ItemsSourceProperty, nameof(AddEditCasingViewModel.AcceptRejectOptions));
        acceptRejectSelector.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(AddEditCasingViewModel.AcceptRejectSelection), BindingMode.TwoWay);
        // The selector and its Border below both bind IsVisible to IsAcceptRejectVisible, so they
        // hide together.
        acceptRejectSelector.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.IsAcceptRejectVisible));
        // The selector's background follows AcceptRejectSegmentColor, so the view model can
        // recolour the segment.
        acceptRejectSelector.SetBinding(VisualElement.BackgroundColorProperty, nameof(AddEditCasingViewModel.AcceptRejectSegmentColor));

        var acceptRejectLayout = new Border
        {
            Content = acceptRejectSelector
        };
        acceptRejectLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.IsAcceptRejectVisible));

        var removalReasonLabel = new Label();
        removalReasonLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.RemovalReasonLabel));

        var selectedRemovalReason = new Label();
        // The nested path reads DisplayName from the current reason. While SelectedRemovalReason
        // is null, the path has no value and the label shows no text.
        selectedRemovalReason.SetBinding(Label.TextProperty, "SelectedRemovalReason.DisplayName");

        var removalReasonErrors = CreateValidationErrors("SelectedRemovalReason");

        var selectRemovalReasonGesture = new TapGestureRecognizer();
        selectRemovalReasonGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AddEditCasingViewModel.SelectRemovalReasonCommand));
        // Tapping the reason label runs SelectRemovalReasonCommand, which makes the label act as
        // the picker trigger.
        selectedRemovalReason.GestureRecognizers.Add(selectRemovalReasonGesture);

        var clearRemovalReasonButton = new Button { Text = "X" };
        clearRemovalReasonButton.SetBinding(Button.CommandProperty, nameof(AddEditCasingViewModel.ClearRemovalReasonCommand));
        // IsNotNullConverter shows the X button only while a reason is selected. Null hides it.
        clearRemovalReasonButton.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.SelectedRemovalReason), converter: new IsNotNullConverter());

        var removalReasonLayout = new VerticalStackLayout
        {
            Children =
            {
                removalReasonLabel,
                new HorizontalStackLayout { Children = { selectedRemovalReason, clearRemovalReasonButton } },
                removalReasonErrors
            }
        };
        // removalReasonErrors sits inside this layout, so unlike the regroove errors it hides with
        // the group.
        removalReasonLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(AddEditCasingViewModel.IsRemovalReasonVisible));

        var commentsLabel = new Label();
        commentsLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.CommentsLabel));

        var commentsEditor = new Editor();
        commentsEditor.SetBinding(Editor.TextProperty, nameof(AddEditCasingViewModel.Comments), BindingMode.TwoWay);

        var commentsErrors = CreateValidationErrors("Comments");

        // The editor's maximum length follows CommentsMaxLength, so input past that many
        // characters is refused.
        commentsEditor.SetBinding(InputView.MaxLengthProperty, nameof(AddEditCasingViewModel.CommentsMaxLength));

        var photoLabel = new Label();
        photoLabel.SetBinding(Label.TextProperty, nameof(AddEditCasingViewModel.PhotoLabel));

        var photo = new Image();
        photo.SetBinding(Image.SourceProperty, nameof(AddEditCasingViewModel.Photo));

        var takePhotoGesture = new TapGestureRecognizer();
        takePhotoGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AddEditCasingViewModel.TakePhotoCommand));
        // Tapping the image runs TakePhotoCommand.
        photo.GestureRecognizers.Add(takePhotoGesture);

        var deletePhotoButton = new Button();
        deletePhotoButton.SetBinding(Button.TextProperty, nameof(AddEditCasingViewModel.DeletePhotoLabel));
        deletePhotoButton.SetBinding(Button.CommandProperty, nameof(AddEditCasingViewModel.DeletePhotoCommand));

        return new VerticalStackLayout
        {
            Children =
            {
                searchWheelTypeButton,
                wheelTypeErrors,
                isRegroovedLayout,
                isRegroovedErrors,
                acceptRejectLayout,
                removalReasonLayout,
                commentsLabel,
                commentsEditor,
                commentsErrors,
                photoLabel,
                photo,
                deletePhotoButton
            }
        };
    }

    /// <summary>
    /// Each item in the bound list is expected to be a ValidationFailure, shown as a red label of
    /// its ErrorMessage.
    /// </summary>
    private static CollectionView CreateValidationErrors(string propertyName)
    {
        var errors = new CollectionView
        {
            ItemTemplate = new DataTemplate(() =>
            {
                var label = new Label { TextColor = Colors.Red };
                label.SetBinding(Label.TextProperty, nameof(ValidationFailure.ErrorMessage));
                return label;
            })
        };
        // For "Comments" the path becomes Errors[Comments], which passes the string Comments to
        // the Errors indexer. The list refreshes only when the binding is notified of a change.
        errors.SetBinding(ItemsView.ItemsSourceProperty, $"Errors[{propertyName}]");
        return errors;
    }
}
