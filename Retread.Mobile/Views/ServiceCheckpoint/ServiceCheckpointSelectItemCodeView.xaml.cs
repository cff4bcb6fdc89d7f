/*
 * Code-behind for one page, which receives its navigation service as a constructor parameter.
 */
using System.Diagnostics.CodeAnalysis;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointSelectItemCodeView : BaseContentPage
{
    /// <summary>
    /// The base constructor receives the service before InitializeComponent builds the layout from
    /// the XAML.
    /// </summary>
    public ServiceCheckpointSelectItemCodeView(INavigationService navigationService) : base(navigationService) =>
        InitializeComponent();
}
