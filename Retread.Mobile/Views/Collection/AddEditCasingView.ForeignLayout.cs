/*
 * Builds the whole add/edit casing page in code and binds every control to AddEditCasingViewModel
 * through static getter and setter lambdas, so no binding paths are resolved by reflection. The
 * outer grid has three rows: the title bar with tabs, a scrolling form, and a 50-unit bottom row
 * that holds no child and keeps space free below the form. From top to bottom the form shows the
 * page title; the item code entry with search, clear, barcode scanner and claim buttons; the
 * use-as-is switch; the reject reason entry and picker; the DOT age entry with two help labels;
 * and the selected tire size. View-model flags decide whether the switch block, the reject reason
 * controls and the claim button are visible. Validation messages come from the view model's Errors
 * indexer and are attached to each required entry through ValidationErrors.ErrorsProperty. This
 * constructor assigns no BindingContext, so the bindings stay empty until an
 * AddEditCasingViewModel is set as the page's context.
 */
using CommunityToolkit.Maui.Markup;
using Plugin.Maui.KeyListener;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Extensions;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using System;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
    /// <summary>
    /// Builds the full visual tree once, when the page is created. Each binding uses static
    /// lambdas, so no page instance is captured. Where a value is nested, the handlers array lists
    /// every object and property to watch. For example, the item code entry refreshes when the view
    /// model raises SelectedItemCode and again when that ItemCode raises Code. A getter that
    /// reaches through a null link returns null, and the control then shows nothing.
    /// </summary>
    public AddEditCasingView()
    {
        // Sets a 50-unit minimum page height, the same as each of the outer grid's fixed rows.
        this.MinimumHeightRequest = 50;
        // The style is read from the page's own ResourceDictionary indexer. The key must already
        // be in that dictionary or one of its merged dictionaries when this line runs. If it is
        // missing the indexer throws, and if the value is not a Style the cast throws, so the page
        // is never built. Rows.Define(50, Star, 50) makes row 0 a fixed 50 units and row 2 another
        // 50, and the scroll view in row 1 takes all the height left over.
        this.Content = new Grid
        {
            RowSpacing = 10,
            VerticalOptions = LayoutOptions.Fill,
            Style = (Style)Resources["PageContentGridStyle"],
            RowDefinitions = Rows.Define(50, Star, 50),
            Children =
            {
                new AppTitleBarAndTabs()
                    .Row(0),

                new ScrollView
                {
                    Content = new StackLayout
                    {
                        Children =
                        {
                            new Label().Bind(
                                getter: static (AddEditCasingViewModel vm) => vm.Title,
                                setter: static (vm, value) => vm.Title = value)
                            .ThemeElementStyle(TextElementStyle.Title, makeMid: true)
                            .Font(size: 32),

                            new Entry()
                                .Bind(Entry.TextProperty,
                                    getter: static (AddEditCasingViewModel vm) => vm.SelectedItemCode?.Code,
                                    handlers: new (Func<AddEditCasingViewModel, object?>, string)[]
                                    {
                                        (static vm => vm, nameof(AddEditCasingViewModel.SelectedItemCode)),
                                        (static vm => vm.SelectedItemCode, nameof(ItemCode.Code)),
                                    },
                                    setter: static (vm, value) =>
                                    {
                                        // Typing only changes the code of an ItemCode that is
                                        // already selected. While SelectedItemCode is null, the
                                        // typed text is not stored anywhere in the view model. The
                                        // entry then shows whatever the getter returns the next
                                        // time the binding refreshes.
                                        if (vm.SelectedItemCode is not null)
                                        {
                                            // Edits the selected ItemCode in place instead of
                                            // assigning a new one. SelectedItemCode keeps the same
                                            // reference, so typing raises no change for
                                            // SelectedItemCode itself. Only watchers of
                                            // ItemCode.Code react. The scanner view's
                                            // ItemCodeProperty binding keeps pointing at the same
                                            // object.
                                            vm.SelectedItemCode.Code = value;
                                        }
                                    })
                                .Bind(ValidationErrors.ErrorsProperty,
                                    getter: static (AddEditCasingViewModel vm) => vm.Errors?[nameof(AddEditCasingViewModel.SelectedItemCode)],
                                    handlers: new (Func<AddEditCasingViewModel, object?>, string)[]
                                    {
                                        (static vm => vm, nameof(AddEditCasingViewModel.Errors)),
                                        (static vm => vm.Errors, "Item[" + nameof(AddEditCasingViewModel.SelectedItemCode) + "]"),
                                    },
                                    setter: static (vm, value) =>
                                    {
                                        // The getter reads Errors["SelectedItemCode"]. The second
                                        // handler watches "Item[SelectedItemCode]", which is the
                                        // property name an indexer raises through
                                        // INotifyPropertyChanged for that one key. That lets a
                                        // change to this key alone refresh the entry. When Errors
                                        // is null, the getter yields null, no error is shown, and
                                        // values written back are dropped.
                                        if (vm.Errors is not null)
                                        {
                                            // Writes to the same key that the getter and handler
                                            // use. All three take the key from nameof, so renaming
                                            // SelectedItemCode keeps them in step. A literal
                                            // string here would not follow a rename.
                                            vm.Errors[nameof(AddEditCasingViewModel.SelectedItemCode)] = value;
                                        }
                                    })
                                .ThemeFormInputStyle(isRequired: true),

                            new Grid
                            {
                                ColumnDefinitions = Columns.Define(Auto, Auto, Star, Auto),
                                Children =
                                {
                                    new Button()
                                        .BindCommand(
                                            getter: static (AddEditCasingViewModel vm) => vm.SelectItemCodeCommand)
                                        .Text(AppResources.Item_Search)
                                        .ThemeKeyboardAccessibleInputButtonStyle(),

                                    new Button()
                                        .BindCommand(
                                            getter: static (AddEditCasingViewModel vm) => vm.ClearItemCodeCommand)
                                        .Text(AppResources.Item_Clear)
                                        .Column(1)
                                        .ThemeKeyboardAccessibleInputButtonStyle(),

                                    new BarcodeScannerView()
                                        .Column(2)
                                        .Bind(
                                            getter: static (AddEditCasingViewModel vm) => vm.SelectedScpBehavior,
                                            setter: static (vm, value) => vm.SelectedScpBehavior = value)
                                        .Bind(BarcodeScannerView.ItemCodeProperty,
                                            getter: static (AddEditCasingViewModel vm) => vm.SelectedItemCode,
                                            setter: static (vm, value) => vm.SelectedItemCode = value),

                                    new Button()
                                        .Column(3)
                                        .ThemeElementStyle(TextElementStyle.Action)
                                        .Bind(Button.IsVisibleProperty,
                                            getter: static (AddEditCasingViewModel vm) => vm.ShowEditClaimButton,
                                            setter: static (vm, isVisible) => vm.ShowEditClaimButton = isVisible
                                        )
                                        .Bind(Button.TextProperty,
                                            getter: static (AddEditCasingViewModel vm) => vm.EditClaimButtonLabel,
                                            setter: static (vm, value) => vm.EditClaimButtonLabel = value
                                        )
                                        .BindCommand(
                                            getter: static (AddEditCasingViewModel vm) => vm.GoToClaimPageCommand
                                        )
                                }
                            },

                            new VerticalStackLayout()
                            {
                                Spacing = 10,
                                Margin = new Thickness(20, 20, 20, 20),
                                Children =
                                {
                                    new Label().Bind(
                                            getter: static (AddEditCasingViewModel vm) => vm.UseAsIsLabel,
                                            setter: static (vm, value) => vm.UseAsIsLabel = value)
                                        .ThemeElementStyle(TextElementStyle.Title, makeMid: true)
                                        .Font(size: 32),

                                    new Grid()
                                    {
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // The switch's two-way binding writes each toggle
                                                // straight into UseAsIs. The grid around this stack
                                                // has a getter-only binding to UseAsIsVisible, so
                                                // the view model alone decides whether the switch
                                                // appears. Hiding the grid hides the switch along
                                                // with it. The UseAsIsLabel title above it stays
                                                // visible.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Switch().Bind(
                                                            getter: static (AddEditCasingViewModel vm) => vm.UseAsIs,
                                                            setter: static (vm, value) => vm.UseAsIs = value,
                                                            mode: BindingMode.TwoWay)
                                                        .ThemeKeyboardAccessibleInputStyle()
                                                        .ThemeSwitchStyle()
                                                }
                                            }
                                        }
                                    }
                                    .Bind(VisualElement.IsVisibleProperty,
                                        getter: static (AddEditCasingViewModel vm) => vm.UseAsIsVisible),

                                    new StackLayout()
                                    {
                                        Spacing = 10,
                                        Children =
                                        {
                                            new Label().Bind(
                                                    getter: static (AddEditCasingViewModel vm) => vm.RejectReasonLabel,
                                                    setter: static (vm, value) => vm.RejectReasonLabel = value,
                                                    mode: BindingMode.OneWay)
                                                .ThemeFormInputLabelStyle(isRequired: true)
                                                .ThemeTextStyle(),

                                            new Entry()
                                                .Bind(Entry.TextProperty,
                                                    getter: static (AddEditCasingViewModel vm) => vm.SelectedRejectReason?.DisplayName,
                                                    handlers: new (Func<AddEditCasingViewModel, object?>, string)[]
                                                    {
                                                        (static vm => vm, nameof(AddEditCasingViewModel.SelectedRejectReason)),
                                                        (static vm => vm.SelectedRejectReason, nameof(LocalizedDamage.DisplayName)),
                                                    },
                                                    setter: static (vm, value) =>
                                                    {
                                                        // Same guard as the item code entry. Text typed
                                                        // while no reject reason is selected is not kept.
                                                        // Once a reason is selected, typing changes that
                                                        // object's DisplayName rather than picking a
                                                        // different reason.
                                                        if (vm.SelectedRejectReason is not null)
                                                        {
                                                            // Renames the selected LocalizedDamage in place. The
                                                            // picker below is bound to the same
                                                            // SelectedRejectReason and shows items by
                                                            // DisplayName, so this edit also changes the text
                                                            // the picker shows for that item. When the picker or
                                                            // a command assigns a new reason, the first handler,
                                                            // which watches SelectedRejectReason, refreshes this
                                                            // entry. The row holding the search and clear
                                                            // buttons and the picker is shown only while
                                                            // IsRejectReasonVisible is true. The label and the
                                                            // entry above that row stay visible either way.
                                                            vm.SelectedRejectReason.DisplayName = value;
                                                        }
                                                    })
                                                .Bind(ValidationErrors.ErrorsProperty,
                                                    getter: static (AddEditCasingViewModel vm) => vm.Errors?[nameof(AddEditCasingViewModel.SelectedRejectReason)],
                                                    handlers: new (Func<AddEditCasingViewModel, object?>, string)[]
                                                    {
                                                        (static vm => vm, nameof(AddEditCasingViewModel.Errors)),
                                                        (static vm => vm.Errors, "Item[" + nameof(AddEditCasingViewModel.SelectedRejectReason) + "]"),
                                                    },
                                                    setter: static (vm, value) =>
                                                    {
                                                        // Reads Errors["SelectedRejectReason"] and refreshes
                                                        // when the view model replaces Errors or raises
                                                        // "Item[SelectedRejectReason]". A null Errors yields
                                                        // null, so no message is shown.
                                                        if (vm.Errors is not null)
                                                        {
                                                            // Stores values the attached errors property pushes
                                                            // back under the same nameof key the getter reads.
                                                            // The write only happens when Errors is not null.
                                                            vm.Errors[nameof(AddEditCasingViewModel.SelectedRejectReason)] = value;
                                                        }
                                                    })
                                                .ThemeFormInputStyle(isRequired: true),

                                            new Grid()
                                            {
                                                ColumnDefinitions = Columns.Define(Auto, Auto, Star),
                                                Children =
                                                {
                                                    new Button()
                                                        .BindCommand(
                                                            static (AddEditCasingViewModel vm) => vm.SelectRejectReasonCommand)
                                                        .Text(AppResources.Search)
                                                        .ThemeKeyboardAccessibleInputButtonStyle(),

                                                    new Button()
                                                        .BindCommand(
                                                            static (AddEditCasingViewModel vm) => vm.ClearRejectReasonCommand)
                                                        .Text(AppResources.Clear)
                                                        .Column(1)
                                                        .ThemeKeyboardAccessibleInputButtonStyle(),

                                                    new Picker
                                                    {
                                                        ItemDisplayBinding = new Binding(nameof(LocalizedDamage.DisplayName))
                                                    }
                                                        .Column(2)
                                                        .Bind(Picker.SelectedItemProperty,
                                                            getter: static (AddEditCasingViewModel vm) => vm.SelectedRejectReason,
                                                            setter: static (vm, value) => vm.SelectedRejectReason = value)
                                                }
                                            }
                                            .Bind(VisualElement.IsVisibleProperty,
                                                getter: static (AddEditCasingViewModel vm) => vm.IsRejectReasonVisible)
                                        }
                                    },

                                    new VerticalStackLayout()
                                    {
                                        Spacing = 10,
                                        Children =
                                        {
                                            new Label()
                                                .Bind(
                                                    getter: static (AddEditCasingViewModel vm) => vm.DotAgeLabel,
                                                    setter: static (vm, value) => vm.DotAgeLabel = value)
                                                .ThemeFormInputLabelStyle(isRequired: true)
                                                .ThemeTextStyle(),

                                            new Grid()
                                            {
                                                ColumnDefinitions = Columns.Define(Star, Auto),
                                                Children =
                                                {
                                                    new StackLayout()
                                                    {
                                                        // The DOT age entry sits in the Star column so it
                                                        // takes the remaining width, and its clear button
                                                        // keeps its natural width in the Auto column. DotAge
                                                        // is a property directly on the view model, so a
                                                        // plain getter and setter binding is enough and no
                                                        // handlers are needed. The first help label below
                                                        // binds the same DotAge, so it repeats the current
                                                        // entry text as the user types. The second help
                                                        // label shows ValidDotAgeCharacters.
                                                        Children =
                                                        {
                                                            new KeyListenerEntry()
                                                                .Bind(Entry.TextProperty,
                                                                    getter: static (AddEditCasingViewModel vm) => vm.DotAge,
                                                                    setter: static (vm, value) => vm.DotAge = value)
                                                                .Bind(ValidationErrors.ErrorsProperty,
                                                                    getter: static (AddEditCasingViewModel vm) => vm.Errors?[nameof(AddEditCasingViewModel.DotAge)],
                                                                    handlers: new (Func<AddEditCasingViewModel, object?>, string)[]
                                                                    {
                                                                        (static vm => vm, nameof(AddEditCasingViewModel.Errors)),
                                                                        (static vm => vm.Errors, "Item[" + nameof(AddEditCasingViewModel.DotAge) + "]"),
                                                                    },
                                                                    setter: static (vm, value) =>
                                                                    {
                                                                        // Reads Errors["DotAge"] and refreshes when Errors
                                                                        // is replaced or its "Item[DotAge]" entry changes. A
                                                                        // null Errors shows no message and drops writes.
                                                                        if (vm.Errors is not null)
                                                                        {
                                                                            // Uses nameof(DotAge) as the key, matching the
                                                                            // getter and the handler above. A mismatched key
                                                                            // would show or store another field's errors.
                                                                            vm.Errors[nameof(AddEditCasingViewModel.DotAge)] = value;
                                                                        }
                                                                    })
                                                                .ThemeFormInputStyle(isRequired: true)
                                                        }
                                                    },

                                                    new Button()
                                                        .Column(1)
                                                        .BindCommand(
                                                            getter: static (AddEditCasingViewModel vm) => vm.ClearDotAgeCommand)
                                                        .Text(AppResources.Clear)
                                                        .ThemeKeyboardAccessibleInputButtonStyle(makeLong: false)
                                                }
                                            },

                                            new Label()
                                                .Bind(
                                                    getter: static (AddEditCasingViewModel vm) => vm.DotAge,
                                                    setter: static (vm, value) => vm.DotAge = value)
                                                .ThemeHelpLabelStyle(),

                                            new Label()
                                                .Bind(
                                                    getter: static (AddEditCasingViewModel vm) => vm.ValidDotAgeCharacters,
                                                    setter: static (vm, value) => vm.ValidDotAgeCharacters = value)
                                                .ThemeHelpLabelStyle()
                                        }
                                    },
                                }
                            }.Paddings(20, 0, 20, 0),

                            new VerticalStackLayout()
                            {
                                Padding = new Thickness(20, 0, 20, 0),
                                Spacing = 10,
                                Children =
                                {
                                    new Label()
                                        .Bind(
                                            getter: static (AddEditCasingViewModel vm) => vm.TireSizeLabel,
                                            setter: static (vm, value) => vm.TireSizeLabel = value)
                                        .ThemeFormInputLabelStyle(isRequired: true)
                                        .ThemeTextStyle(),

                                    new Label()
                                        .Bind(Label.TextProperty,
                                            getter: static (AddEditCasingViewModel vm) => vm.SelectedTireSize?.Name,
                                            handlers: new (Func<AddEditCasingViewModel, object?>, string)[]
                                            {
                                                (static vm => vm, nameof(AddEditCasingViewModel.SelectedTireSize)),
                                                (static vm => vm.SelectedTireSize, nameof(TireSize.Name)),
                                            },
                                            setter: static (vm, value) =>
                                            {
                                                // The handlers watch both SelectedTireSize and its
                                                // Name. Selecting another tire size, or renaming the
                                                // one already selected, updates this title-styled
                                                // label. While no tire size is selected, the getter
                                                // yields null and the label is empty.
                                                if (vm.SelectedTireSize is not null)
                                                {
                                                    // Changes the selected TireSize in place, so the
                                                    // SelectedTireSize reference stays the same. Only
                                                    // watchers of TireSize.Name see the new value.
                                                    vm.SelectedTireSize.Name = value;
                                                }
                                            })
                                        .ThemeElementStyle(TextElementStyle.Title, makeMid: true)
                                        .Font(size: 32),
                                }
                            }
                        }
                    }
                }
                .Row(1)
            }
        };
    }
}
