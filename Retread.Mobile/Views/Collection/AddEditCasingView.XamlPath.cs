namespace Retread.Mobile.Views.Collection;

using System.Collections.ObjectModel;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Media;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Constants;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources;

[XamlFilePath("Views/Collection/AddEditCasingView.xaml")]
public partial class AddEditCasingView : BaseContentPage
{
}
