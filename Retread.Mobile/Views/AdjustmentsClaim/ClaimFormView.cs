/*
 * Builds the adjustment claim form in C# markup, with every control bound through typed lambda
 * bindings to a ClaimFormViewModel. Casing value text, its enabled state and the notes text are
 * bound two-way; labels, visibility, keyboard type and length limits flow one way from the view
 * model. Validation messages come from the view model's Errors collection indexed by field name,
 * and each error label shows only the first message. The photo section lets the user take or
 * delete a photo and is hidden when the view model reports no camera.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.Bindables;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.AdjustmentsClaim;

public partial class ClaimFormView : BaseContentPage
{
    /// <summary>
    /// Builds the whole control tree once at construction; because every binding is typed against
    /// ClaimFormViewModel, values appear once the page's BindingContext holds that view model.
    /// </summary>
    public ClaimFormView()
    {
        // Later layout options replace earlier ones: the Center() inside ClaimForm and the
        // Center() here set both axes, then FillHorizontal() replaces the horizontal option and
        // Top() the vertical one, so the form ends up stretched across the page width and anchored
        // to the top rather than centred.
        Content = ClaimForm().Center()
                             .ColumnSpan(2)
                             .FillHorizontal()
                             .Top();

        // The title is a fixed string rather than a binding, so it stays the same whatever the
        // view-model state.
        Title = "Claim Form";
    }

    /// <summary>
    /// Returns a bordered four-row grid whose Auto rows each size to their content: row 0 holds the
    /// failure block (it has no Row call, so it defaults to 0), row 1 the casing value, row 2 the
    /// adjustment notes and row 3 the photo expander, whose row takes no height while
    /// IsCameraAvailable is false. The casing keyboard turns numeric only when
    /// ValidCasingValueCharacters is non-empty and all digits, so "0123456789" gives
    /// Keyboard.Numeric while "0-9A", empty or null give Keyboard.Default. The delete button shows
    /// only while Photo is non-null, and the photo image itself is the button that runs
    /// TakePhotoCommand.
    /// </summary>
    private View ClaimForm() => new Border
    {
        Content = new Grid
        {
            Children =
            {
                new VerticalStackLayout
                {
                    // The LastRetread error label reads the first ErrorMessage from
                    // Errors["LastRetread"] and is visible only when that entry is non-null and
                    // has at least one item; the null-conditional chain leaves the text null
                    // rather than throwing when the entry is null or empty. Below it, the failure
                    // description comes from SelectedFailureInformation and stays blank while that
                    // is null. The casing value and notes error labels further down use the same
                    // first-message conversion but bind no visibility, so they stay in the layout
                    // even when empty.
                    Children =
                    {
                        new Label().Bind(Label.TextProperty,
                                         static (ClaimFormViewModel vm) => vm.Errors["LastRetread"],
                                         convert: errors => errors?.FirstOrDefault()?.ErrorMessage,
                                         mode: BindingMode.OneWay)
                                   .Bind(Label.IsVisibleProperty,
                                         static (ClaimFormViewModel vm) => vm.Errors["LastRetread"],
                                         convert: error => error?.Any() == true,
                                         mode: BindingMode.OneWay),
                        new VerticalStackLayout
                        {
                            Children =
                            {
                                new Label().FormLabel()
                                           .Bind(Label.TextProperty,
                                                 static (ClaimFormViewModel vm) => vm.SelectedFailureInformation,
                                                 convert: localizedDamage => localizedDamage?.Description,
                                                 mode: BindingMode.OneWay)
                            }
                        }
                    }
                },
                new VerticalStackLayout
                {
                    Children =
                    {
                        new Label().Bind(Label.TextProperty,
                                         static (ClaimFormViewModel vm) => vm.CasingValueLabel,
                                         mode: BindingMode.OneWay)
                                   .Margin((Thickness)App.Current.Resources["SmallMargin"])
                                   .FormLabel()
                                   .FillHorizontal()
                                   .Center()
                                   .Row(0),
                        new Border
                        {
                            StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle 
                            { CornerRadius = 5 },
                            
                            Content = new Entry().Bind(static (ClaimFormViewModel vm) => vm.CasingValue,
                                                 setter: static (vm, text) => vm.CasingValue = text,
                                                 mode: BindingMode.TwoWay)
                                   .Bind(Entry.KeyboardProperty,
                                         static (ClaimFormViewModel vm) => vm.ValidCasingValueCharacters,
                                         convert: validCharacters => !string.IsNullOrEmpty(validCharacters) && validCharacters.All(char.IsDigit)
                                                                         ? Keyboard.Numeric
                                                                         : Keyboard.Default,
                                         mode: BindingMode.OneWay)
                                   .Bind(Entry.IsVisibleProperty,
                                         static (ClaimFormViewModel vm) => vm.IsCasingValueVisible,
                                         mode: BindingMode.OneWay)
                                   .Bind(Entry.MaxLengthProperty,
                                         static (ClaimFormViewModel vm) => vm.CasingValueMaxLength,
                                         mode: BindingMode.OneWay)
                                   .Bind(Entry.IsEnabledProperty,
                                         static (ClaimFormViewModel vm) => vm.IsCasingValueEnabled,
                                         setter: static (vm, value) => vm.IsCasingValueEnabled = value,
                                         mode: BindingMode.TwoWay)
                                   .Row(1)
                                   .Margin((Thickness)App.Current.Resources["SmallMargin"])
                                   .FillHorizontal()
                                   .AutomationId("CasingValue")

                        }.Row(1),
                        new Label().Bind(Label.TextProperty,
                                         static (ClaimFormViewModel vm) => vm.Errors["CasingValue"],
                                         convert: errors => errors?.FirstOrDefault()?.ErrorMessage,
                                         mode: BindingMode.OneWay)

                    }
                }.Row(1),
                new VerticalStackLayout
                {
                    Children =
                    {
                        new Label().Bind(Label.TextProperty,
                                         static (ClaimFormViewModel vm) => vm.AdjustmentNotesLabel,
                                         mode: BindingMode.OneWay)
                                   .Margin((Thickness)App.Current.Resources["SmallMargin"])
                                   .Start()
                                   .End()
                                   .Center()
                                   .FormLabel()
                                   .FillHorizontal()
                                   .FillVertical(),
                        new Border
                        {

                            Content = new Editor().Bind(Editor.TextProperty, static (ClaimFormViewModel vm) => vm.AdjustmentNotes, setter: static (vm, text) => vm.AdjustmentNotes = text, mode: BindingMode.TwoWay)
                                                  .Bind(Editor.MaxLengthProperty,
                                                        static (ClaimFormViewModel vm) => vm.AdjustmentNotesMaxLength,
                                                        mode: BindingMode.OneWay)
                                                  .Row(1)
                                                  .AutomationId("AdjustmentNotes")
                                                  .End()
                                                  .FillVertical()
                                                  .FillHorizontal()
                                                  .ExpandVertical()
                                                  .AutoSize()
                                                  .Center()
                                                  .Top(),
                            StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle
                            { CornerRadius = 5 },
                        }.Row(1),
                        new Label().Bind(Label.TextProperty,
                                         static (ClaimFormViewModel vm) => vm.Errors["AdjustmentNotes"],
                                         convert: errors => errors?.FirstOrDefault()?.ErrorMessage,
                                         mode: BindingMode.OneWay)


                    }
                }.Row(2),
                new Expander
                {
                    Direction = ExpandDirection.Down,
                    Content = new VerticalStackLayout
                    {
                        Children =
                        {
                            new Label().Bind(Label.TextProperty,
                                             static (ClaimFormViewModel vm) => vm.PhotoLabel,
                                             mode: BindingMode.OneWay)
                                       .Margin((Thickness)App.Current.Resources["SmallMargin"])
                                       .FillHorizontal()
                                       .FormLabel()
                                       .FillHorizontal()
                                       .Start()
                                       .Center(),
                            new Border
                            {
                                StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle
                                { CornerRadius = 5 },
                                Content = new ImageButton().Bind(ImageButton.SourceProperty,
                                                                 static (ClaimFormViewModel vm) => vm.Photo,
                                                                 mode: BindingMode.OneWay)
                                                           .Bind(ImageButton.CommandProperty,
                                                                 static (ClaimFormViewModel vm) => vm.TakePhotoCommand,
                                                                 mode: BindingMode.OneWay)
                                                           .ExpandVertical()

                            },
                            new Button().Bind(Button.TextProperty,
                                              static (ClaimFormViewModel vm) => vm.DeletePhotoLabel,
                                              mode: BindingMode.OneWay)
                                        .Bind(Button.IsVisibleProperty,
                                              static (ClaimFormViewModel vm) => vm.Photo,
                                              convert: photo => photo is not null,
                                              mode: BindingMode.OneWay)
                                        .Bind(Button.CommandProperty,
                                              static (ClaimFormViewModel vm) => vm.DeletePhotoCommand,
                                              mode: BindingMode.OneWay)
                                        .EndExpand()

                        }
                    }
                }.Bind(Expander.IsVisibleProperty,
                       static (ClaimFormViewModel vm) => vm.IsCameraAvailable,
                       mode: BindingMode.OneWay)
                 .Row(3)
            },
            RowDefinitions = Rows.Define(Auto,
                                         Auto,
                                         Auto,
                                         Auto)
        }
    }.Padding(0)
     .Center();
}
