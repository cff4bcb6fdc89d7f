/*
 * Page code-behind that hands its navigation service to the base page, then builds its XAML
 * layout.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Search
{
    public partial class WorkOrderSearchView : BaseContentPage
    {
        public WorkOrderSearchView(INavigationService navigationService) : base(navigationService)
        {
            // This loads the controls declared in the page's XAML, so they exist before anything
            // uses them.
            InitializeComponent();
        }
    }
}
