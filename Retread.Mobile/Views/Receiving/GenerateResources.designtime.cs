/*
 * Builds, in code, the header shown above each group in a grouped list. The header is a styled
 * grid with two equal columns. The left label shows the group's key. The right-aligned label shows
 * a caption taken from the page's view model, a colon and the group's item count. Styles are
 * attached as dynamic resources by key, so they follow resource changes at runtime.
 */
namespace Retread.Mobile.Views.Receiving {
    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Retread.Mobile.Mvvm.ViewModels.Receiving;

    public partial class ReceivingBarcodeListView : BaseContentPage {

        private sealed partial class GroupHeaderTemplateLoader {

            /// <summary>
            /// Each call builds a new, separate element tree. Key and Count bind against the cell's
            /// own binding context, which is the group item.
            /// </summary>
            internal object LoadDataTemplate() {
                var headerGrid = new Grid();
                headerGrid.SetDynamicResource(VisualElement.StyleProperty, "ListHeaderGridStyle");
                headerGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star));
                headerGrid.Padding = new Thickness(20, 10);

                var keyLabel = new Label();
                Grid.SetColumn(keyLabel, 0);
                keyLabel.SetBinding(Label.TextProperty, new Binding(nameof(GroupedReceivingDocument.Key)));
                keyLabel.SetDynamicResource(VisualElement.StyleProperty, "GroupHeaderLabelStyle");
                headerGrid.Children.Add(keyLabel);

                var totalLabel = new Label();
                Grid.SetColumn(totalLabel, 1);
                totalLabel.HorizontalOptions = LayoutOptions.End;
                totalLabel.SetDynamicResource(VisualElement.StyleProperty, "GroupHeaderLabelStyle");

                var totalText = new FormattedString();

                var captionSpan = new Span();
                // The caption comes from the page rather than the group. FindAncestor walks up the
                // visual tree to the enclosing ReceivingBarcodeListView, so this binding resolves
                // only once the cell is attached under that page.
                captionSpan.SetBinding(Span.TextProperty, new Binding(
                    "BindingContext.TotalLabel",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ReceivingBarcodeListView))));
                captionSpan.FontAttributes = FontAttributes.Bold;
                totalText.Spans.Add(captionSpan);

                var separatorSpan = new Span {
                    Text = ": ",
                    FontAttributes = FontAttributes.Bold
                };
                totalText.Spans.Add(separatorSpan);

                var countSpan = new Span();
                // With caption "Total" and a group holding 3 items, the label renders "Total: 3"
                // in bold.
                countSpan.SetBinding(Span.TextProperty, new Binding("Count", BindingMode.OneWay));
                countSpan.FontAttributes = FontAttributes.Bold;
                totalText.Spans.Add(countSpan);

                totalLabel.FormattedText = totalText;
                headerGrid.Children.Add(totalLabel);

                // The grid is wrapped in a ViewCell, the cell type that hosts an arbitrary view.
                return new ViewCell { View = headerGrid };
            }
        }
    }
}
