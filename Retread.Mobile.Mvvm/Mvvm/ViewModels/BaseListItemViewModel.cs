using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;

namespace Retread.Mobile.Mvvm.ViewModels;

/// <summary>
/// One row of a list. The alternating-colour list sets BackgroundColor by the row's position, and
/// the row templates bind it.
/// </summary>
public partial class BaseListItemViewModel : ObservableObject
{
    [ObservableProperty]
    private Color? _backgroundColor;
}
