/*
 * Page whose constructor passes the navigation service to its base page.
 */
namespace Retread.Mobile.Views {
    public partial class UpdatePasswordView : BaseContentPage {
        public UpdatePasswordView(Mvvm.Services.INavigationService navigationService)  : base(navigationService){
            // Loads the layout declared in the page's XAML.
            InitializeComponent();
        }
    }
}
