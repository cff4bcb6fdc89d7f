using CommunityToolkit.Maui.Markup;
using Plugin.Maui.Audio;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;
using Microsoft.Maui.Controls.Shapes;

namespace Retread.Mobile.Views.TireInquiry;

public partial class ScannedBarcodeListView : BaseContentPage
{
}
