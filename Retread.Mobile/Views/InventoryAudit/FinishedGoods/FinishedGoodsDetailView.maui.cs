/*
 * Sets up the finished-goods detail page by passing the navigation service to the base page, then
 * building the page's components before an optional hook runs.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Views.InventoryAudit.FinishedGoods;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

[SuppressMessage("Performance", "CA1822", Justification = "Markup code is auto-generated.")]
public partial class FinishedGoodsDetailView : BaseContentPage
{
    public FinishedGoodsDetailView(Mvvm.Services.INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
        // Runs after InitializeComponent so that an implementation sees the built controls; if no
        // implementing part exists, the compiler removes the call.
        OnBuilt();
    }

    partial void OnBuilt();
}
