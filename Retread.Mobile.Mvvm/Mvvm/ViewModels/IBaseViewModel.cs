/*
 * Contract for view models that raise property change notifications and expose a settable busy
 * flag and a read-only dirty flag. They also take part in navigation through async hooks, two of
 * which return a bool.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace Retread.Mobile.Mvvm.ViewModels;

public interface IBaseViewModel : INotifyPropertyChanged, INotifyPropertyChanging
{
    bool IsBusy { get; set; }
    bool IsDirty { get; }
    Task<bool> OnNavigatingFrom(bool isForwardNavigation);
    Task<bool> OnNavigatingTo(object parameter);
    Task OnNavigatedTo();
}
