/*
 * Builds the row template for the scanned-barcode list: each item shows its casing's status, DOT
 * age and life in three equal columns, and tapping the row sends that item to the page view
 * model's item-error command.
 */
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;
using Retread.Mobile.PresentableViews;

namespace Retread.Mobile.Views.TireInquiry;

public partial class ScannedBarcodeListView : BaseContentPage
{
    #region methods

    private static DataTemplate CreateScannedBarcodeItemTemplate()
    {
        // The factory runs once for each row created, so every row gets its own labels, grid and
        // tap recognizer.
        return new DataTemplate(() =>
        {
            Label statusLabel = new Label();
            statusLabel.SetBinding(Label.TextProperty, "Casing.Status");

            Label dotAgeLabel = new Label();
            dotAgeLabel.SetBinding(Label.TextProperty, "Casing.DotAge");
            // Screen readers announce the same value that is displayed.
            dotAgeLabel.SetBinding(SemanticProperties.DescriptionProperty, "Casing.DotAge");

            Label lifeLabel = new Label();
            lifeLabel.SetBinding(Label.TextProperty, "Casing.Life");
            lifeLabel.SetBinding(SemanticProperties.DescriptionProperty, "Casing.Life");

            // Three Star columns split the row width into equal thirds.
            Grid grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)
                }
            };

            grid.Add(statusLabel, 0, 0);
            grid.Add(dotAgeLabel, 1, 0);
            grid.Add(lifeLabel, 2, 0);

            TapGestureRecognizer tapGesture = new TapGestureRecognizer();
            // The row's binding context is the item, so the command is found by walking up to the
            // nearest ancestor whose context is the page view model.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(ScannedBarcodeListViewModel.ShowItemErrorCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ScannedBarcodeListViewModel))));
            // SelfPath passes the row's own binding context, the scanned item, as the command
            // parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, Binding.SelfPath);
            grid.GestureRecognizers.Add(tapGesture);

            return grid;
        });
    }

    #endregion
}
