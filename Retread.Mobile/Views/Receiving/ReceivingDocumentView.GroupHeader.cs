/*
 * Builds, in code, the header cell shown above each group on the receiving document page. The
 * header is a two-column grid with the group label on the left and a right-aligned, bold "total
 * name: count" on the right. The group label and the count bind to the cell's own binding context.
 * The total name binds through the page instead. Styles are looked up in the parent values given
 * to the constructor, then in application resources.
 */
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingDocumentView : BaseContentPage
{
	private sealed partial class CasingGroupHeaderLoader
	{
		/// <summary>The page and the elements above the header, nearest first.</summary>
		private readonly object[] parentValues;

		public CasingGroupHeaderLoader(params object[] parentValues) => this.parentValues = parentValues;

		internal object LoadDataTemplate()
		{
			Grid listHeaderGrid = new Grid
			{
				Style = FindStyle("ListHeaderGridStyle"),
				ColumnDefinitions =
				{
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Star)
				},
				Padding = new Thickness(20d, 10d)
			};

			Label groupLabel = new Label();
			Grid.SetColumn(groupLabel, 0);
			groupLabel.SetBinding(Label.TextProperty, new Binding(nameof(GroupedReceivingCasing.GroupLabel)));
			groupLabel.Style = FindStyle("GroupHeaderLabelStyle");
			listHeaderGrid.Children.Add(groupLabel);

			Label totalLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = FindStyle("GroupHeaderLabelStyle")
			};
			Grid.SetColumn(totalLabel, 1);

			Span totalNameSpan = new Span { FontAttributes = FontAttributes.Bold };
			// The source is the page, so this reads TotalLabel from the page's current view model
			// rather than from the group item. The path goes through BindingContext, so the text
			// follows when the page's binding context changes.
			totalNameSpan.SetBinding(Span.TextProperty, new Binding("BindingContext.TotalLabel", source: FindView()));
			Span colonSpan = new Span { Text = ": ", FontAttributes = FontAttributes.Bold };
			Span countSpan = new Span { FontAttributes = FontAttributes.Bold };
			countSpan.SetBinding(Span.TextProperty, new Binding(nameof(GroupedReceivingCasing.Count)));

			totalLabel.FormattedText = new FormattedString
			{
				Spans = { totalNameSpan, colonSpan, countSpan }
			};
			listHeaderGrid.Children.Add(totalLabel);

			return new ViewCell { View = listHeaderGrid };
		}

		private ReceivingDocumentView FindView()
		{
			return parentValues.OfType<ReceivingDocumentView>().FirstOrDefault();
		}

		/// <summary>
		/// The first parent holding the key wins, so a style on a nearer element hides one with the
		/// same key on the page. Parents that are not VisualElements are skipped. A resource that
		/// is not a Style makes the cast throw, and a key found nowhere returns null.
		/// </summary>
		private Style FindStyle(string key)
		{
			foreach (object parent in parentValues)
			{
				if (parent is VisualElement element && element.Resources.TryGetValue(key, out object value))
				{
					return (Style)value;
				}
			}

			Application application = Application.Current;
			if (application != null && application.Resources.TryGetValue(key, out object applicationValue))
			{
				return (Style)applicationValue;
			}

			return null;
		}
	}
}
