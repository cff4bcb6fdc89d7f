/*
 * Terms page that passes its injected navigation service to its base page class.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views
{
  public partial class TermsAndConditionsPage : BaseContentPage
  {
    public TermsAndConditionsPage(INavigationService navigationService) : base(navigationService)
    {
      InitializeComponent();
    }
  }
}
