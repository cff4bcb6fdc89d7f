/*
 * A page that passes its navigation service to the base page, then builds its layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class CopyCasingOptionsView : BaseContentPage
{
    public CopyCasingOptionsView(INavigationService navigationService) : base(navigationService) => InitializeComponent();
}
