/*
 * Builds the casing details page in code: a header showing the work order and line number, then
 * read-only fields in screen order, each bound by path to the page's binding context.
 * AddReadOnlyField builds most of the fields. The account and use-as-is fields are built by hand;
 * the use-as-is field shows YesLabel or NoLabel through two data triggers.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Retread.Mobile.Controls;

namespace Retread.Mobile.Views.TireInquiry
{
	public partial class BarcodeDetailsView : BaseContentPage
	{
		/// <summary>
		/// Field order here is the on-screen order; each field binds to the page's binding context,
		/// so paths like "BarcodeViewModel.Casing.Barcode" must exist there.
		/// </summary>
		private void InitializeComponent()
		{
			this.SetBinding(ShowActionButtonProperty, new Binding("ListViewModel.HasLabelPrinter"));
			this.SetBinding(ActionButtonCommandProperty, new Binding("ShowPageActionsCommand"));

			ScrollView scrollView = new ScrollView();
			scrollView.Style = (Style)Application.Current.Resources["ContentStyle"];
			VerticalStackLayout verticalStackLayout = new VerticalStackLayout();

			Grid headerGrid = new Grid();
			headerGrid.Style = (Style)Application.Current.Resources["HeaderGridStyle"];
			headerGrid.Padding = new Thickness(10);

			Label headerLabel = new Label();
			headerLabel.HorizontalOptions = LayoutOptions.Center;
			headerLabel.Style = (Style)Application.Current.Resources["HeaderLabelStyle"];

			FormattedString headerText = new FormattedString();
			Span workOrderLabelSpan = new Span();
			workOrderLabelSpan.SetBinding(Span.TextProperty, new Binding("WorkOrderLabel"));
			headerText.Spans.Add(workOrderLabelSpan);
			headerText.Spans.Add(new Span { Text = "-" });
			Span lineNumberLabelSpan = new Span();
			lineNumberLabelSpan.SetBinding(Span.TextProperty, new Binding("LineNumberLabel"));
			headerText.Spans.Add(lineNumberLabelSpan);
			headerText.Spans.Add(new Span { Text = ": " });
			Span workOrderNumberSpan = new Span { FontAttributes = FontAttributes.Bold };
			workOrderNumberSpan.SetBinding(Span.TextProperty, new Binding("BarcodeViewModel.Casing.WorkOrderNumber"));
			headerText.Spans.Add(workOrderNumberSpan);
			headerText.Spans.Add(new Span { Text = "-", FontAttributes = FontAttributes.Bold });
			Span lineNumberSpan = new Span { FontAttributes = FontAttributes.Bold };
			lineNumberSpan.SetBinding(Span.TextProperty, new Binding("BarcodeViewModel.Casing.LineNumber"));
			headerText.Spans.Add(lineNumberSpan);
			headerLabel.FormattedText = headerText;

			headerGrid.Children.Add(headerLabel);
			verticalStackLayout.Children.Add(headerGrid);

			BoxView separator = new BoxView();
			separator.HeightRequest = 1;
			separator.HorizontalOptions = LayoutOptions.Fill;
			separator.SetAppTheme(VisualElement.BackgroundColorProperty, Application.Current.Resources["Gray1"], Application.Current.Resources["LightBlue"]);
			verticalStackLayout.Children.Add(separator);

			AddReadOnlyField(verticalStackLayout, "BarcodeLabel", "BarcodeViewModel.Casing.Barcode", false);

			FormField rfidField = AddReadOnlyField(verticalStackLayout, "RfidLabel", "BarcodeViewModel.Casing.RFID", true);
			rfidField.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRfidVisible"));

			AddReadOnlyField(verticalStackLayout, "RetreadShopLabel", "BarcodeViewModel.Casing.RetreadShop", false);
			AddReadOnlyField(verticalStackLayout, "BillingShopLabel", "BarcodeViewModel.Casing.BillingShop", false);

			AccountFormField accountField = new AccountFormField();
			accountField.SetBinding(AccountFormField.LabelTextProperty, new Binding("AccountLabel"));
			accountField.SetBinding(AccountFormField.LocalLabelTextProperty, new Binding("LocalLabel"));
			accountField.SetBinding(AccountFormField.SelectedAccountProperty, new Binding("SelectedAccount"));
			accountField.SetValue(AccountFormField.IsFieldReadOnlyProperty, true);
			accountField.SetBinding(VisualElement.IsVisibleProperty, new Binding("AccountVisible"));
			verticalStackLayout.Children.Add(accountField);

			AddReadOnlyField(verticalStackLayout, "ItemCodeLabel", "BarcodeViewModel.Casing.ItemCode", true);

			FormField useAsIsField = new FormField();
			useAsIsField.SetBinding(FormField.LabelTextProperty, new Binding("UseAsIsLabel"));
			useAsIsField.SetValue(FormField.ValuePlaceholderProperty, "--");
			useAsIsField.SetValue(FormField.IsFieldReadOnlyProperty, true);
			useAsIsField.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRepairOnly"));
			DataTrigger useAsIsTrigger = new DataTrigger(typeof(FormField));
			useAsIsTrigger.Binding = new Binding("BarcodeViewModel.Casing.IsUseAsIs", BindingMode.OneWay);
			useAsIsTrigger.Value = "True";
			useAsIsTrigger.Setters.Add(new Setter { Property = FormField.ValueTextProperty, Value = new Binding("YesLabel") });
			useAsIsField.Triggers.Add(useAsIsTrigger);
			DataTrigger notUseAsIsTrigger = new DataTrigger(typeof(FormField));
			notUseAsIsTrigger.Binding = new Binding("BarcodeViewModel.Casing.IsUseAsIs", BindingMode.OneWay);
			notUseAsIsTrigger.Value = "False";
			notUseAsIsTrigger.Setters.Add(new Setter { Property = FormField.ValueTextProperty, Value = new Binding("NoLabel") });
			useAsIsField.Triggers.Add(notUseAsIsTrigger);
			verticalStackLayout.Children.Add(useAsIsField);

			AddReadOnlyField(verticalStackLayout, "StatusLabel", "BarcodeViewModel.Casing.Status", true);

			FormField scrappingRuleField = AddReadOnlyField(verticalStackLayout, "ScrappingRuleLabel", "ScrappingRule", true);
			scrappingRuleField.SetBinding(VisualElement.IsVisibleProperty, new Binding("BarcodeViewModel.Casing.IsRejected"));

			FormField nrtReasonField = AddReadOnlyField(verticalStackLayout, "NrtReasonLabel", "BarcodeViewModel.Casing.RejectCause", true);
			nrtReasonField.SetBinding(VisualElement.IsVisibleProperty, new Binding("BarcodeViewModel.Casing.IsRejected"));

			AddReadOnlyField(verticalStackLayout, "DotAgeLabel", "BarcodeViewModel.Casing.DotAge", true);
			AddReadOnlyField(verticalStackLayout, "TireSizeLabel", "BarcodeViewModel.Casing.TireSize", true);
			AddReadOnlyField(verticalStackLayout, "TireBrandLabel", "BarcodeViewModel.Casing.TireBrand", true);
			AddReadOnlyField(verticalStackLayout, "TirePatternLabel", "BarcodeViewModel.Casing.TireSeries", true);
			AddReadOnlyField(verticalStackLayout, "TreadLabel", "BarcodeViewModel.RetreadPatternWidth", true);
			AddReadOnlyField(verticalStackLayout, "TimesRetreadedLabel", "BarcodeViewModel.Casing.Life", true);
			AddReadOnlyField(verticalStackLayout, "VehicleNumberLabel", "BarcodeViewModel.Casing.VehicleNumber", true);
			AddReadOnlyField(verticalStackLayout, "TireTagLabel", "BarcodeViewModel.Casing.TireTag", true);
			AddReadOnlyField(verticalStackLayout, "CasingGradeLabel", "BarcodeViewModel.Casing.Grade", true);
			AddReadOnlyField(verticalStackLayout, "DateCollectedLabel", "BarcodeViewModel.Casing.CollectedAt", true, "{0:d}");
			AddReadOnlyField(verticalStackLayout, "RequestedByLabel", "BarcodeViewModel.Casing.RequestedBy", true, "{0:d}");

			scrollView.Content = verticalStackLayout;
			this.SetValue(ContentPage.ContentProperty, scrollView);
		}

		/// <summary>
		/// Adds the field to the layout before returning it, so callers can bind its visibility
		/// afterwards.
		/// </summary>
		private static FormField AddReadOnlyField(VerticalStackLayout layout, string labelPath, string valuePath, bool showPlaceholder, string stringFormat = null)
		{
			FormField field = new FormField();
			field.SetBinding(FormField.LabelTextProperty, new Binding(labelPath));
			// The field's own default mode: a one-way value would stay behind the one its entry
			// hands back, so a changed casing (returned to inventory) would not show.
			field.SetBinding(FormField.ValueTextProperty, new Binding(valuePath, stringFormat: stringFormat));
			if (showPlaceholder)
			{
				// Read-only fields with no value show "--".
				field.SetValue(FormField.ValuePlaceholderProperty, "--");
			}
			field.SetValue(FormField.IsFieldReadOnlyProperty, true);
			layout.Children.Add(field);
			return field;
		}
	}
}
