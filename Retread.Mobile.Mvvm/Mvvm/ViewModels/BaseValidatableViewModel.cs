using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using FluentValidation;
using FluentValidation.Results;
using ValidationResult = FluentValidation.Results.ValidationResult;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// A view model whose properties are checked by FluentValidation rules that the derived class sets
/// up. Errors[PropertyName] holds the failures of one property for the view to show.
/// </summary>
public abstract partial class BaseValidatableViewModel<T> : BaseViewModel, IValidatableViewModel
    where T : BaseValidatableViewModel<T>
{
    private AbstractValidator<T>? _validator;

    [ObservableProperty]
    private bool _isValid;

    protected BaseValidatableViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
        : base(navigationService, localizationManager)
    {
    }

    /// <summary>
    /// While on, each property change checks the rules again and shows that property's failures.
    /// </summary>
    public bool EnableValidation { get; set; }

    public ValidationErrorsProxy Errors { get; } = new();

    /// <summary>
    /// The rules are built on first use, so values they read (messages, toggles) are those set
    /// by then.
    /// </summary>
    protected virtual void SetupSynchronousValidators(AbstractValidator<T> validator)
    {
    }

    /// <summary>
    /// Checks every rule, whatever EnableValidation is, and shows the failures of every property.
    /// </summary>
    public async Task<bool> HasErrorsAsync()
    {
        Show(await Validator.ValidateAsync((T)this), null);
        return !IsValid;
    }

    /// <summary>
    /// Checks every rule; the failures shown are those of the named property, or of all
    /// properties when none is named.
    /// </summary>
    public void Validate(string? propertyName = null) => Show(Validator.Validate((T)this), propertyName);

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);

        if (EnableValidation && e.PropertyName is not (nameof(IsValid) or nameof(IsBusy) or nameof(IsDirty) or nameof(BusyMessage) or nameof(BusyTitle)))
            Validate(e.PropertyName);
    }

    private AbstractValidator<T> Validator
    {
        get
        {
            if (_validator is null)
            {
                _validator = new InlineValidator<T>();
                SetupSynchronousValidators(_validator);
            }

            return _validator;
        }
    }

    private void Show(ValidationResult result, string? propertyName)
    {
        var failures = result.Errors.ToLookup(x => x.PropertyName);
        var names = propertyName is null ? Errors.PropertyNames.Union(failures.Select(x => x.Key)).ToList() : [propertyName];
        foreach (var name in names)
            Errors[name] = failures[name].ToList();

        IsValid = result.IsValid;
    }

    /// <summary>
    /// The failures of each property, by name; bindings follow one entry through "Item[Name]".
    /// </summary>
    public class ValidationErrorsProxy : INotifyPropertyChanged
    {
        private readonly Dictionary<string, IEnumerable<ValidationFailure>> _errors = [];

        public event PropertyChangedEventHandler? PropertyChanged;

        public IEnumerable<ValidationFailure> this[string propertyName]
        {
            get => _errors.GetValueOrDefault(propertyName) ?? [];
            set
            {
                _errors[propertyName] = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs($"Item[{propertyName}]"));
            }
        }

        internal IEnumerable<string> PropertyNames => _errors.Keys;
    }
}
