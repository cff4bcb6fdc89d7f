/*
 * Sets up the app's startup state: it applies the saved theme, registers views with the navigation
 * service, places the splash page at the root of a navigation stack, and hands that stack to the
 * navigation service.
 */
namespace Retread.Mobile;

using Microsoft.Extensions.DependencyInjection;
using Views;
using Mvvm.Constants;
using Mvvm.Services;
using Mvvm.ViewModels;

public partial class App : Application
{
    readonly INavigationService _navigationService;
    readonly IUserSettingsService _userSettingsService;

    public App(
        INavigationService navigationService, 
        IUserSettingsService userSettingsService,
        IServiceProvider services
    )
    {
        _navigationService = navigationService;
        _userSettingsService = userSettingsService;

        this.InitializeComponent();

        // The theme is applied before any page is built, so the splash page opens with the saved
        // theme.
        ThemeHelper.UpdateUserAppTheme(_userSettingsService.GetThemeSetting());

        ViewModule.RegisterViews(_navigationService);

        // The null-forgiving operator assumes SplashPage is registered in the container.
        var splashPage = services.GetService<SplashPage>()!;
        this.MainPage = new NavigationPage(splashPage);
        // This must follow the MainPage assignment, because it reads Navigation from
        // Current.MainPage.
        _navigationService.Initialize(Current!.MainPage!.Navigation);
        (splashPage.BindingContext as BaseViewModel)?.OnNavigatedTo();
    }
}
