/*
 * Builds the tire part of the casing add/edit page in code. A six-row grid stacks three selection
 * fields (size, brand, series), a tire-request button whose row comes from a binding, and a casing
 * value label and entry. CreateSelectionField builds each selection field from binding paths. Each
 * field's select button is enabled only once the previous field has a value.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
    public AddEditCasingView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Every binding here is a path string resolved against the page's BindingContext. A misspelled
    /// path does not throw; the control just stays unbound.
    /// </summary>
    private View CreateCasingSection()
    {
        var grid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };

        // The size field binds its title and button text like the brand and series fields.
        grid.Add(CreateSelectionField("TireSizeLabel", "SelectedTireSize.Name", "SelectedTireSize", "SelectTireSizeCommand", "ClearTireSizeCommand", null), 0, 0);
        // Brand stays disabled until SelectedTireSize is non-null, and series waits on
        // SelectedTireBrand. This forces the order size, brand, series.
        grid.Add(CreateSelectionField("TireBrandLabel", "SelectedTireBrand.Name", "SelectedTireBrand", "SelectTireBrandCommand", "ClearTireBrandCommand", "SelectedTireSize"), 0, 1);
        grid.Add(CreateSelectionField("TireSeriesLabel", "SelectedTireSeries.Name", "SelectedTireSeries", "SelectTireSeriesCommand", "ClearTireSeriesCommand", "SelectedTireBrand"), 0, 2);

        var newTireRequestButton = new Button();
        // The row is bound rather than fixed, so the view model places this button. Until the
        // binding applies, grid.Add without coordinates puts it in row 0.
        newTireRequestButton.SetBinding(Grid.RowProperty, "NewTireRequestButtonRow");
        newTireRequestButton.SetBinding(IsVisibleProperty, "IsNewTireRequestButtonVisible");
        newTireRequestButton.SetBinding(Button.TextProperty, "NewTireRequestButtonLabel");
        newTireRequestButton.SetBinding(Button.CommandProperty, "GoToNewTireProductPageCommand");
        grid.Add(newTireRequestButton);

        var casingValueLabel = new Label();
        casingValueLabel.SetBinding(Label.TextProperty, "CasingValueLabel");
        grid.Add(casingValueLabel, 0, 4);

        var casingValueEntry = new Entry();
        // TwoWay, so text typed into the entry is written back to CasingValue.
        casingValueEntry.SetBinding(Entry.TextProperty, "CasingValue", BindingMode.TwoWay);
        grid.Add(casingValueEntry, 0, 5);

        return grid;
    }

    /// <summary>
    /// A null titlePath or valuePath leaves that text unset. A null enabledByPath leaves the select
    /// button always enabled, as for size.
    /// </summary>
    private static View CreateSelectionField(string? titlePath, string? valuePath, string selectionPath, string selectCommandPath, string clearCommandPath, string? enabledByPath)
    {
        var title = new Label();
        if (titlePath != null)
        {
            title.SetBinding(Label.TextProperty, titlePath);
        }

        var selectButton = new Button();
        if (valuePath != null)
        {
            selectButton.SetBinding(Button.TextProperty, valuePath);
        }
        selectButton.SetBinding(Button.CommandProperty, selectCommandPath);
        if (enabledByPath != null)
        {
            selectButton.SetBinding(IsEnabledProperty, new Binding(enabledByPath, converter: new IsNotNullConverter()));
        }

        var clearButton = new Button { Text = "X" };
        clearButton.SetBinding(Button.CommandProperty, clearCommandPath);
        // The X button shows only while the selection is non-null.
        clearButton.SetBinding(IsVisibleProperty, new Binding(selectionPath, converter: new IsNotNullConverter()));

        var errors = new CollectionView();
        // For example, "SelectedTireBrand" yields "Errors[SelectedTireBrand]", an indexer lookup
        // on Errors.
        errors.SetBinding(ItemsView.ItemsSourceProperty, $"Errors[{selectionPath}]");

        return new VerticalStackLayout
        {
            title,
            new HorizontalStackLayout { selectButton, clearButton },
            errors
        };
    }
}
