/*
 * Builds a reusable account card in which each bindable property pushes its value onto child
 * labels and spans declared in the paired XAML. Every property-changed callback casts the bindable
 * to the view, and does nothing if the cast fails. Name and address labels hide themselves when
 * their text is null or empty. Flags that share a label combine the incoming value with the view's
 * other current property to set visibility. City, region and postal code feed one helper that
 * rebuilds the whole location line.
 */
using Retread.Mobile.Resources.Fonts;
namespace Retread.Mobile.Controls
{
	public partial class AccountView
    {
        /// <summary>
        /// All the bindable properties here default to two-way binding, so a bound source can
        /// receive values written to the view.
        /// </summary>
        public static readonly BindableProperty SecondaryNameProperty =
            BindableProperty.Create(nameof(SecondaryName), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnSecondaryNamePropertyChanged);

        public static readonly BindableProperty FleetKeyProperty =
            BindableProperty.Create(nameof(FleetKey), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnFleetKeyPropertyChanged);

        public static readonly BindableProperty PrimaryNameProperty =
            BindableProperty.Create(nameof(PrimaryName), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnPrimaryNamePropertyChanged);

        /// <summary>
        /// The favorite flag shares its change handler with ShowFavoriteIcon, because the star
        /// depends on both values.
        /// </summary>
        public static readonly BindableProperty IsFavoriteProperty =
            BindableProperty.Create(nameof(IsFavorite), typeof(bool), typeof(AccountView), default(bool), BindingMode.TwoWay, propertyChanged: OnFavoritePropertyChanged);

        /// <summary>
        /// No default value is given, so this starts as false, and the star stays hidden until it
        /// is set to true.
        /// </summary>
        public static readonly BindableProperty ShowFavoriteIconProperty =
            BindableProperty.Create(nameof(ShowFavoriteIcon), typeof(bool), typeof(AccountView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnFavoritePropertyChanged);

        public static readonly BindableProperty LocationAddressProperty =
            BindableProperty.Create(nameof(LocationAddress), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnLocationAddressPropertyChanged);

        public static readonly BindableProperty IsLocalProperty =
            BindableProperty.Create(nameof(IsLocal), typeof(bool), typeof(AccountView), default(bool), BindingMode.TwoWay, propertyChanged: OnIsLocalPropertyChanged);

        public static readonly BindableProperty IsCashAccountProperty =
            BindableProperty.Create(nameof(IsCashAccount), typeof(bool), typeof(AccountView), default(bool), BindingMode.TwoWay, propertyChanged: OnIsCashAccountPropertyChanged);

        public static readonly BindableProperty AccountTypeLabelProperty =
            BindableProperty.Create(nameof(AccountTypeLabel), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnAccountTypeLabelPropertyChanged);

        public static readonly BindableProperty LocationCityProperty =
            BindableProperty.Create(nameof(LocationCity), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnLocationCityPropertyChanged);

        public static readonly BindableProperty LocationRegionProperty =
            BindableProperty.Create(nameof(LocationRegion), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnLocationRegionPropertyChanged);

        public static readonly BindableProperty LocationPostalCodeProperty =
            BindableProperty.Create(nameof(LocationPostalCode), typeof(string), typeof(AccountView), default(string), BindingMode.TwoWay, propertyChanged: OnLocationPostalCodePropertyChanged);

        /// <summary>
        /// No change handler is registered, so setting this runs no code in this file.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AccountView), defaultBindingMode: BindingMode.TwoWay);

        public AccountView()
		{
			// The named labels and spans exist only after this call, and every change handler
			// below dereferences them.
			InitializeComponent();
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string SecondaryName
        {
            get => (string)GetValue(SecondaryNameProperty);
            set => SetValue(SecondaryNameProperty, value);
        }

        public string FleetKey
        {
            get => (string)GetValue(FleetKeyProperty);
            set => SetValue(FleetKeyProperty, value);
        }

        public string PrimaryName
        {
            get => (string)GetValue(PrimaryNameProperty);
            set => SetValue(PrimaryNameProperty, value);
        }

        public bool IsFavorite
        {
            get => (bool)GetValue(IsFavoriteProperty);
            set => SetValue(IsFavoriteProperty, value);
        }

        public bool ShowFavoriteIcon
        {
            get => (bool)GetValue(ShowFavoriteIconProperty);
            set => SetValue(ShowFavoriteIconProperty, value);
        }

        public string LocationAddress
        {
            get => (string)GetValue(LocationAddressProperty);
            set => SetValue(LocationAddressProperty, value);
        }

        public bool IsLocal
        {
            get => (bool)GetValue(IsLocalProperty);
            set => SetValue(IsLocalProperty, value);
        }

        public bool IsCashAccount
        {
            get => (bool)GetValue(IsCashAccountProperty);
            set => SetValue(IsCashAccountProperty, value);
        }

        public string AccountTypeLabel
        {
            get => (string)GetValue(AccountTypeLabelProperty);
            set => SetValue(AccountTypeLabelProperty, value);
        }

        public string LocationCity
        {
            get => (string)GetValue(LocationCityProperty);
            set => SetValue(LocationCityProperty, value);
        }

        public string LocationRegion
        {
            get => (string)GetValue(LocationRegionProperty);
            set => SetValue(LocationRegionProperty, value);
        }

        public string LocationPostalCode
        {
            get => (string)GetValue(LocationPostalCodeProperty);
            set => SetValue(LocationPostalCodeProperty, value);
        }

        /// <summary>
        /// Bindable properties invoke their changed callback only when the value really changes. A
        /// view left at its defaults never runs these handlers, so the labels keep whatever state
        /// the XAML gives them.
        /// </summary>
        private static void OnSecondaryNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                var secondaryName = (string)newValue;

                view.secondaryNameLabel.Text = secondaryName;
                // A null and an empty string both hide the label, so clearing the property also
                // collapses its space.
                view.secondaryNameLabel.IsVisible = !string.IsNullOrEmpty(secondaryName);

                // This is called after both the secondary name and the fleet key change, but not
                // after the primary name changes.
                view.UpdateAccountNameColor();
            }
        }

        private static void OnFleetKeyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                var fleetKey = (string)newValue;

                view.fleetKeyLabel.Text = fleetKey;
                view.fleetKeyLabel.IsVisible = !string.IsNullOrEmpty(fleetKey);

                view.UpdateAccountNameColor();
            }
        }

        private static void OnPrimaryNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                var primaryName = (string)newValue;

                view.primaryNameLabel.Text = primaryName;
                view.primaryNameLabel.IsVisible = !string.IsNullOrEmpty(primaryName);
            }
        }

        /// <summary>
        /// This handler ignores newValue and reads both properties from the view, since the change
        /// may come from either one. By the time it runs, the changed property already holds its
        /// new value.
        /// </summary>
        private static void OnFavoritePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                // For example, IsFavorite true with ShowFavoriteIcon false keeps the star hidden.
                view.starLabel.IsVisible = view.IsFavorite && view.ShowFavoriteIcon;
            }
        }

        private static void OnLocationAddressPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                var locationAddress = (string)newValue;

                view.locationAddressLabel.Text = locationAddress;
                view.locationAddressLabel.IsVisible = !string.IsNullOrEmpty(locationAddress);
            }
        }

        /// <summary>
        /// The account type label is shown if either IsLocal or IsCashAccount is true. Each handler
        /// combines its own new value with the other property's current value.
        /// </summary>
        private static void OnIsLocalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                var isLocal = (bool)newValue;

                // Visibility does not depend on AccountTypeLabel, so a true flag shows the label
                // even when its text is empty.
                view.accountTypeLabel.IsVisible = isLocal || view.IsCashAccount;
            }
        }

        private static void OnIsCashAccountPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                var isCash = (bool)newValue;

                view.accountTypeLabel.IsVisible = isCash || view.IsLocal;
            }
        }

        /// <summary>
        /// This only sets the text, and the two flag handlers above decide whether it is shown.
        /// </summary>
        private static void OnAccountTypeLabelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                view.accountTypeLabel.Text = (string)newValue;
            }
        }

        /// <summary>
        /// The city, region and postal code handlers all delegate to the same helper, which reads
        /// all three current values. A change to any one of them therefore refreshes the whole line
        /// consistently.
        /// </summary>
        private static void OnLocationCityPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                view.UpdateCityRegionPostalCode();
            }
        }

        private static void OnLocationRegionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                view.UpdateCityRegionPostalCode();
            }
        }

        private static void OnLocationPostalCodePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AccountView;
            if (view is not null)
            {
                view.UpdateCityRegionPostalCode();
            }
        }

        /// <summary>
        /// Rebuilds the combined location label from its three spans and the two separator spans.
        /// It is safe to call for any mix of empty and filled parts.
        /// </summary>
        private void UpdateCityRegionPostalCode()
        {
            // The spans take the raw values even when they are null or empty, so the separators
            // are what keep stray punctuation out.
            this.locationCitySpan.Text = this.LocationCity;
            this.locationRegionSpan.Text = this.LocationRegion;
            this.locationPostalCodeSpan.Text = this.LocationPostalCode;

            var hasCity = !string.IsNullOrEmpty(this.LocationCity);
            var hasRegion = !string.IsNullOrEmpty(this.LocationRegion);
            var hasPostalCode = !string.IsNullOrEmpty(this.LocationPostalCode);

            // The whole combined label is hidden only when all three parts are null or empty.
            this.locationCityRegionPostalCodeLabel.IsVisible = hasCity || hasRegion || hasPostalCode;

            // The comma is used only when both the city and the region are present. For example,
            // city "A" with an empty region gives an empty city/region separator.
            this.cityRegionSeparator.Text = hasCity && hasRegion ? ", " : string.Empty;
            // The space is set whenever the city or the region is present, even if the postal code
            // is empty. With only a postal code, both separators are empty. With city "A", an
            // empty region and code "123", the city/region separator is empty and this one is " ".
            this.postalCodeSeparator.Text = hasCity || hasRegion ? " " : string.Empty;
        }

        private void UpdateAccountNameColor()
        {
        }
    }
}
