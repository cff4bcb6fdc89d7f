/*
 * Builds the delivery summary page in code: a header of bound delivery details and casing counts,
 * two sign-off buttons that switch to a check glyph once signed, a delivery-by-tap banner driven
 * by IsDeliveryByTapEnabled, and a casing list whose taps run MarkCasingAsDeliveredCommand.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Delivery {
    public partial class DeliveryDocumentSummaryView : BaseContentPage {
        /// <summary>
        /// Builds the page in code; registers names in the page's NameScope so both fields are set
        /// before returning, as MemberNotNull promises.
        /// </summary>
        [MemberNotNull("view")]
        [MemberNotNull("deliveryByClickLabel")]
        private void InitializeComponent() {
            var nameScope = NameScope.GetNameScope(this) as NameScope ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName("view", this);
            if (this.StyleId == null) {
                this.StyleId = "view";
            }

            var deliveryByClickLabel = new Label();
            ((INameScope)nameScope).RegisterName("deliveryByClickLabel", deliveryByClickLabel);
            if (deliveryByClickLabel.StyleId == null) {
                deliveryByClickLabel.StyleId = "deliveryByClickLabel";
            }
            this.view = this;
            this.deliveryByClickLabel = deliveryByClickLabel;

            this.SetValue(Page.TitleProperty, "");
            this.SetValue(BaseContentPage.ShowActionButtonProperty, true);
            this.SetValue(BaseContentPage.ActionButtonGlyphProperty, FontAwesomeIcons.HORIZONTAL_ELLIPSIS);
            this.SetBinding(BaseContentPage.ActionButtonCommandProperty, new Binding("ShowOptionsCommand"));

            this.Resources.Add("CasingListItem", CreateCasingItemTemplate());

            var contentGrid = new Grid();
            contentGrid.HorizontalOptions = LayoutOptions.Fill;
            contentGrid.VerticalOptions = LayoutOptions.Fill;
            contentGrid.RowDefinitions = new RowDefinitionCollection {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
            };
            contentGrid.Style = (Style)GetStaticResource("ContentStyle");

            var headerGrid = new Grid();
            headerGrid.HorizontalOptions = LayoutOptions.Fill;
            headerGrid.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(headerGrid, 0);
            headerGrid.RowDefinitions = new RowDefinitionCollection {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            };
            headerGrid.ColumnDefinitions = new ColumnDefinitionCollection {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
            };
            headerGrid.Padding = new Thickness(20, 12);
            headerGrid.Style = (Style)GetStaticResource("HeaderGridStyle");

            var textLabel = new Label();
            textLabel.SetBinding(Label.TextProperty, new Binding("DeliveryLabel"));
            Grid.SetColumn(textLabel, 0);
            Grid.SetRow(textLabel, 0);
            textLabel.HorizontalOptions = LayoutOptions.Start;
            textLabel.Style = (Style)GetStaticResource("ListItemInfoLabelStyle");
            headerGrid.Children.Add(textLabel);

            var deliveryNoteLabel = new Label();
            deliveryNoteLabel.SetBinding(Label.TextProperty, new Binding("DeliveryNoteNumber"));
            Grid.SetColumn(deliveryNoteLabel, 0);
            Grid.SetRow(deliveryNoteLabel, 1);
            deliveryNoteLabel.HorizontalOptions = LayoutOptions.Start;
            deliveryNoteLabel.Style = (Style)GetStaticResource("ListItemTitleLabelStyle");
            deliveryNoteLabel.LineBreakMode = LineBreakMode.TailTruncation;
            headerGrid.Children.Add(deliveryNoteLabel);

            var accountNameLabel = new Label();
            accountNameLabel.SetBinding(Label.TextProperty, new Binding("AccountName"));
            Grid.SetColumn(accountNameLabel, 0);
            Grid.SetRow(accountNameLabel, 2);
            accountNameLabel.Margin = new Thickness(0, 0, 0, 3);
            accountNameLabel.HorizontalOptions = LayoutOptions.Start;
            accountNameLabel.Style = (Style)GetStaticResource("ListItemInfoLabelStyle");
            accountNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
            headerGrid.Children.Add(accountNameLabel);

            var accountLocationNameLabel = new Label();
            accountLocationNameLabel.SetBinding(Label.TextProperty, new Binding("AccountLocationName"));
            Grid.SetColumn(accountLocationNameLabel, 0);
            Grid.SetRow(accountLocationNameLabel, 3);
            Grid.SetColumnSpan(accountLocationNameLabel, 2);
            accountLocationNameLabel.Margin = new Thickness(0, 0, 0, 8);
            accountLocationNameLabel.Style = (Style)GetStaticResource("ListItemStrongLabelStyle");
            accountLocationNameLabel.LineBreakMode = LineBreakMode.WordWrap;
            headerGrid.Children.Add(accountLocationNameLabel);

            var deliveryDateLabel = new Label();
            deliveryDateLabel.SetBinding(Label.TextProperty, new Binding("DeliveryDateDisplay", stringFormat: "{0:d}"));
            Grid.SetColumn(deliveryDateLabel, 0);
            Grid.SetRow(deliveryDateLabel, 4);
            deliveryDateLabel.HorizontalOptions = LayoutOptions.Start;
            deliveryDateLabel.Style = (Style)GetStaticResource("ListItemInfoLabelStyle");
            headerGrid.Children.Add(deliveryDateLabel);

            var casingCountLabel = new CasingCountLabel();
            Grid.SetColumn(casingCountLabel, 1);
            Grid.SetRow(casingCountLabel, 0);
            Grid.SetRowSpan(casingCountLabel, 2);
            casingCountLabel.Margin = new Thickness(0);
            casingCountLabel.HorizontalOptions = LayoutOptions.End;
            casingCountLabel.VerticalOptions = LayoutOptions.Start;
            casingCountLabel.SetBinding(CasingCountLabel.CountProperty, new Binding("ScannedCasingCount", BindingMode.OneWay));
            casingCountLabel.SetBinding(CasingCountLabel.TotalCountProperty, new Binding("CasingCount", BindingMode.OneWay));
            headerGrid.Children.Add(casingCountLabel);
            contentGrid.Children.Add(headerGrid);

            var signOffGrid = new Grid();
            signOffGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            Grid.SetRow(signOffGrid, 1);
            signOffGrid.ColumnDefinitions = new ColumnDefinitionCollection {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
            };
            signOffGrid.SetAppTheme(VisualElement.BackgroundColorProperty, GetStaticResource("Gray3"), GetStaticResource("BlueGray"));

            var lineSeparator = new BoxView();
            Grid.SetColumnSpan(lineSeparator, 2);
            lineSeparator.SetAppTheme(VisualElement.BackgroundColorProperty, GetStaticResource("Gray1"), GetStaticResource("LightBlue"));
            lineSeparator.HeightRequest = 3d;
            lineSeparator.HorizontalOptions = LayoutOptions.Fill;
            lineSeparator.VerticalOptions = LayoutOptions.Start;
            signOffGrid.Children.Add(lineSeparator);

            var driverSignOffButton = new GlyphButton();
            driverSignOffButton.Margin = new Thickness(20, 10, 10, 10);
            driverSignOffButton.SetBinding(GlyphButton.TextProperty, new Binding("DriverSignOffLabel"));
            driverSignOffButton.SetBinding(GlyphButton.CommandProperty, new Binding("ShowDriverSignoffCommand"));
            driverSignOffButton.SetValue(GlyphButton.GlyphProperty, FontAwesomeIcons.SIGNATURE);
            driverSignOffButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Neutral);
            driverSignOffButton.HorizontalOptions = LayoutOptions.Fill;
            var driverSignedOffTrigger = new DataTrigger(typeof(GlyphButton)) {
                Binding = new Binding("DidDriverSignOff"),
                Value = "True",
            };
            driverSignedOffTrigger.Setters.Add(new Setter { Property = GlyphButton.GlyphProperty, Value = FontAwesomeIcons.CHECK });
            driverSignedOffTrigger.Setters.Add(new Setter { Property = GlyphButton.ButtonTypeProperty, Value = GlyphButtonType.Active });
            var driverSignOffGlyphButtonStyle = new Style(typeof(GlyphButton));
            driverSignOffGlyphButtonStyle.Triggers.Add(driverSignedOffTrigger);
            driverSignOffGlyphButtonStyle.Setters.Add(new Setter { Property = GlyphButton.GlyphProperty, Value = FontAwesomeIcons.SIGNATURE });
            driverSignOffGlyphButtonStyle.Setters.Add(new Setter { Property = GlyphButton.ButtonTypeProperty, Value = GlyphButtonType.Neutral });
            driverSignOffButton.SetValue(VisualElement.StyleProperty, driverSignOffGlyphButtonStyle);
            signOffGrid.Children.Add(driverSignOffButton);

            var customerSignOffButton = new GlyphButton();
            customerSignOffButton.Margin = new Thickness(10, 10, 20, 10);
            Grid.SetColumn(customerSignOffButton, 1);
            customerSignOffButton.SetBinding(GlyphButton.TextProperty, new Binding("CustomerSignOffLabel"));
            customerSignOffButton.SetBinding(GlyphButton.CommandProperty, new Binding("ShowCustomerSignoffCommand"));
            customerSignOffButton.SetValue(GlyphButton.GlyphProperty, FontAwesomeIcons.SIGNATURE);
            customerSignOffButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Neutral);
            customerSignOffButton.HorizontalOptions = LayoutOptions.Fill;
            var customerSignedOffTrigger = new DataTrigger(typeof(GlyphButton)) {
                Binding = new Binding("DidCustomerSignOff"),
                Value = "True",
            };
            customerSignedOffTrigger.Setters.Add(new Setter { Property = GlyphButton.GlyphProperty, Value = FontAwesomeIcons.CHECK });
            customerSignedOffTrigger.Setters.Add(new Setter { Property = GlyphButton.ButtonTypeProperty, Value = GlyphButtonType.Active });
            var customerSignOffGlyphButtonStyle = new Style(typeof(GlyphButton));
            customerSignOffGlyphButtonStyle.Triggers.Add(customerSignedOffTrigger);
            customerSignOffGlyphButtonStyle.Setters.Add(new Setter { Property = GlyphButton.GlyphProperty, Value = FontAwesomeIcons.SIGNATURE });
            customerSignOffGlyphButtonStyle.Setters.Add(new Setter { Property = GlyphButton.ButtonTypeProperty, Value = GlyphButtonType.Neutral });
            customerSignOffButton.SetValue(VisualElement.StyleProperty, customerSignOffGlyphButtonStyle);
            signOffGrid.Children.Add(customerSignOffButton);
            contentGrid.Children.Add(signOffGrid);

            var deliveryByTapLayout = new StackLayout();
            deliveryByTapLayout.Orientation = StackOrientation.Horizontal;
            Grid.SetRow(deliveryByTapLayout, 2);
            deliveryByTapLayout.Padding = new Thickness(20, 20);
            deliveryByTapLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDeliveryByTapSettingEnabled"));
            var deliveryByTapDisabledTrigger = new DataTrigger(typeof(StackLayout)) {
                Binding = new Binding("IsDeliveryByTapEnabled"),
                Value = "False",
            };
            deliveryByTapDisabledTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("VividYellow") });
            var deliveryByTapBackgroundColorStyle = new Style(typeof(StackLayout));
            deliveryByTapBackgroundColorStyle.Triggers.Add(deliveryByTapDisabledTrigger);
            deliveryByTapBackgroundColorStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("Blue") });
            deliveryByTapLayout.SetValue(VisualElement.StyleProperty, deliveryByTapBackgroundColorStyle);

            deliveryByClickLabel.Style = (Style)GetStaticResource("DeliveryByTapLabelStyle");
            deliveryByClickLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            var deliveryByClickDisabledTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("IsDeliveryByTapEnabled"),
                Value = "False",
            };
            deliveryByClickDisabledTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("DeliveryByTapDisabledText") });
            deliveryByClickDisabledTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("Black") });
            deliveryByClickLabel.Triggers.Add(deliveryByClickDisabledTrigger);
            var deliveryByClickEnabledTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("IsDeliveryByTapEnabled"),
                Value = "True",
            };
            deliveryByClickEnabledTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("DeliveryByTapEnabledText") });
            deliveryByClickLabel.Triggers.Add(deliveryByClickEnabledTrigger);
            deliveryByTapLayout.Children.Add(deliveryByClickLabel);

            var deliveryByTapToggleLabel = new Label();
            deliveryByTapToggleLabel.Style = (Style)GetStaticResource("DeliveryByTapDisableLabelStyle");
            deliveryByTapToggleLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            var toggleDisabledTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("IsDeliveryByTapEnabled"),
                Value = "False",
            };
            toggleDisabledTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("EnableText") });
            toggleDisabledTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("Black") });
            deliveryByTapToggleLabel.Triggers.Add(toggleDisabledTrigger);
            var toggleEnabledTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("IsDeliveryByTapEnabled"),
                Value = "True",
            };
            toggleEnabledTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = new Binding("DisableText") });
            deliveryByTapToggleLabel.Triggers.Add(toggleEnabledTrigger);
            var toggleTapGesture = new TapGestureRecognizer();
            toggleTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DisableDeliveryByTapTappedCommand"));
            toggleTapGesture.NumberOfTapsRequired = 1;
            deliveryByTapToggleLabel.GestureRecognizers.Add(toggleTapGesture);
            deliveryByTapLayout.Children.Add(deliveryByTapToggleLabel);
            contentGrid.Children.Add(deliveryByTapLayout);

            var casingListView = new AlternatingColorListView();
            Grid.SetRow(casingListView, 3);
            casingListView.HorizontalOptions = LayoutOptions.Fill;
            casingListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("CasingList"));
            casingListView.ItemTemplate = (DataTemplate)GetStaticResource("CasingListItem");
            casingListView.IsVisible = true;
            var eventToCommandBehavior = new EventToCommandBehavior();
            eventToCommandBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
            eventToCommandBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("MarkCasingAsDeliveredCommand"));
            eventToCommandBehavior.EventArgsConverter = (IValueConverter)GetStaticResource("ItemTappedEventArgsConverter");
            casingListView.Behaviors.Add(eventToCommandBehavior);
            contentGrid.Children.Add(casingListView);

            this.SetValue(ContentPage.ContentProperty, contentGrid);
        }

        /// <summary>
        /// Page resources win over application resources; a key missing from both throws.
        /// </summary>
        private object GetStaticResource(string key) {
            // The CasingListItem template resolves here only because InitializeComponent adds it
            // to page Resources before the list view looks it up.
            if (this.Resources.TryGetValue(key, out var value)) {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
