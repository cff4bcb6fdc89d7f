/*
 * Builds the receiving summary page and sets a header template for its grouped document list.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Receiving;

public partial class ReceivingSummaryView : BaseContentPage
{
    public ReceivingSummaryView(INavigationService navigationService)
        : base(navigationService)
    {
        InitializeComponent();
        // This must run after InitializeComponent, which creates documentList from the page
        // markup.
        documentList.GroupHeaderTemplate = CreateGroupHeaderTemplate();
    }
}
