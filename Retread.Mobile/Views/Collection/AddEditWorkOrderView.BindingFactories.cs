/*
 * Builds the bindings for the work-order edit page as static factory methods. Each call returns a
 * new Binding whose path comes from an AddEditWorkOrderViewModel member name via nameof, so
 * renaming a view-model property breaks the build instead of silently breaking the binding. Each
 * path is resolved against the binding context of the element it is applied to.
 */
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.ViewModels.Collection;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditWorkOrderView : BaseContentPage
{
    static Binding SearchForAccountCommandBinding() =>
        new(nameof(AddEditWorkOrderViewModel.SearchForAccountCommand));

    /// <summary>
    /// TwoWay lets the view write the toggled value back into HasCasings. Bindings created without
    /// a mode use the target property's default mode.
    /// </summary>
    static Binding HasCasingsBinding() =>
        new(nameof(AddEditWorkOrderViewModel.HasCasings), BindingMode.TwoWay);

    static Binding SelectedAccountBinding() =>
        new(nameof(AddEditWorkOrderViewModel.SelectedAccount));

    static Binding ClearAccountCommandBinding() =>
        new(nameof(AddEditWorkOrderViewModel.ClearAccountCommand));

    static Binding AccountVisibleBinding() =>
        new(nameof(AddEditWorkOrderViewModel.AccountVisible));

    /// <summary>
    /// The path is Errors[SelectedAccount], which indexes Errors with the literal key
    /// SelectedAccount. Unlike the property names, this key text is not checked by the compiler, so
    /// it must match the key the errors collection actually uses.
    /// </summary>
    static Binding SelectedAccountErrorsBinding() =>
        new($"{nameof(AddEditWorkOrderViewModel.Errors)}[SelectedAccount]");

    static Binding CollectorLabelBinding() =>
        new(nameof(AddEditWorkOrderViewModel.CollectorLabel));

    /// <summary>
    /// The two-step path SelectedCollector.DisplayName reads the display name of whichever
    /// collector is currently selected.
    /// </summary>
    static Binding SelectedCollectorDisplayNameBinding() =>
        new($"{nameof(AddEditWorkOrderViewModel.SelectedCollector)}.{nameof(Collector.DisplayName)}");

    static Binding SearchForCollectorCommandBinding() =>
        new(nameof(AddEditWorkOrderViewModel.SearchForCollectorCommand));

    static Binding ClearCollectorCommandBinding() =>
        new(nameof(AddEditWorkOrderViewModel.ClearCollectorCommand));

    static Binding SelectedCollectorBinding() =>
        new(nameof(AddEditWorkOrderViewModel.SelectedCollector));

    static Binding IsReadOnlyCollectorBinding() =>
        new(nameof(AddEditWorkOrderViewModel.IsReadOnlyCollector));

    static Binding CollectorVisibleBinding() =>
        new(nameof(AddEditWorkOrderViewModel.CollectorVisible));

    static Binding CustomerReferenceNumberLabelBinding() =>
        new(nameof(AddEditWorkOrderViewModel.CustomerReferenceNumberLabel));

    static Binding CustomerReferenceNumberPlaceholderBinding() =>
        new(nameof(AddEditWorkOrderViewModel.CustomerReferenceNumberPlaceholder));

    static Binding CustomerReferenceNumberBinding() =>
        new(nameof(AddEditWorkOrderViewModel.CustomerReferenceNumber), BindingMode.TwoWay);

    static Binding CustomerReferenceNumberMaxLengthBinding() =>
        new(nameof(AddEditWorkOrderViewModel.CustomerReferenceNumberMaxLength));

    static Binding IsCustomerReferenceNumberRequiredBinding() =>
        new(nameof(AddEditWorkOrderViewModel.IsCustomerReferenceNumberRequired));

    /// <summary>
    /// This uses the same literal-key indexing as the account errors, here with the key
    /// CustomerReferenceNumber.
    /// </summary>
    static Binding CustomerReferenceNumberErrorsBinding() =>
        new($"{nameof(AddEditWorkOrderViewModel.Errors)}[CustomerReferenceNumber]");

    static Binding RequestedDeliveryDateLabelBinding() =>
        new(nameof(AddEditWorkOrderViewModel.RequestedDeliveryDateLabel));

    static Binding OrderDateBinding() =>
        new(nameof(AddEditWorkOrderViewModel.OrderDate), BindingMode.TwoWay);

    /// <summary>
    /// Like OrderDate, this binding is TwoWay, so a date picked in the view is written back to the
    /// view model.
    /// </summary>
    static Binding RequestedDeliveryDateBinding() =>
        new(nameof(AddEditWorkOrderViewModel.RequestedDeliveryDate), BindingMode.TwoWay);

    static Binding RequestedDeliveryDateErrorsBinding() =>
        new($"{nameof(AddEditWorkOrderViewModel.Errors)}[RequestedDeliveryDate]");
}
