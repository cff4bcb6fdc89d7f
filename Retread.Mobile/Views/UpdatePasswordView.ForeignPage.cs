/*
 * Password-update page that passes its view model and services to BaseContentPage, builds its
 * markup layout, and routes its OnError event to App.OnErrorDefault.
 */
using Microsoft.Extensions.Logging;
using Plugin.Maui.KeyListener;
using Retread.Mobile.Common.Mvvm;
using Retread.Mobile.Common.Services;
using Retread.Mobile.Interfaces;
using Retread.Mobile.Mvvm.Events;
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Views;

public partial class UpdatePasswordView : BaseContentPage
{
    public UpdatePasswordView(
        UpdatePasswordViewModel viewModel, 
        ILogger<UpdatePasswordView> logger, 
        IWeakReferenceMessengerService messenger, 
        IAppSettings appSettings, 
        IKioskModeManager kioskModeManager) : 
        base(viewModel, logger, messenger, appSettings, kioskModeManager)
    {
        InitializeComponent();

        // Attached once per page instance and never detached in this class.
        this.OnError += App.OnErrorDefault;
    }

    protected override async Task OnViewModelError(object? sender, ViewModelErrorEvent? e)
    {
        // No extra handling here, so view-model errors behave exactly as in the base page.
        await base.OnViewModelError(sender, e);
    }
}
