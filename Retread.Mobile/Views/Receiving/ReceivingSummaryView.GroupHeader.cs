/*
 * Builds in code the template for each group header row in the receiving summary list: a
 * two-column grid with the group key on the left and "TotalLabel: count" on the right. The key and
 * count bind to the GroupedReceivingDocument that is the header's binding context. The label text
 * comes from the nearest ancestor binding context of type ReceivingSummaryViewModel. Styles are
 * looked up by key through FindStyle, in page resources first and then in application resources.
 */
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingSummaryView : BaseContentPage
{
    /// <summary>
    /// The factory lambda runs each time a header cell is created, so every group gets its own
    /// controls, and FindStyle is called at that point rather than once when the template is built.
    /// </summary>
    private DataTemplate CreateGroupHeaderTemplate() => new(() =>
        new ViewCell
        {
            View = new Grid
            {
                Style = FindStyle("ListHeaderGridStyle"),
                ColumnDefinitions = new ColumnDefinitionCollection([
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                ]),
                Padding = new Thickness(20, 10),
                Children =
                {
                    new Label
                    {
                        // If the key is not found, FindStyle returns null and the label keeps its
                        // default look instead of throwing.
                        Style = FindStyle("GroupHeaderLabelStyle"),
                    }.Column(0).Bind(
                        Label.TextProperty,
                        static (GroupedReceivingDocument t) => t.Key
                    ),
                    new Label
                    {
                        Style = FindStyle("GroupHeaderLabelStyle"),
                        HorizontalOptions = LayoutOptions.End,
                        FormattedText = new FormattedString
                        {
                            Spans =
                            {
                                new Span { FontAttributes = FontAttributes.Bold }.Bind(
                                    Span.TextProperty,
                                    nameof(ReceivingSummaryViewModel.TotalLabel),
                                    source: new RelativeBindingSource(
                                        RelativeBindingSourceMode.FindAncestorBindingContext,
                                        typeof(ReceivingSummaryViewModel))
                                ),
                                new Span { Text = ": ", FontAttributes = FontAttributes.Bold },
                                new Span { FontAttributes = FontAttributes.Bold }.Bind(
                                    Span.TextProperty,
                                    static (GroupedReceivingDocument t) => t.Count
                                ),
                            },
                        },
                    }.Column(1),
                },
            },
        });

    /// <summary>
    /// The || short-circuits, so application resources are searched only when the page dictionary
    /// lacks the key. A value found under the key that is not a Style also gives null. When
    /// Application.Current is null, the comparison with true is false and the result is null.
    /// </summary>
    private Style? FindStyle(string key) =>
        Resources.TryGetValue(key, out object? value)
        || Application.Current?.Resources.TryGetValue(key, out value) == true
            ? value as Style
            : null;
}
