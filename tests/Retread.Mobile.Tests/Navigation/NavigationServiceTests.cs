/*
 * Tests the app's navigation service on the simulated device, starting from the sign-in page. Each
 * test calls the service on the app's thread through app.On, answers the page or popup by reading
 * and tapping the screen text, and then awaits the task the service returned. The tests cover
 * which page and view model a push shows, how modal results and hardware scans reach their page,
 * and the guard for unsaved changes on back. They also cover prompt, action-sheet, radio and
 * loading popups, the barcode dialog's rules, and how a new root clears the stack.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Support;
using Retread.Mobile.Views;
using Retread.Mobile.Views.Support;

namespace Retread.Mobile.Tests.Navigation;

/// <summary>The navigation service of the app on the Device, from its sign-in page.</summary>
[Collection("AppData")]
public class NavigationServiceTests
{
    /// <summary>
    /// Resolves the service from the device app's own container, so the calls act on its window.
    /// </summary>
    static INavigationService Navigation(AppOnDevice app) => app.Phone.Services.GetRequiredService<INavigationService>();

    [Fact]
    public async Task PagesComeWithTheirViewModelsAndAModalPageReturnsItsResultToTheCaller()
    {
        using var app = new AppOnDevice();
        var navigation = Navigation(app);
        // The push reports true, and the page shown is bound to its own view model, which is no
        // longer busy once shown.
        Assert.True(await app.On(() => navigation.PushAsync<PrivacyPolicyViewModel>()));
        var page = Assert.IsType<PrivacyPolicyPage>(app.Shown);
        Assert.False(Assert.IsType<PrivacyPolicyViewModel>(page.BindingContext).IsBusy);

        // The modal's task stays pending while the capture view is open and completes with the
        // camera's reading, after which the page below is shown again.
        var scan = app.On(() => navigation.PushModalAsync<BarcodeCaptureViewModel, object, string>(null));
        Assert.IsType<BarcodeCaptureView>(app.Shown);
        Assert.False(scan.IsCompleted);
        Assert.Equal("== BarcodeCaptureView ==\n  1 camera  scanning\n", app.Do("screen"));
        Assert.Equal("camera: the camera read it\n", app.Do("camera 4711"));

        Assert.Equal("4711", await scan);
        Assert.Same(page, app.Shown);
    }

    [Fact]
    public async Task AHardwareScanReachesThePageOnScreenThroughTheActivity()
    {
        using var app = new AppOnDevice();
        var navigation = Navigation(app);
        await app.On(() => navigation.PushAsync<PrivacyPolicyViewModel>());
        var page = (BaseContentPage)app.Shown;
        var scans = new List<string>();
        // A page ignores hardware scans until EnableBarcodeScan is set, and once a modal covers it
        // the scan reaches nothing, so only 12345 is recorded.
        app.On(() => page.BarcodeScanCommand = new Command<string>(scans.Add));
        Assert.Equal("scan: nothing took it\n", app.Do("scan 12"));

        app.On(() => page.EnableBarcodeScan = true);
        Assert.Equal("scan: the page took it\n", app.Do("scan 12345"));
        _ = app.On(() => navigation.PushModalAsync<BarcodeCaptureViewModel, object, string>(null));
        Assert.Equal("scan: nothing took it\n", app.Do("scan 678"));

        Assert.Equal(["12345"], scans);
    }

    [Fact]
    public async Task BackStopsAtTheRootAndAtUnsavedChangesUnlessTheUserConfirms()
    {
        using var app = new AppOnDevice();
        var navigation = Navigation(app);
        // At the root there is nothing to pop, so back reports false.
        Assert.False(await app.On(() => navigation.PopAsync()));

        await app.On(() => navigation.PushAsync<PrivacyPolicyViewModel>());
        var form = (BaseViewModel)app.Shown.BindingContext;
        // Changing a tracked property after StartTrackingChanges makes the next pop ask first:
        // Cancel (item 3) keeps the page and returns false, while Continue (item 2) pops and
        // returns true.
        app.On(() => { form.StartTrackingChanges(); return form.PageTitle = "changed"; });

        var back = app.On(() => navigation.PopAsync());
        Assert.Equal($"== alert: {MessageKeys.Warning} ==\n  1 label   {MessageKeys.UnsavedChangesWarning}\n  2 button  {MessageKeys.Continue}\n  3 button  Cancel\n", app.Do("screen"));
        app.Do("tap 3");
        Assert.False(await back);
        Assert.Same(form, app.Shown.BindingContext);

        back = app.On(() => navigation.PopAsync());
        app.Do("tap 2");
        Assert.True(await back);
        Assert.IsType<LoginView>(app.Shown);

        // The length of 5 caps the entry, so typing the eight characters A-123456 returns A-123.
        var code = app.On(() => navigation.ShowPromptAsync("Code?", "Enter", "OK", "Cancel", "--", 5, Keyboard.Text));
        Assert.Equal("== prompt: Enter ==\n  1 label   Code?\n  2 entry   [] (--)\n  3 button  OK\n  4 button  Cancel\n", app.Do("screen"));
        app.Do("type 2 A-123456");
        app.Do("tap 3");
        Assert.Equal("A-123", await code);
    }

    [Fact]
    public async Task PopupsReturnTheKeyTheUserChose()
    {
        using var app = new AppOnDevice();
        var navigation = Navigation(app);

        // An action sheet returns the text of the button tapped; closing it with back yields null,
        // while its Cancel button yields the lblCancel key.
        var action = app.On(() => navigation.ShowActionSheetAsync("Options", ["Delete"], "Edit", "Delete"));
        Assert.StartsWith("== popup ActionSheetView ==\n  1 label   Options\n  2 button  Edit\n  3 button  Delete\n", app.Do("screen"));
        app.Do("tap 3");
        Assert.Equal("Delete", await action);

        var cancelled = app.On(() => navigation.ShowActionSheetWithTitleAsync("Options", "Choose", "Edit"));
        app.Do("back");
        Assert.Null(await cancelled);
        cancelled = app.On(() => navigation.ShowActionSheetWithTitleAsync("Options", "Choose", "Edit"));
        app.Do($"tap {app.N("Cancel")}");
        Assert.Equal(MessageKeys.lblCancel, await cancelled);

        var theme = app.On(() => navigation.ShowRadioSelectWithTitleAsync("Theme", null, MessageKeys.ThemeAuto, MessageKeys.ThemeAuto, MessageKeys.ThemeDark));
        // The radio for an option is the item just above its label, so the tap uses the number of
        // Dark minus one before Apply.
        app.Do($"tap {int.Parse(app.N("Dark")) - 1}");
        app.Do($"tap {app.N("Apply")}");
        Assert.Equal(MessageKeys.ThemeDark, await theme);

        // A second ShowLoadingIndicator updates the one popup's text instead of opening another,
        // so a single close returns to the login view.
        app.On(() => { navigation.ShowLoadingIndicator("Loading"); navigation.ShowLoadingIndicator("Still loading"); return 0; });
        Assert.Equal("== popup LoadingIndicatorView ==\n  1 label   Still loading\n  2 busy\n", app.Do("screen"));
        app.On(() => { navigation.CloseLoadingIndicator(); return 0; });
        Assert.StartsWith("== LoginView", app.Do("screen"));
    }

    [Fact]
    public async Task TheBarcodeDialogReturnsOnlyABarcodeThatPassesItsRules()
    {
        using var app = new AppOnDevice();
        app.Do("type 3 admin");
        app.Do("type 6 Admin123!");
        app.Do($"tap {app.N("Log in")}");
        var typed = app.On(() => Navigation(app).ShowEnterBarcodeDialogAsync());
        Assert.Contains("<f030>", app.Do("screen"));
        var field = app.N("[]");
        // After 12x the field still shows [12], and OK with it shows InvalidBarcode and leaves the
        // task pending; 123456 clears the message and is returned.
        app.Do($"type {field} 12");
        app.Do($"type {field} 12x");
        app.Do($"tap {app.N("OK")}");
        Assert.Contains("[12]", app.Do("screen"));
        Assert.Contains(MessageKeys.InvalidBarcode, app.Do("screen"));
        Assert.False(typed.IsCompleted);

        app.Do($"type {field} 123456");
        Assert.DoesNotContain(MessageKeys.InvalidBarcode, app.Do("screen"));
        app.Do($"tap {app.N("OK")}");
        Assert.Equal("123456", await typed);
    }

    [Fact]
    public async Task ANewRootClosesTheModalPagesAndLeavesNoWayBack()
    {
        using var app = new AppOnDevice();
        var navigation = Navigation(app);
        var scan = app.On(() => navigation.PushModalAsync<BarcodeCaptureViewModel, object, string>(null));
        await app.On(() => navigation.PushAsync<TermsAndConditionsViewModel>());

        // Changing the root completes the pending modal with null and leaves only the new page on
        // the stack, so back cannot leave it.
        Assert.True(await app.On(() => navigation.ChangeRootAsync<PrivacyPolicyViewModel>()));
        Assert.Null(await scan);
        app.Do("back");
        Assert.IsType<PrivacyPolicyPage>(Assert.Single(app.On(() => app.Phone.Window.Page.Navigation.NavigationStack.ToList())));
    }
}
