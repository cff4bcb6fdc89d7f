using Android.Views;
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Popups;
using Retread.Mobile.Mvvm.ViewModels.Support;
using Retread.Mobile.Views;
using Retread.Mobile.Views.Popups;
using Retread.Mobile.Views.Support;

namespace Retread.Mobile.Tests.Navigation;

[Collection("AppData")]
public class NavigationServiceTests
{
    static PhoneScreen Start() => new(services => services
        .AddTransient<BaseContentPage>().AddTransient<BaseViewModel>()
        .AddTransient<BarcodeCaptureView, BarcodeCaptureViewModel>()
        .AddTransientPopup<ActionSheetView, ActionSheetViewModel>()
        .AddTransientPopup<RadioSelectView, RadioSelectViewModel>()
        .AddTransientPopup<LoadingIndicatorView, LoadingIndicatorViewModel>()
        .AddTransientPopup<EnterBarcodeView, EnterBarcodeViewModel>()
        .AddSingleton<IFeatureToggleService, NoFeatures>()
        .AddSingleton<IUserSettingsService>(_ => null)
        .AddSingleton<IUserSessionService>(_ => null));

    [Fact]
    public async Task PagesComeWithTheirViewModelsAndAModalPageReturnsItsResultToTheCaller()
    {
        using var phone = Start();
        phone.Navigation.Register<BaseViewModel, BaseContentPage>();
        phone.Navigation.Register<BarcodeCaptureViewModel, BarcodeCaptureView>();

        Assert.True(await phone.Navigation.ChangeRootAsync<BaseViewModel>());
        var page = Assert.IsType<BaseContentPage>(Assert.Single(phone.Root.Navigation.NavigationStack));
        Assert.False(Assert.IsType<BaseViewModel>(page.BindingContext).IsBusy);

        var scan = phone.Navigation.PushModalAsync<BarcodeCaptureViewModel, object, string>(null);
        var capture = Assert.IsType<BarcodeCaptureView>(Assert.Single(phone.Root.Navigation.ModalStack));
        Assert.False(scan.IsCompleted);

        ((BarcodeCaptureViewModel)capture.BindingContext).BarcodeDetectedCommand.Execute(
            new OnDetectedEventArgs([new BarcodeResult("4711", BarcodeFormats.Code128)]));

        Assert.Equal("4711", await scan);
        Assert.Empty(phone.Root.Navigation.ModalStack);
        Assert.Same(page, phone.Root.CurrentPage);
    }

    [Fact]
    public async Task AHardwareScanReachesThePageOnScreen()
    {
        using var phone = Start();
        phone.Navigation.Register<BaseViewModel, BaseContentPage>();
        phone.Navigation.Register<BarcodeCaptureViewModel, BarcodeCaptureView>();
        await phone.Navigation.ChangeRootAsync<BaseViewModel>();
        var scans = new List<string>();
        var page = (BaseContentPage)phone.Root.CurrentPage;
        page.EnableBarcodeScan = true;
        page.BarcodeScanCommand = new Command<string>(scans.Add);
        var activity = new MainActivity();

        Scan(activity, "A1");
        _ = phone.Navigation.PushModalAsync<BarcodeCaptureViewModel, object, string>(null);
        Scan(activity, "B2");

        Assert.Equal(["A1"], scans);
    }

    [Fact]
    public async Task BackStopsAtTheRootAndAtUnsavedChangesUnlessTheUserConfirms()
    {
        using var phone = Start();
        phone.Navigation.Register<BaseViewModel, BaseContentPage>();
        await phone.Navigation.ChangeRootAsync<BaseViewModel>();
        Assert.False(await phone.Navigation.PopAsync());

        await phone.Navigation.PushAsync<BaseViewModel>();
        var form = (BaseViewModel)phone.Root.CurrentPage.BindingContext;
        form.StartTrackingChanges();
        form.PageTitle = "changed";

        phone.Answers.Enqueue(false);
        Assert.False(await phone.Navigation.PopAsync());
        Assert.Same(form, phone.Root.CurrentPage.BindingContext);
        var warning = Assert.IsType<AlertArguments>(Assert.Single(phone.Shown));
        Assert.Equal((MessageKeys.Warning, MessageKeys.UnsavedChangesWarning, MessageKeys.Continue, MessageKeys.lblCancel),
            (warning.Title, warning.Message, warning.Accept, warning.Cancel));

        phone.Answers.Enqueue(true);
        Assert.True(await phone.Navigation.PopAsync());
        Assert.Single(phone.Root.Navigation.NavigationStack);

        phone.Answers.Enqueue("A-12");
        Assert.Equal("A-12", await phone.Navigation.ShowPromptAsync("Code?", "Enter", "OK", "Cancel", "--", 5, Keyboard.Text));
        var prompt = Assert.IsType<PromptArguments>(phone.Shown[^1]);
        Assert.Equal(("Enter", "Code?", 5), (prompt.Title, prompt.Message, prompt.MaxLength));
    }

    [Fact]
    public async Task PopupsReturnTheKeyTheUserChose()
    {
        using var phone = Start();
        phone.Navigation.Register<BaseViewModel, BaseContentPage>();
        await phone.Navigation.ChangeRootAsync<BaseViewModel>();

        var action = phone.Navigation.ShowActionSheetAsync("Options", ["Delete"], "Edit", "Delete");
        Tap(Buttons(PopupExtensions.OpenPopups[^1]).Single(b => b.Text == "Delete"));
        Assert.Equal("Delete", await action);

        var cancelled = phone.Navigation.ShowActionSheetWithTitleAsync("Options", "Choose", "Edit");
        Tap(Buttons(PopupExtensions.OpenPopups[^1]).Single(b => b.Text == MessageKeys.lblCancel));
        Assert.Equal(MessageKeys.lblCancel, await cancelled);

        var theme = phone.Navigation.ShowRadioSelectWithTitleAsync("Theme", null, MessageKeys.ThemeAuto, MessageKeys.ThemeAuto, MessageKeys.ThemeDark);
        var radio = (RadioSelectViewModel)PopupExtensions.OpenPopups[^1].BindingContext;
        Assert.True(radio.Options[0].IsSelected);
        radio.Options[1].IsSelected = true;
        radio.Options[0].IsSelected = false;
        Tap(Buttons(PopupExtensions.OpenPopups[^1]).Single(b => b.Text == "Apply"));
        Assert.Equal(MessageKeys.ThemeDark, await theme);

        phone.Navigation.ShowLoadingIndicator("Loading");
        phone.Navigation.ShowLoadingIndicator("Still loading");
        var indicator = Assert.Single(PopupExtensions.OpenPopups);
        Assert.Equal("Still loading", ((LoadingIndicatorViewModel)indicator.BindingContext).Message);
        phone.Navigation.CloseLoadingIndicator();
        Assert.Empty(PopupExtensions.OpenPopups);
    }

    [Fact]
    public async Task TheBarcodeDialogReturnsOnlyABarcodeThatPassesItsRules()
    {
        using var phone = Start();
        phone.Navigation.Register<BaseViewModel, BaseContentPage>();
        await phone.Navigation.ChangeRootAsync<BaseViewModel>();

        var typed = phone.Navigation.ShowEnterBarcodeDialogAsync();
        var dialog = PopupExtensions.OpenPopups[^1];
        var entry = dialog.GetVisualTreeDescendants().OfType<Entry>().Single();
        var error = dialog.GetVisualTreeDescendants().OfType<Label>().Last();

        entry.Text = "12";
        entry.Text = "12x";
        Assert.Equal("12", entry.Text);
        Tap(Buttons(dialog).Single(b => b.Text == MessageKeys.lblOK));
        Assert.False(typed.IsCompleted);
        Assert.True(error.IsVisible);
        Assert.Equal(MessageKeys.BarcodeLengthMessage, error.Text);

        entry.Text = "123456";
        Assert.False(error.IsVisible);
        Tap(Buttons(dialog).Single(b => b.Text == MessageKeys.lblOK));
        Assert.Equal("123456", await typed);
    }

    sealed class NoFeatures : IFeatureToggleService
    {
        public FeatureToggleRuleSet CurrentRuleSet => default;
        public Task InitializeAsync() => Task.CompletedTask;
        public bool FeatureIsEnabled(string featureId) => false;
    }

    static void Scan(MainActivity activity, string barcode)
    {
        foreach (var character in barcode)
            activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, character));

        activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Enter));
    }

    static IEnumerable<Button> Buttons(Element popup) => popup.GetVisualTreeDescendants().OfType<Button>();

    static void Tap(Button button) => button.SendClicked();
}
