/*
 * One action sheet entry: its message key, localized text and critical flag.
 */
namespace Retread.Mobile.Mvvm.ViewModels.Popups
{
    public class ActionViewModel : BaseListItemViewModel
    {
        public string Text { get; set; }
        public string MessageKey { get; set; }
        public bool IsCritical { get; set; }
    }
}
