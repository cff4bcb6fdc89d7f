/*
 * Builds, in code, the data template for each row of the active audit list. Each row is a padded
 * vertical stack of labels bound to an ActiveAuditListItemViewModel, some to its own properties
 * and some through its Snapshot, wrapped in a Grid that carries the row background and a tap
 * recognizer. The Grid is the template's root.
 */
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class ActiveAuditListView : BaseContentPage
{
    private static DataTemplate CreateAuditItemTemplate()
    {
        // The factory lambda runs each time a row is created, so every row gets its own labels,
        // bindings and converter instances.
        return new DataTemplate(() =>
        {
            var typeLabel = new Label();
            typeLabel.SetBinding(Label.TextProperty, new Binding(nameof(ActiveAuditListItemViewModel.TypeLabel)));

            var referenceLabel = new Label();
            // Nested Snapshot paths are string literals, not nameof, so renaming those properties
            // is not caught at compile time.
            referenceLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.ReferenceNumber"));

            var updatedLabel = new Label();
            updatedLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.UpdatedAt"));

            var accountLabel = new Label();
            accountLabel.SetBinding(Label.TextProperty, new Binding(nameof(ActiveAuditListItemViewModel.AccountName)));
            // Hidden when AccountName is null or empty, so no blank line takes space in the stack.
            accountLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding(nameof(ActiveAuditListItemViewModel.AccountName), converter: new IsStringNotNullOrEmptyConverter()));

            var createdByLabel = new Label();
            createdByLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.CreatedByName"));

            var quantityLabel = new Label();
            quantityLabel.SetBinding(Label.TextProperty,
                new Binding(nameof(ActiveAuditListItemViewModel.ScannedDetailQuantityDisplay), BindingMode.OneWay));

            var weightLabel = new Label();
            weightLabel.SetBinding(Label.TextProperty, new Binding("Snapshot.ScannedDetailWeight"));
            // Shown only when ScannedDetailWeight is not null; a weight of zero is not null and
            // still shows.
            weightLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Snapshot.ScannedDetailWeight", converter: new IsNotNullConverter()));

            var content = new VerticalStackLayout
            {
                Padding = new Thickness(10),
                Children =
                {
                    typeLabel,
                    referenceLabel,
                    updatedLabel,
                    accountLabel,
                    createdByLabel,
                    quantityLabel,
                    weightLabel
                }
            };

            var row = new Grid { Children = { content } };
            row.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(BaseListItemViewModel.BackgroundColor)));

            var tap = new TapGestureRecognizer();
            // The "." path passes the row's whole binding context, the item view model, as the
            // command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            row.GestureRecognizers.Add(tap);

            return row;
        });
    }
}
