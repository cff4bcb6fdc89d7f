/*
 * Page that hands its navigation service to the base page, then builds its XAML-defined controls.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingDocumentView : BaseContentPage
{
    public ReceivingDocumentView(INavigationService navigationService)
        : base(navigationService) 
    {
        InitializeComponent();
    }
}
