/*
 * Code-behind page that passes its navigation service to the base page and builds its controls
 * from XAML.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.TireInquiry;

public partial class TireInquiryEmailView : BaseContentPage
{
    public TireInquiryEmailView( INavigationService navigationService ) : base( navigationService )
	{
		InitializeComponent();
    }
}
