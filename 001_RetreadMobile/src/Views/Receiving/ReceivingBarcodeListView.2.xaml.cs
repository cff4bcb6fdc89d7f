using CommunityToolkit.Mvvm.Messaging;
using Retread.Mobile.Api.Models.Builders.Requests;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Receiving;
using Retread.Mobile.Views.Modals;
using Retread.Mobile.Views.Scanning;

namespace Retread.Mobile.Views.Receiving;
public partial class ReceivingBarcodeListView : BaseContentPage
{
}
