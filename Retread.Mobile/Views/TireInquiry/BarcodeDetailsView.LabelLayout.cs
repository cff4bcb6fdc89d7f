/*
 * Builds the barcode details page in code as a scrolling column of bold captions and plain value
 * labels. The captions are bound to the view model's label texts, and the values to the scanned
 * casing's fields. The RFID section and the account value appear only while their visibility flags
 * are true.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using CommunityToolkit.Mvvm.Input;

using Retread.Mobile.Mvvm.ViewModels.TireInquiry;

namespace Retread.Mobile.Views.TireInquiry;

[XamlFilePath("Views/TireInquiry/BarcodeDetailsView.xaml")]
public partial class BarcodeDetailsView : BaseContentPage
{
    public BarcodeDetailsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// All bindings use paths relative to the page's BindingContext, so nothing shows until a
    /// BarcodeDetailsViewModel-shaped context is set; the Actions button also needs ListViewModel
    /// to expose HasLabelPrinter.
    /// </summary>
    private void InitializeComponent()
    {
        var actionsButton = new Button { Text = "Actions", HorizontalOptions = LayoutOptions.End };
        actionsButton.SetBinding(VisualElement.IsVisibleProperty, "ListViewModel.HasLabelPrinter");
        actionsButton.SetBinding(Button.CommandProperty, nameof(BarcodeDetailsViewModel.ShowPageActionsCommand));

        var rfidSection = new VerticalStackLayout
        {
            Children =
            {
                CreateCaption(nameof(BarcodeDetailsViewModel.RfidLabel)),
                CreateValue("BarcodeViewModel.Casing.RFID"),
            }
        };
        rfidSection.SetBinding(VisualElement.IsVisibleProperty, nameof(BarcodeDetailsViewModel.IsRfidVisible));

        var localLabel = CreateCaption(nameof(BarcodeDetailsViewModel.LocalLabel));

        var selectedAccount = new Label();
        selectedAccount.SetBinding(Label.TextProperty, nameof(BarcodeDetailsViewModel.SelectedAccount));
        selectedAccount.SetBinding(VisualElement.IsVisibleProperty, nameof(BarcodeDetailsViewModel.AccountVisible));

        var repairOnly = new CheckBox { IsEnabled = false };
        repairOnly.SetBinding(CheckBox.IsCheckedProperty, new Binding("BarcodeViewModel.Casing.IsUseAsIs", BindingMode.OneWay));

        var layout = new VerticalStackLayout
        {
            Padding = new Thickness(10),
            Spacing = 4,
            Children =
            {
                actionsButton,
                CreateCaption(nameof(BarcodeDetailsViewModel.WorkOrderLabel)),
                CreateValue("BarcodeViewModel.Casing.WorkOrderNumber"),
                CreateCaption(nameof(BarcodeDetailsViewModel.LineNumberLabel)),
                CreateValue("BarcodeViewModel.Casing.LineNumber"),
                CreateCaption(nameof(BarcodeDetailsViewModel.BarcodeLabel)),
                CreateValue("BarcodeViewModel.Casing.Barcode"),
                rfidSection,
                CreateCaption(nameof(BarcodeDetailsViewModel.RetreadShopLabel)),
                CreateValue("BarcodeViewModel.Casing.RetreadShop"),
                CreateCaption(nameof(BarcodeDetailsViewModel.BillingShopLabel)),
                CreateValue("BarcodeViewModel.Casing.BillingShop"),
                CreateCaption(nameof(BarcodeDetailsViewModel.AccountLabel)),
                localLabel,
                selectedAccount,
                CreateCaption(nameof(BarcodeDetailsViewModel.ItemCodeLabel)),
                CreateValue("BarcodeViewModel.Casing.ItemCode"),
                new HorizontalStackLayout
                {
                    Children =
                    {
                        CreateCaption(nameof(BarcodeDetailsViewModel.UseAsIsLabel)),
                        repairOnly,
                    }
                },
                CreateCaption(nameof(BarcodeDetailsViewModel.StatusLabel)),
            }
        };

        Content = new ScrollView { Content = layout };
    }

    private static Label CreateCaption(string path)
    {
        var label = new Label { FontAttributes = FontAttributes.Bold };
        // The path is relative to the page's binding context, so captions come from the view
        // model, not fixed text.
        label.SetBinding(Label.TextProperty, path);
        return label;
    }

    /// <summary>
    /// Unlike captions, values are plain, not bold.
    /// </summary>
    private static Label CreateValue(string path)
    {
        var label = new Label();
        // Explicit OneWay keeps scanned casing values display-only.
        label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
        return label;
    }
}
