/*
 * Initializes the page's components and provides a factory for its list-row template. Each row is
 * a two-by-two grid whose background colour and labels are bound to a list item view model. The
 * row's tap command is looked up on an ancestor holding the page's summary view model.
 */
using CommunityToolkit.Maui.Views;
using Retread.Mobile.Mvvm.ViewModels.Generic;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;

namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTSummaryView : BaseContentPage
{
    public PendingNRTSummaryView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each time the template is realized it runs the lambda again, so every row gets its own grid,
    /// labels and gesture recognizer.
    /// </summary>
    internal static DataTemplate CreateSummaryItemTemplate()
    {
        return new DataTemplate(() =>
        {
            // The Star column takes the leftover width for the barcode and size text. The Auto
            // column shrinks to fit the right-aligned sequence and disposition values.
            var grid = new Grid
            {
                Padding = new Thickness(8, 4),
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };
            grid.SetBinding(VisualElement.BackgroundColorProperty, nameof(PendingNRTSummaryListItemViewModel.BackgroundColor));

            var barcodeLabel = new Label { FontAttributes = FontAttributes.Bold };
            barcodeLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryListItemViewModel.Barcode));
            grid.Add(barcodeLabel, 0, 0);

            var sequenceLabel = new Label { HorizontalTextAlignment = TextAlignment.End };
            sequenceLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryListItemViewModel.SequenceNumber));
            grid.Add(sequenceLabel, 1, 0);

            var sizeBrandPatternLabel = new Label();
            sizeBrandPatternLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryListItemViewModel.SizeBrandPattern));
            grid.Add(sizeBrandPatternLabel, 0, 1);

            var dispositionLabel = new Label { HorizontalTextAlignment = TextAlignment.End };
            dispositionLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryListItemViewModel.Disposition));
            grid.Add(dispositionLabel, 1, 1);

            var tapGesture = new TapGestureRecognizer();
            // The row's BindingContext is the item, so the command is resolved from the first
            // ancestor whose BindingContext is a PendingNRTSummaryViewModel.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(PendingNRTSummaryViewModel.GoToEditCasingCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(PendingNRTSummaryViewModel))));
            // The "." path passes the tapped item view model itself as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            grid.GestureRecognizers.Add(tapGesture);

            return grid;
        });
    }
}
