// Stand-in for CommunityToolkit.Maui: the view/view-model registrations that ViewModule makes.
using System.ComponentModel;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.DependencyInjection;

namespace CommunityToolkit.Maui;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddSingleton<TView, TViewModel>(this IServiceCollection services)
        where TView : BindableObject
        where TViewModel : class, INotifyPropertyChanged
        => services.AddSingleton<TView>().AddSingleton<TViewModel>();

    public static IServiceCollection AddTransient<TView, TViewModel>(this IServiceCollection services)
        where TView : BindableObject
        where TViewModel : class, INotifyPropertyChanged
        => services.AddTransient<TView>().AddTransient<TViewModel>();

    /// <summary>
    /// Registers both types and records which popup shows the view model, so that navigation can
    /// open a popup from its view model's type (<see cref="PopupMap"/>).
    /// </summary>
    public static IServiceCollection AddTransientPopup<TPopupView, TPopupViewModel>(this IServiceCollection services)
        where TPopupView : Popup
        where TPopupViewModel : class, INotifyPropertyChanged
    {
        GetPopupMap(services).Add(typeof(TPopupViewModel), typeof(TPopupView));
        return services.AddTransient<TPopupView>().AddTransient<TPopupViewModel>();
    }

    /// <summary>
    /// The one map of the collection, registered as a singleton the first time it is asked for.
    /// </summary>
    internal static PopupMap GetPopupMap(IServiceCollection services)
    {
        if (services.FirstOrDefault(d => d.ServiceType == typeof(PopupMap))?.ImplementationInstance is PopupMap map)
        {
            return map;
        }

        map = new PopupMap();
        services.AddSingleton(map);
        return map;
    }
}
