/*
 * One radio choice: message key, localized text and whether it is selected.
 */
namespace Retread.Mobile.Mvvm.ViewModels.Popups
{
    public class RadioOptionViewModel : BaseListItemViewModel
    {
        public string Text { get; set; }
        public string MessageKey { get; set; }
        public bool IsSelected { get; set; }
    }
}
