/*
 * Builds compiled bindings from a search result row's item view model to its properties, so each
 * row control binds through delegates rather than a property path. Each public factory hands a
 * getter, an optional writer and the property name to Create. Create adds null guards and one
 * change listener, so the binding re-reads its value when the item raises PropertyChanged for that
 * name. Each call returns a new binding instance.
 */
using CommunityToolkit.Maui.Layouts;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Search;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Retread.Mobile.Views.Search;

public partial class AccountSearchView : BaseContentPage
{
    private static class ItemBindings
    {
        /// <summary>
        /// Gives TypedBinding its only change listener: the item itself is the object whose
        /// PropertyChanged is watched, and propertyName is the name that causes a re-read.
        /// </summary>
        private static Tuple<Func<AccountSearchListItemViewModel, object>, string>[] Handlers(string propertyName) =>
            new[] { new Tuple<Func<AccountSearchListItemViewModel, object>, string>(item => item, propertyName) };

        private static TypedBinding<AccountSearchListItemViewModel, T> Create<T>(
            Func<AccountSearchListItemViewModel, T> read,
            Action<AccountSearchListItemViewModel, T>? write,
            string propertyName)
        {
            // When no writer is passed the setter stays null and the binding cannot push values
            // back to the item, as with LocationDisplay below.
            Action<AccountSearchListItemViewModel, T>? setter = null;
            if (write is not null)
            {
                setter = (item, value) =>
                {
                    // A null binding context drops the write instead of calling the writer on
                    // null.
                    if (item is not null)
                        write(item, value);
                };
            }

            // The getter returns (value, true) for a real item; for a null item, default yields
            // (default(T), false), which tells the binding no value could be resolved.
            return new TypedBinding<AccountSearchListItemViewModel, T>(
                item => item is null ? default : (read(item), true),
                setter,
                Handlers(propertyName));
        }

        public static TypedBinding<AccountSearchListItemViewModel, bool> IsFavorite() =>
            Create(item => item.IsFavorite, (item, value) => item.IsFavorite = value, nameof(AccountSearchListItemViewModel.IsFavorite));

        public static TypedBinding<AccountSearchListItemViewModel, bool> IsLocal() =>
            Create(item => item.IsLocal, (item, value) => item.IsLocal = value, nameof(AccountSearchListItemViewModel.IsLocal));

        public static TypedBinding<AccountSearchListItemViewModel, bool> IsCashAccount() =>
            Create(item => item.IsCashAccount, (item, value) => item.IsCashAccount = value, nameof(AccountSearchListItemViewModel.IsCashAccount));

        public static TypedBinding<AccountSearchListItemViewModel, string> AccountTypeLabel() =>
            Create(item => item.AccountTypeLabel, (item, value) => item.AccountTypeLabel = value, nameof(AccountSearchListItemViewModel.AccountTypeLabel));

        public static TypedBinding<AccountSearchListItemViewModel, string> Address() =>
            Create(item => item.Address, (item, value) => item.Address = value, nameof(AccountSearchListItemViewModel.Address));

        public static TypedBinding<AccountSearchListItemViewModel, string> City() =>
            Create(item => item.City, (item, value) => item.City = value, nameof(AccountSearchListItemViewModel.City));

        public static TypedBinding<AccountSearchListItemViewModel, string> PostalCode() =>
            Create(item => item.PostalCode, (item, value) => item.PostalCode = value, nameof(AccountSearchListItemViewModel.PostalCode));

        public static TypedBinding<AccountSearchListItemViewModel, string> Region() =>
            Create(item => item.Region, (item, value) => item.Region = value, nameof(AccountSearchListItemViewModel.Region));

        /// <summary>
        /// No writer is passed, so values only flow from the item to the view.
        /// </summary>
        public static TypedBinding<AccountSearchListItemViewModel, string> LocationDisplay() =>
            Create(item => item.LocationDisplay, null, nameof(AccountSearchListItemViewModel.LocationDisplay));

        public static TypedBinding<AccountSearchListItemViewModel, string> AccountAlias() =>
            Create(item => item.AccountAlias, (item, value) => item.AccountAlias = value, nameof(AccountSearchListItemViewModel.AccountAlias));

        public static TypedBinding<AccountSearchListItemViewModel, string> FleetKey() =>
            Create(item => item.FleetKey, (item, value) => item.FleetKey = value, nameof(AccountSearchListItemViewModel.FleetKey));

        public static TypedBinding<AccountSearchListItemViewModel, bool> IsSelected() =>
            Create(item => item.IsSelected, (item, value) => item.IsSelected = value, nameof(AccountSearchListItemViewModel.IsSelected));

        /// <summary>
        /// Binds to the item itself, with no setter and no change listeners, so it is re-evaluated
        /// only when the binding context changes and never on the item's own PropertyChanged
        /// events.
        /// </summary>
        public static TypedBinding<AccountSearchListItemViewModel, AccountSearchListItemViewModel> Item() =>
            new TypedBinding<AccountSearchListItemViewModel, AccountSearchListItemViewModel>(item => (item, true), null, null);
    }
}
