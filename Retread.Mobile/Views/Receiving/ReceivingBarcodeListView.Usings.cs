using CommunityToolkit.Mvvm.Messaging;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Receiving;

namespace Retread.Mobile.Views.Receiving;
public partial class ReceivingBarcodeListView : BaseContentPage
{
}
