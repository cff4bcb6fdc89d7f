// Stand-in for CommunityToolkit.Maui: the view-model-to-popup map that AddTransientPopup keeps.
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;

namespace CommunityToolkit.Maui;

/// <summary>
/// Which popup view shows which popup view model; a singleton in the app's services.
/// </summary>
public sealed class PopupMap
{
    readonly Dictionary<Type, Type> _popupTypes = [];

    internal void Add(Type viewModelType, Type popupType) => _popupTypes[viewModelType] = popupType;

    public Type? GetPopupType(Type viewModelType) => _popupTypes.GetValueOrDefault(viewModelType);

    /// <summary>
    /// Creates the popup registered for the view model's type around that view model instance;
    /// the popup's other constructor parameters come from the services.
    /// </summary>
    public Popup CreatePopup(IServiceProvider services, object viewModel)
    {
        var popupType = GetPopupType(viewModel.GetType())
            ?? throw new InvalidOperationException($"No popup is registered for {viewModel.GetType().Name}.");

        return (Popup)ActivatorUtilities.CreateInstance(services, popupType, viewModel);
    }
}
