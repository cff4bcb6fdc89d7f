/*
 * Builds the finished-goods import page in code: a site header, snapshot details, a select-all row
 * and a tappable list of FileItems, all bound to the page's binding context, with the action
 * button running SaveCommand.
 */
namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods
{
	public partial class FinishedGoodsImportView : global::Retread.Mobile.Views.BaseContentPage
	{

		/// <summary>
		/// Resources are assigned before the list is built, so GetStaticResource can find the item
		/// template. The checkbox is disabled, which leaves the grid's tap gesture
		/// (SelectAllCommand) to handle select-all.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
		[global::System.Diagnostics.CodeAnalysis.MemberNotNull(
			"view")]
		private void InitializeComponent()
		{
			var view = this;
			global::Microsoft.Maui.Controls.Internals.INameScope __nameScope = global::Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(view) ?? new global::Microsoft.Maui.Controls.Internals.NameScope();
			global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(view, __nameScope);
			__nameScope.RegisterName("view", view);
			if (view.StyleId == null)
				view.StyleId = "view";
			this.view = view;
			var __resources = new global::Microsoft.Maui.Controls.ResourceDictionary();
			view.Resources = __resources;
			__resources.Add("FinishedGoodsImportItemTemplate", new global::Microsoft.Maui.Controls.DataTemplate(LoadDataTemplate));

			view.SetBinding(global::Retread.Mobile.Views.BaseContentPage.ShowActionButtonProperty, new global::Microsoft.Maui.Controls.Binding(
				"FileItems.Count",
				converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("IsNotEqualConverter"),
				converterParameter: 0));
			view.SetBinding(global::Retread.Mobile.Views.BaseContentPage.ActionButtonCommandProperty, new global::Microsoft.Maui.Controls.Binding("SaveCommand"));
			view.SetValue(global::Retread.Mobile.Views.BaseContentPage.ActionButtonGlyphProperty, global::Retread.Mobile.Resources.Fonts.FontAwesomeIcons.CHECK);
			view.SetValue(global::Retread.Mobile.Views.BaseContentPage.ShowBottomBorderProperty, false);
			view.Resources = __resources;

			var __grid_0 = new global::Microsoft.Maui.Controls.Grid();
			__grid_0.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ContentStyle");
			__grid_0.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
			__grid_0.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
			__grid_0.SetValue(global::Microsoft.Maui.Controls.Grid.RowDefinitionsProperty, new global::Microsoft.Maui.Controls.RowDefinitionCollection
			{
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Star }
			});

			var __label_0 = new global::Microsoft.Maui.Controls.Label();
			__label_0.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 0);
			__label_0.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("NavigationBarSubtitleStyle");
			__label_0.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
			__label_0.SetValue(global::Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, global::Microsoft.Maui.TextAlignment.Center);
			var __formattedString_0 = new global::Microsoft.Maui.Controls.FormattedString();
			var __span_0 = new global::Microsoft.Maui.Controls.Span();
			__span_0.SetValue(global::Microsoft.Maui.Controls.Span.FontFamilyProperty, "FontAwesomeSolid");
			__span_0.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding(
				"Site",
				converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("RetreadShopToIconConverter")));
			__formattedString_0.Spans.Add(__span_0);
			var __span_1 = new global::Microsoft.Maui.Controls.Span();
			__span_1.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, " ");
			__formattedString_0.Spans.Add(__span_1);
			var __span_2 = new global::Microsoft.Maui.Controls.Span();
			__span_2.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Site.UniqueName"));
			__formattedString_0.Spans.Add(__span_2);
			__label_0.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, __formattedString_0);
			__grid_0.Children.Add(__label_0);

			var __boxView_0 = new global::Microsoft.Maui.Controls.BoxView();
			__boxView_0.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 1);
			__boxView_0.SetValue(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, 3d);
			__boxView_0.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
			__boxView_0.BackgroundColor = (global::Microsoft.Maui.Graphics.Color)GetStaticResource("Yellow");
			__boxView_0.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0));
			__grid_0.Children.Add(__boxView_0);

			var __grid_1 = new global::Microsoft.Maui.Controls.Grid();
			__grid_1.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 2);
			__grid_1.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(20, 11));
			__grid_1.SetValue(global::Microsoft.Maui.Controls.Grid.RowSpacingProperty, 0d);
			__grid_1.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("HeaderGridStyle");
			__grid_1.ColumnDefinitions.Add(new global::Microsoft.Maui.Controls.ColumnDefinition { Width = global::Microsoft.Maui.GridLength.Star });
			__grid_1.ColumnDefinitions.Add(new global::Microsoft.Maui.Controls.ColumnDefinition { Width = global::Microsoft.Maui.GridLength.Star });
			__grid_1.RowDefinitions.Add(new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto });
			__grid_1.RowDefinitions.Add(new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto });
			__grid_1.RowDefinitions.Add(new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto });
			__grid_1.RowDefinitions.Add(new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto });

			var __label_1 = new global::Microsoft.Maui.Controls.Label();
			__label_1.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("TypeLabel"));
			__label_1.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0, 0, 0, 5));
			__label_1.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
			__label_1.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 0);
			__label_1.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
			__label_1.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemInfoLabelStyle");
			__grid_1.Children.Add(__label_1);

			var __label_2 = new global::Microsoft.Maui.Controls.Label();
			__label_2.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding(
				"StartDateLabel",
				source: new global::Microsoft.Maui.Controls.RelativeBindingSource(global::Microsoft.Maui.Controls.RelativeBindingSourceMode.FindAncestorBindingContext, typeof(global::Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods.FinishedGoodsImportViewModel))));
			__label_2.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0, 0, 0, 5));
			__label_2.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
			__label_2.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 0);
			__label_2.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.End);
			__label_2.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemInfoLabelStyle");
			__grid_1.Children.Add(__label_2);

			var __label_3 = new global::Microsoft.Maui.Controls.Label();
			__label_3.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
			__label_3.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 1);
			__label_3.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0, 0, 0, 6));
			__label_3.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
			__label_3.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemStrongLabelStyle");
			__label_3.SetValue(global::Microsoft.Maui.Controls.Label.LineBreakModeProperty, global::Microsoft.Maui.LineBreakMode.TailTruncation);
			var __formattedString_1 = new global::Microsoft.Maui.Controls.FormattedString();
			var __span_3 = new global::Microsoft.Maui.Controls.Span();
			__span_3.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding(
				"ReferenceNumberLabel",
				source: new global::Microsoft.Maui.Controls.RelativeBindingSource(global::Microsoft.Maui.Controls.RelativeBindingSourceMode.FindAncestorBindingContext, typeof(global::Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods.FinishedGoodsImportViewModel))));
			__span_3.SetValue(global::Microsoft.Maui.Controls.Span.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
			__formattedString_1.Spans.Add(__span_3);
			var __span_4 = new global::Microsoft.Maui.Controls.Span();
			__span_4.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, " ");
			__span_4.SetValue(global::Microsoft.Maui.Controls.Span.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
			__formattedString_1.Spans.Add(__span_4);
			var __span_5 = new global::Microsoft.Maui.Controls.Span();
			__span_5.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Snapshot.ReferenceNumber"));
			__span_5.SetValue(global::Microsoft.Maui.Controls.Span.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
			__formattedString_1.Spans.Add(__span_5);
			__label_3.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, __formattedString_1);
			__grid_1.Children.Add(__label_3);

			var __label_4 = new global::Microsoft.Maui.Controls.Label();
			__label_4.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("Snapshot.UpdatedAt", stringFormat: "{0:d}"));
			__label_4.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0, 0, 0, 6));
			__label_4.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
			__label_4.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 1);
			__label_4.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.End);
			__label_4.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemLabelStyle");
			__grid_1.Children.Add(__label_4);

			var __label_5 = new global::Microsoft.Maui.Controls.Label();
			__label_5.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
			__label_5.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 2);
			__label_5.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnSpanProperty, 2);
			__label_5.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0, 0, 0, 6));
			__label_5.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
			__label_5.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemStrongLabelStyle");
			__label_5.SetValue(global::Microsoft.Maui.Controls.Label.LineBreakModeProperty, global::Microsoft.Maui.LineBreakMode.TailTruncation);
			__label_5.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding(
				"AccountName",
				converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
			var __formattedString_2 = new global::Microsoft.Maui.Controls.FormattedString();
			var __span_6 = new global::Microsoft.Maui.Controls.Span();
			__span_6.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding(
				"CustomerLabel",
				source: new global::Microsoft.Maui.Controls.RelativeBindingSource(global::Microsoft.Maui.Controls.RelativeBindingSourceMode.FindAncestorBindingContext, typeof(global::Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods.FinishedGoodsImportViewModel))));
			__span_6.SetValue(global::Microsoft.Maui.Controls.Span.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
			__formattedString_2.Spans.Add(__span_6);
			var __span_7 = new global::Microsoft.Maui.Controls.Span();
			__span_7.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, ": ");
			__span_7.SetValue(global::Microsoft.Maui.Controls.Span.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
			__formattedString_2.Spans.Add(__span_7);
			var __span_8 = new global::Microsoft.Maui.Controls.Span();
			__span_8.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("AccountName"));
			__span_8.SetValue(global::Microsoft.Maui.Controls.Span.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
			__formattedString_2.Spans.Add(__span_8);
			__label_5.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, __formattedString_2);
			__grid_1.Children.Add(__label_5);

			var __label_6 = new global::Microsoft.Maui.Controls.Label();
			__label_6.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
			__label_6.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 3);
			__label_6.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnSpanProperty, 2);
			__label_6.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
			__label_6.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemInfoLabelStyle");
			__label_6.SetValue(global::Microsoft.Maui.Controls.Label.LineBreakModeProperty, global::Microsoft.Maui.LineBreakMode.TailTruncation);
			var __formattedString_3 = new global::Microsoft.Maui.Controls.FormattedString();
			var __span_9 = new global::Microsoft.Maui.Controls.Span();
			__span_9.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding(
				"CreatedByLabel",
				source: new global::Microsoft.Maui.Controls.RelativeBindingSource(global::Microsoft.Maui.Controls.RelativeBindingSourceMode.FindAncestorBindingContext, typeof(global::Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods.FinishedGoodsImportViewModel))));
			__formattedString_3.Spans.Add(__span_9);
			var __span_10 = new global::Microsoft.Maui.Controls.Span();
			__span_10.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, ": ");
			__formattedString_3.Spans.Add(__span_10);
			var __span_11 = new global::Microsoft.Maui.Controls.Span();
			__span_11.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Snapshot.CreatedByName"));
			__formattedString_3.Spans.Add(__span_11);
			__label_6.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, __formattedString_3);
			__grid_1.Children.Add(__label_6);
			__grid_0.Children.Add(__grid_1);

			var __boxView_1 = new global::Microsoft.Maui.Controls.BoxView();
			__boxView_1.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 3);
			__boxView_1.SetAppThemeColor(global::Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty,
				(global::Microsoft.Maui.Graphics.Color)GetStaticResource("Gray2"),
				(global::Microsoft.Maui.Graphics.Color)GetStaticResource("LightBlue"));
			__boxView_1.SetValue(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, 3d);
			__boxView_1.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
			__grid_0.Children.Add(__boxView_1);

			var __grid_2 = new global::Microsoft.Maui.Controls.Grid();
			__grid_2.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 4);
			__grid_2.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(10, 16, 20, 17));
			__grid_2.SetValue(global::Microsoft.Maui.Controls.Grid.RowDefinitionsProperty, new global::Microsoft.Maui.Controls.RowDefinitionCollection
			{
				new global::Microsoft.Maui.Controls.RowDefinition { Height = global::Microsoft.Maui.GridLength.Auto }
			});
			__grid_2.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnDefinitionsProperty, new global::Microsoft.Maui.Controls.ColumnDefinitionCollection
			{
				new global::Microsoft.Maui.Controls.ColumnDefinition { Width = global::Microsoft.Maui.GridLength.Auto },
				new global::Microsoft.Maui.Controls.ColumnDefinition { Width = global::Microsoft.Maui.GridLength.Star }
			});
			__grid_2.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Center);
			var __tapGesture_0 = new global::Microsoft.Maui.Controls.TapGestureRecognizer();
			__tapGesture_0.SetBinding(global::Microsoft.Maui.Controls.TapGestureRecognizer.CommandProperty, new global::Microsoft.Maui.Controls.Binding("SelectAllCommand"));
			__grid_2.GestureRecognizers.Add(__tapGesture_0);

			var __checkbox_0 = new global::Retread.Mobile.Controls.CheckboxFormField();
			__checkbox_0.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
			__checkbox_0.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Center);
			__checkbox_0.SetValue(global::Microsoft.Maui.Controls.VisualElement.IsEnabledProperty, false);
			__checkbox_0.SetValue(global::Retread.Mobile.Controls.BaseFormField.SeparatorVisibilityProperty, false);
			__checkbox_0.SetBinding(global::Retread.Mobile.Controls.CheckboxFormField.IsCheckedProperty, new global::Microsoft.Maui.Controls.Binding("IsSelectAllChecked", global::Microsoft.Maui.Controls.BindingMode.TwoWay));
			__grid_2.Children.Add(__checkbox_0);

			var __label_7 = new global::Microsoft.Maui.Controls.Label();
			__label_7.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
			__label_7.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("SelectAllLabel"));
			__label_7.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Center);
			__label_7.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
			__label_7.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemLabelStyle");
			__grid_2.Children.Add(__label_7);
			__grid_0.Children.Add(__grid_2);

			var __boxView_2 = new global::Microsoft.Maui.Controls.BoxView();
			__boxView_2.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 5);
			__boxView_2.SetAppThemeColor(global::Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty,
				(global::Microsoft.Maui.Graphics.Color)GetStaticResource("Gray2"),
				(global::Microsoft.Maui.Graphics.Color)GetStaticResource("LightBlue"));
			__boxView_2.SetValue(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, 3d);
			__boxView_2.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
			__grid_0.Children.Add(__boxView_2);

			var __listView_0 = new global::Retread.Mobile.Controls.AlternatingColorListView();
			__listView_0.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 6);
			__listView_0.ItemTemplate = (global::Microsoft.Maui.Controls.DataTemplate)GetStaticResource("FinishedGoodsImportItemTemplate");
			__listView_0.SetBinding(global::Microsoft.Maui.Controls.ItemsView<global::Microsoft.Maui.Controls.Cell>.ItemsSourceProperty, new global::Microsoft.Maui.Controls.Binding("FileItems"));
			{
				var __eventToCommandBehavior_0 = new global::CommunityToolkit.Maui.Behaviors.EventToCommandBehavior();
				__eventToCommandBehavior_0.SetValue(global::CommunityToolkit.Maui.Behaviors.EventToCommandBehavior.EventNameProperty, "ItemTapped");
				__eventToCommandBehavior_0.SetBinding(global::CommunityToolkit.Maui.Behaviors.EventToCommandBehavior.CommandProperty, new global::Microsoft.Maui.Controls.Binding("SelectFileCommand"));
				__eventToCommandBehavior_0.EventArgsConverter = (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("ItemTappedEventArgsConverter");
				__listView_0.Behaviors.Add(__eventToCommandBehavior_0);
			}
			__grid_0.Children.Add(__listView_0);
			view.Content = __grid_0;
		}

		/// <summary>
		/// Each lookup returns the value once, at build time, so later resource changes don't reach
		/// controls.
		/// </summary>
		private object GetStaticResource(string key)
		{
			// Page resources are searched first, so a key defined on this page overrides an
			// application resource of the same name.
			if (Resources.TryGetValue(key, out var value))
				return value;
			// With no current application, the lookup falls through and throws.
			if (global::Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value) == true)
				return value;
			throw new global::System.Collections.Generic.KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
