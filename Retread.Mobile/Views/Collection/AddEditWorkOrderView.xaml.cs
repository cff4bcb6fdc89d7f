/*
 * Builds the work order header form in code, binding the page title, the save action button and
 * five stacked fields to the view model, with validation errors turned into labels by one shared
 * converter, all inside a scroll view.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditWorkOrderView : BaseContentPage
{
	/// <summary>
	/// Navigation service is passed to the base page, not stored here.
	/// </summary>
	public AddEditWorkOrderView(INavigationService navigationService) : base(navigationService)
	{
		// Builds the form; must run before any of its fields is used.
		InitializeComponent();
	}

	/// <summary>
	/// The header form, top to bottom: account, collector, customer reference, order date and
	/// requested delivery date; the action button saves. The bindings come from the BindingFactories piece.
	/// </summary>
	private void InitializeComponent()
	{
		this.SetBinding(TitleProperty, nameof(AddEditWorkOrderViewModel.PageTitle));
		ShowActionButton = true;
		ActionButtonGlyph = FontAwesomeIcons.CHECK;
		this.SetBinding(ActionButtonCommandProperty, nameof(AddEditWorkOrderViewModel.SaveWorkOrderCommand));
		var errors = (IValueConverter)Application.Current!.Resources["ValidationFailuresConverter"];

		var account = new AccountFormField { IsRequired = true };
		account.SetBinding(AccountFormField.LabelTextProperty, nameof(AddEditWorkOrderViewModel.AccountLabel));
		account.SetBinding(AccountFormField.LocalLabelTextProperty, nameof(AddEditWorkOrderViewModel.LocalLabel));
		account.SetBinding(AccountFormField.SelectedAccountProperty, SelectedAccountBinding());
		account.SetBinding(AccountFormField.CommandProperty, SearchForAccountCommandBinding());
		account.SetBinding(AccountFormField.ClearCommandProperty, ClearAccountCommandBinding());
		account.SetBinding(AccountFormField.IsFieldReadOnlyProperty, HasCasingsBinding());
		account.SetBinding(IsVisibleProperty, AccountVisibleBinding());
		account.SetBinding(AccountFormField.ErrorLabelProperty, WithConverter(SelectedAccountErrorsBinding(), errors));

		var collector = new FormField { IsRequired = true };
		collector.SetBinding(FormField.LabelTextProperty, CollectorLabelBinding());
		collector.SetBinding(FormField.ValueTextProperty, SelectedCollectorDisplayNameBinding());
		collector.SetBinding(FormField.CommandProperty, SearchForCollectorCommandBinding());
		collector.SetBinding(FormField.ClearCommandProperty, ClearCollectorCommandBinding());
		collector.SetBinding(FormField.IsClearButtonVisibleProperty, WithConverter(SelectedCollectorBinding(), (IValueConverter)Application.Current.Resources["IsNotNullConverter"]));
		collector.SetBinding(FormField.IsFieldReadOnlyProperty, IsReadOnlyCollectorBinding());
		collector.SetBinding(IsVisibleProperty, CollectorVisibleBinding());

		var customerReference = new FormField();
		customerReference.SetBinding(FormField.LabelTextProperty, CustomerReferenceNumberLabelBinding());
		customerReference.SetBinding(FormField.ValuePlaceholderProperty, CustomerReferenceNumberPlaceholderBinding());
		customerReference.SetBinding(FormField.ValueTextProperty, CustomerReferenceNumberBinding());
		customerReference.SetBinding(FormField.MaxLengthProperty, CustomerReferenceNumberMaxLengthBinding());
		customerReference.SetBinding(FormField.IsRequiredProperty, IsCustomerReferenceNumberRequiredBinding());
		customerReference.SetBinding(FormField.ErrorLabelProperty, WithConverter(CustomerReferenceNumberErrorsBinding(), errors));

		var orderDate = new DateFormField();
		orderDate.SetBinding(DateFormField.LabelTextProperty, nameof(AddEditWorkOrderViewModel.OrderDateLabel));
		orderDate.SetBinding(DateFormField.SelectedDateProperty, OrderDateBinding());

		var requestedDeliveryDate = new DateFormField();
		requestedDeliveryDate.SetBinding(DateFormField.LabelTextProperty, RequestedDeliveryDateLabelBinding());
		requestedDeliveryDate.SetBinding(DateFormField.SelectedDateProperty, RequestedDeliveryDateBinding());
		requestedDeliveryDate.SetBinding(DateFormField.ErrorLabelProperty, WithConverter(RequestedDeliveryDateErrorsBinding(), errors));

		var form = new VerticalStackLayout { Children = { account, collector, customerReference, orderDate, requestedDeliveryDate } };
		form.SetDynamicResource(StyleProperty, "ContentStyle");
		Content = new ScrollView { Content = form };
	}

	/// <summary>
	/// Sets the converter on the given binding and returns that same object, so it can be passed
	/// straight to SetBinding.
	/// </summary>
	private static Binding WithConverter(Binding binding, IValueConverter converter)
	{
		// This changes the binding passed in rather than a copy of it.
		binding.Converter = converter;
		return binding;
	}
}
