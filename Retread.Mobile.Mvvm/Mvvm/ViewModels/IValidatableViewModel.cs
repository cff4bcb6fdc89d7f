/*
 * Validation hook for view models, where propertyName defaults to null, so a call may name no
 * property.
 */
namespace Retread.Mobile.Mvvm.ViewModels
{
    public interface IValidatableViewModel
    {
        void Validate(string? propertyName = null);
    }
}
