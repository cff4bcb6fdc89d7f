using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class WorkOrderListView : BaseContentPage
{	
	/// <summary>
	/// Takes the navigation service so the app's navigation can build this page and hand it to
	/// BaseContentPage.
	/// </summary>
	public WorkOrderListView(INavigationService navigationService) : base(navigationService)
	{
		// Loads the XAML layout; it must run before any named element of the page is touched.
		InitializeComponent();
	}

	/// <summary>One row of the lists: the row loader's cell.</summary>
	private object CreateWorkOrderListItem() => new WorkOrderListItemLoader(this).LoadDataTemplate();

	/// <summary>One group header of the grouped list.</summary>
	private object CreateGroupHeader() => CreateGroupHeaderTemplate().CreateContent();

	/// <summary>The row loader finds resources on the page before the application, and "view" in the page's name scope.</summary>
	private sealed partial class WorkOrderListItemLoader(WorkOrderListView page)
	{
		private readonly object[] parentValues = [page];
		private readonly object _pageNameScope = NameScope.GetNameScope(page);
		private readonly object _rowNameScope = null;
	}
}
