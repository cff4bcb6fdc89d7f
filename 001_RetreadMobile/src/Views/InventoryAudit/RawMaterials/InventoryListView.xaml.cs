using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Services;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Internals;
using Retread.Mobile.Controls;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class InventoryListView : BaseContentPage
{
    /// <summary>
    /// The navigation service is passed to the base page, so this view has no separate navigation
    /// reference.
    /// </summary>
    public InventoryListView(INavigationService navigationService)
        : base(navigationService)
    {
        // Builds the page's controls, and must run before any named element is used.
        InitializeComponent();
    }

    private InventoryListView view = null!;

    /// <summary>
    /// Builds a row of the scanned items: a spinner while the count waits to sync, the item and
    /// its scan order, its barcode, the quantity and weight, and the options button, which reaches
    /// the page (root) for its command. The captions come from the page's view model.
    /// </summary>
    private sealed class ScannedItemTemplateLoader
    {
        public NameScope? _scope0, _scope1, _scope2, _scope3, _scope4, _scope5, _scope6, _scope7, _scope8, _scope9, _scope10, _scope11, _scope12, _scope13, _scope14;
        public NameScope? _scope15, _scope16, _scope17, _scope18, _scope19, _scope20, _scope21, _scope22, _scope23, _scope24, _scope25, _scope26, _scope27, _scope28, _scope29;
        public NameScope? _scope30, _scope31, _scope32, _scope33, _scope34, _scope35, _scope36, _scope37, _scope38, _scope39, _scope40, _scope41, _scope42, _scope43, _scope44;
        public NameScope? _scope45, _scope46, _scope47, _scope48, _scope49, _scope50, _scope51, _scope52, _scope53, _scope54, _scope55, _scope56, _scope57, _scope58, _scope59;
        public NameScope? _scope60, _scope61, _scope62, _scope63, _scope64, _scope65, _scope66, _scope67, _scope68, _scope69, _scope70, _scope71, _scope72, _scope73, _scope74;
        public NameScope? _scope75, _scope76, _scope77, _scope78, _scope79, _scope80, _scope81, _scope82, _scope83, _scope84, _scope85, _scope86, _scope87, _scope88, _scope89;
        public NameScope? _scope90, _scope91, _scope92, _scope93, _scope94, _scope95, _scope96, _scope97, _scope98, _scope99, _scope100, _scope101, _scope102, _scope103, _scope104;
        public NameScope? _scope105, _scope106, _scope107, _scope108, _scope109, _scope110, _scope111, _scope112, _scope113, _scope114, _scope115, _scope116, _scope117, _scope118, _scope119;
        public NameScope? _scope120, _scope121, _scope122, _scope123, _scope124, _scope125, _scope126, _scope127, _scope128, _scope129, _scope130, _scope131, _scope132, _scope133, _scope134;
        public NameScope? _scope135, _scope136, _scope137, _scope138, _scope139, _scope140, _scope141, _scope142, _scope143, _scope144, _scope145, _scope146, _scope147, _scope148, _scope149;
        public NameScope? _scope150, _scope151, _scope152, _scope153, _scope154, _scope155, _scope156, _scope157, _scope158, _scope159, _scope160, _scope161, _scope162, _scope163, _scope164;
        public NameScope? _scope165, _scope166, _scope167, _scope168, _scope169, _scope170, _scope171, _scope172, _scope173, _scope174, _scope175, _scope176, _scope177, _scope178, _scope179;
        public NameScope? _scope180, _scope181, _scope182, _scope183, _scope184, _scope185, _scope186, _scope187, _scope188, _scope189, _scope190, _scope191, _scope192, _scope193, _scope194;
        public NameScope? _scope195, _scope196, _scope197, _scope198, _scope199, _scope200, _scope201, _scope202, _scope203, _scope204, _scope205, _scope206, _scope207, _scope208, _scope209;
        public NameScope? _scope210, _scope211, _scope212, _scope213, _scope214, _scope215, _scope216, _scope217, _scope218, _scope219, _scope220, _scope221, _scope222, _scope223, _scope224;
        public NameScope? _scope225, _scope226, _scope227, _scope228, _scope229, _scope230, _scope231, _scope232, _scope233, _scope234, _scope235, _scope236, _scope237, _scope238, _scope239;
        public NameScope? _scope240, _scope241, _scope242, _scope243, _scope244, _scope245, _scope246, _scope247, _scope248, _scope249, _scope250, _scope251, _scope252, _scope253, _scope254;
        public NameScope? _scope255, _scope256, _scope257, _scope258, _scope259, _scope260, _scope261, _scope262, _scope263, _scope264, _scope265, _scope266, _scope267, _scope268, _scope269;
        public NameScope? _scope270, _scope271, _scope272, _scope273, _scope274, _scope275, _scope276, _scope277, _scope278, _scope279, _scope280, _scope281, _scope282, _scope283, _scope284;
        public NameScope? _scope285, _scope286, _scope287, _scope288, _scope289, _scope290, _scope291, _scope292, _scope293, _scope294;
        public object[] parentValues = null!;
        public InventoryListView root = null!;

        public object LoadDataTemplate()
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                Padding = new Thickness(20, 11, 14, 11),
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            };
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

            var waitingSync = new ActivityIndicator { Margin = new Thickness(3, 0), WidthRequest = 16, HeightRequest = 16 };
            waitingSync.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("InventoryDetail.WaitingSync", BindingMode.OneWay));
            waitingSync.SetBinding(VisualElement.IsVisibleProperty, new Binding("InventoryDetail.WaitingSync", BindingMode.OneWay));
            waitingSync.SetAppThemeColor(ActivityIndicator.ColorProperty, FindResource<Color>("Black"), FindResource<Color>("White"));
            grid.Add(waitingSync, 0, 0);

            grid.Add(RowLabel(new Binding("Description"), "ListItemStrongLabelStyle", LineBreakMode.WordWrap), 1, 0);
            var scannedOrder = RowLabel(new Binding("ScannedOrder", stringFormat: "{0:000}"), "ListItemInfoLabelStyle", LineBreakMode.NoWrap);
            scannedOrder.HorizontalOptions = LayoutOptions.End;
            scannedOrder.VerticalOptions = LayoutOptions.Start;
            grid.Add(scannedOrder, 2, 0);
            var barcode = RowLabel(new Binding("Barcode"), "ListItemLabelStyle", LineBreakMode.NoWrap);
            barcode.Margin = new Thickness(0, 6, 0, 8);
            grid.Add(barcode, 1, 1);

            grid.Add(RowLabel(PageBinding("QtyLabel"), "ListItemLabelStyle", LineBreakMode.TailTruncation), 1, 2);
            var quantity = RowLabel(new Binding("Quantity", stringFormat: "{0:#,##0.00}"), "ListItemStrongLabelStyle", LineBreakMode.TailTruncation);
            quantity.HorizontalOptions = LayoutOptions.End;
            grid.Add(quantity, 1, 2);
            var weightCaption = RowLabel(PageBinding("WeightLabel"), "ListItemLabelStyle", LineBreakMode.TailTruncation);
            weightCaption.Margin = new Thickness(20, 0, 0, 0);
            grid.Add(weightCaption, 2, 2);
            var weight = RowLabel(new Binding("Weight", stringFormat: "{0:#,##0.00}"), "ListItemStrongLabelStyle", LineBreakMode.TailTruncation);
            weight.Margin = new Thickness(20, 0, 0, 0);
            weight.HorizontalOptions = LayoutOptions.End;
            grid.Add(weight, 2, 2);

            var options = new EventToCommandBehavior { EventName = "Clicked" };
            options.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowItemOptionsCommand", source: root));
            options.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            var optionsButton = new Button
            {
                Margin = new Thickness(12, 0, 0, 0),
                Padding = new Thickness(3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Style = FindResource<Style>("ListItemEllipsisButtonStyle"),
                Text = "\uF142",
                Behaviors = { options },
            };
            grid.Add(optionsButton, 3, 0);
            Grid.SetRowSpan(optionsButton, 3);

            var separator = new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill };
            separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
            return new AlternatingColorViewCell { View = new VerticalStackLayout { grid, separator } };
        }

        private Label RowLabel(BindingBase text, string style, LineBreakMode lineBreakMode)
        {
            var label = new Label { Style = FindResource<Style>(style), LineBreakMode = lineBreakMode };
            label.SetBinding(Label.TextProperty, text);
            return label;
        }

        private static Binding PageBinding(string path)
            => new(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(InventoryListViewModel)));

        private T FindResource<T>(string key) => root.FindResource<T>(key);
    }
}
