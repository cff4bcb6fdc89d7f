/*
 * Wires the claim form's named XAML elements to ClaimFormViewModel by property name, through the
 * BindingContext the page inherits. Most are one-way displays. The picker, radio button and
 * address entries are two-way so edits write back. Validation messages read the view model's
 * Errors indexer through a shared application converter.
 */
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

namespace Retread.Mobile.Views.AdjustmentsClaim {
    /// <summary>
    /// ClaimFormView (Views/AdjustmentsClaim/ClaimFormView.xaml)
    /// </summary>
    public partial class ClaimFormView : global::Retread.Mobile.Views.BaseContentPage {
        
        /// <summary>
        /// Binds the named elements of the XAML, so it runs after InitializeComponent; every named
        /// element used below must already exist or these calls fail.
        /// </summary>
        private void BindNamedElements() {
            // EnabledView is bound as a Button whose Command is the save command, so that
            // command's CanExecute also decides whether it can be pressed.
            EnabledView.SetBinding(Button.CommandProperty, new Binding { Path = nameof(ClaimFormViewModel.SaveClaimCommand), Mode = BindingMode.OneWay });
            Label_BarcodeSerialNumber.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.BarcodeLabel), Mode = BindingMode.OneWay });
            // Bound as label text only, so the barcode shows here but is not edited through this
            // binding.
            Input_BarcodeSerialNumber.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.Barcode), Mode = BindingMode.OneWay });
            Location_LabelTire.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.TireDetails), Mode = BindingMode.OneWay });
            Label_ManufacturingDealer.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.ManufacturingDealerLabel), Mode = BindingMode.OneWay });
            // Dotted path: the text is re-read when SelectedManufacturingDealer changes and is
            // empty while no dealer is selected.
            Input_OtherManufacturingDealer.SetBinding(Label.TextProperty, new Binding { Path = "SelectedManufacturingDealer.DisplayName", Mode = BindingMode.OneWay });
            Image_Location.SetBinding(Button.CommandProperty, new Binding { Path = nameof(ClaimFormViewModel.SelectManufacturingDealerCommand), Mode = BindingMode.OneWay });
            Clear_Location.SetBinding(Button.CommandProperty, new Binding { Path = nameof(ClaimFormViewModel.ClearManufacturingDealerCommand), Mode = BindingMode.OneWay });
            // Two-way, so picking a dealer writes SelectedManufacturingDealer back, and the dealer
            // text bound above updates from the same property.
            Input_Location.SetBinding(Picker.SelectedItemProperty, new Binding { Path = nameof(ClaimFormViewModel.SelectedManufacturingDealer), Mode = BindingMode.TwoWay });
            // Indexer path: reads Errors with the key "SelectedManufacturingDealer" and turns the
            // result into text with ValidationFailuresConverter, looked up in the application
            // resources at this call. A missing key throws here and stops every binding after it.
            VerificationMessage_LabelLocation.SetBinding(Label.TextProperty, new Binding { Path = "Errors[SelectedManufacturingDealer]", Mode = BindingMode.OneWay, Converter = (IValueConverter)Application.Current!.Resources["ValidationFailuresConverter"] });
            Label_ClaimInformationCustomerType.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.ClaimCustomerTypeLabel), Mode = BindingMode.OneWay });
            Input_ClaimInformationCustomerType.SetBinding(Label.TextProperty, new Binding { Path = "SelectedClaimCustomerType.Label", Mode = BindingMode.TwoWay });
            Image_ClaimInformationType.SetBinding(Button.CommandProperty, new Binding { Path = nameof(ClaimFormViewModel.SelectClaimCustomerTypeCommand), Mode = BindingMode.OneWay });
            LocalLabel.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.LocalLabel), Mode = BindingMode.OneWay });
            // Sets the child's BindingContext to SelectedAccount, so bindings inside
            // CustomerSelection resolve against the account, not the form view model.
            CustomerSelection.SetBinding(BindableObject.BindingContextProperty, new Binding { Path = nameof(ClaimFormViewModel.SelectedAccount), Mode = BindingMode.OneWay });
            // Two-way: checking the button sets IsCasingOwnerSelected, and the view model setting
            // it checks the button.
            RadioButton_CasingOwner.SetBinding(RadioButton.IsCheckedProperty, new Binding { Path = nameof(ClaimFormViewModel.IsCasingOwnerSelected), Mode = BindingMode.TwoWay });
            Label_AccountNumber.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.AccountLabel), Mode = BindingMode.OneWay });
            Input_AccountNumber.SetBinding(Entry.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.AccountName), Mode = BindingMode.TwoWay });
            // AccountName, Shipping_Address and Shipping_Address_Two all follow the one
            // IsOtherSelected flag, so the account name and both address rows appear and hide
            // together.
            AccountName.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = nameof(ClaimFormViewModel.IsOtherSelected), Mode = BindingMode.TwoWay });
            // Same Errors-indexer pattern, keyed by "AccountName" so this message belongs to the
            // account entry.
            VerificationMessage_LabelAccount.SetBinding(Label.TextProperty, new Binding { Path = "Errors[AccountName]", Mode = BindingMode.OneWay, Converter = (IValueConverter)Application.Current!.Resources["ValidationFailuresConverter"] });
            Label_Address1.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.AddressLabel), Mode = BindingMode.OneWay });
            Input_Address1.SetBinding(Entry.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.Address1), Mode = BindingMode.TwoWay });
            Shipping_Address.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = nameof(ClaimFormViewModel.IsOtherSelected), Mode = BindingMode.TwoWay });
            Label_Address2.SetBinding(Label.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.Address2Label), Mode = BindingMode.OneWay });
            Input_Address2.SetBinding(Entry.TextProperty, new Binding { Path = nameof(ClaimFormViewModel.Address2), Mode = BindingMode.TwoWay });
            Shipping_Address_Two.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = nameof(ClaimFormViewModel.IsOtherSelected), Mode = BindingMode.TwoWay });
        }
    }
}
