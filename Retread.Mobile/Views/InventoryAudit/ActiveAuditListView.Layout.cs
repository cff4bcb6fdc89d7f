/*
 * Builds the active audit list page in code and refreshes it through GetAuditListCommand, both
 * from the action button and whenever a view model is assigned. The item template is stored in
 * page resources, and the empty message shows only while Audits.Count equals 0.
 */
#pragma warning disable CS0105
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit;
#pragma warning restore CS0105
using System;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit;

public partial class ActiveAuditListView : BaseContentPage
{
  private ActiveAuditListView view;

  /// <summary>
  /// Loads the audit list each time a view model is assigned.
  /// </summary>
  private void OnBindingContextChanged(object? sender, EventArgs e)
  {
    // A null binding context or any other type does nothing.
    if (BindingContext is ActiveAuditListViewModel viewModel)
    {
      viewModel.GetAuditListCommand.Execute(null);
    }
  }

  /// <summary>
  /// Registers the page in its name scope before building the layout.
  /// </summary>
  [MemberNotNull("view")]
  private void InitializeComponent()
  {
    var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
    NameScope.SetNameScope(this, nameScope);
    nameScope.RegisterName("view", this);
    StyleId ??= "view";
    view = this;

    var resources = new ResourceDictionary();
    Resources = resources;

    var auditListItemTemplate = new DataTemplate();
    var itemTemplateLoader = new AuditListItemTemplateLoader
    {
      root = this,
      parentValues = new object[] { auditListItemTemplate, resources, this },
    };
    auditListItemTemplate.LoadTemplate = itemTemplateLoader.LoadDataTemplate;
    resources.Add("AuditListItemTemplate", auditListItemTemplate);

    SetBinding(TitleProperty, new Binding("PageTitle"));
    SetValue(ShowActionButtonProperty, true);
    SetValue(ActionButtonGlyphProperty, FontAwesomeIcons.SYNC_ALT);
    SetBinding(ActionButtonCommandProperty, new Binding("GetAuditListCommand"));
    SetValue(ShowBottomBorderProperty, false);

    var grid = new Grid
    {
      Style = GetStaticResource<Style>("ContentStyle"),
      HorizontalOptions = LayoutOptions.Fill,
      VerticalOptions = LayoutOptions.Fill,
      RowDefinitions = new RowDefinitionCollection(
        new RowDefinition(GridLength.Auto),
        new RowDefinition(GridLength.Auto),
        new RowDefinition(GridLength.Star),
        new RowDefinition(GridLength.Auto),
        new RowDefinition(GridLength.Auto)),
    };

    var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
    siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: GetStaticResource<IValueConverter>("RetreadShopToIconConverter")));
    var siteNameSpan = new Span();
    siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));

    var siteLabel = new Label
    {
      Style = GetStaticResource<Style>("NavigationBarSubtitleStyle"),
      HorizontalOptions = LayoutOptions.FillAndExpand,
      HorizontalTextAlignment = TextAlignment.Center,
      FormattedText = new FormattedString
      {
        Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan },
      },
    };
    Grid.SetRow(siteLabel, 0);
    grid.Children.Add(siteLabel);

    var headerSeparator = new BoxView
    {
      HeightRequest = 3d,
      HorizontalOptions = LayoutOptions.Fill,
      BackgroundColor = GetStaticResource<Color>("Yellow"),
      Margin = new Thickness(0d),
    };
    Grid.SetRow(headerSeparator, 1);
    grid.Children.Add(headerSeparator);

    var auditList = new AlternatingColorListView
    {
      ItemTemplate = auditListItemTemplate,
    };
    Grid.SetRow(auditList, 2);
    auditList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("Audits"));
    var itemTappedBehavior = new EventToCommandBehavior
    {
      EventName = "ItemTapped",
      EventArgsConverter = GetStaticResource<IValueConverter>("ItemTappedEventArgsConverter"),
    };
    itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("GoToAuditCommand"));
    auditList.Behaviors.Add(itemTappedBehavior);
    grid.Children.Add(auditList);

    var noAuditsLabel = new Label
    {
      HorizontalOptions = LayoutOptions.Center,
      VerticalOptions = LayoutOptions.Center,
      Style = GetStaticResource<Style>("ListItemLargeLabelStyle"),
    };
    Grid.SetRow(noAuditsLabel, 2);
    noAuditsLabel.SetBinding(Label.TextProperty, new Binding("NoAuditsAvailableLabel"));
    noAuditsLabel.SetBinding(IsVisibleProperty, new Binding("Audits.Count", converter: GetStaticResource<IValueConverter>("IsEqualConverter"), converterParameter: 0));
    grid.Children.Add(noAuditsLabel);

    var footerSeparator = new BoxView
    {
      HeightRequest = 3d,
      HorizontalOptions = LayoutOptions.Fill,
    };
    Grid.SetRow(footerSeparator, 3);
    footerSeparator.SetAppThemeColor(BackgroundColorProperty, GetStaticResource<Color>("Gray2"), GetStaticResource<Color>("LightBlue"));
    grid.Children.Add(footerSeparator);

    var footerBackground = new BoxView
    {
      VerticalOptions = LayoutOptions.Fill,
      HorizontalOptions = LayoutOptions.Fill,
    };
    Grid.SetRow(footerBackground, 4);
    footerBackground.SetAppThemeColor(BackgroundColorProperty, GetStaticResource<Color>("Gray3"), GetStaticResource<Color>("BlueGray"));
    grid.Children.Add(footerBackground);

    var addNewButton = new GlyphButton
    {
      Margin = new Thickness(10d, 10d),
      VerticalOptions = LayoutOptions.Center,
      HorizontalOptions = LayoutOptions.Fill,
    };
    Grid.SetRow(addNewButton, 4);
    addNewButton.SetValue(GlyphButton.GlyphProperty, FontAwesomeIcons.PLUS);
    addNewButton.SetValue(GlyphButton.ButtonTypeProperty, GlyphButtonType.Default);
    addNewButton.SetBinding(GlyphButton.TextProperty, new Binding("AddNewLabel"));
    addNewButton.SetBinding(GlyphButton.CommandProperty, new Binding("AddNewCommand"));
    addNewButton.SetBinding(IsVisibleProperty, new Binding("IsUserHasAccess"));
    grid.Children.Add(addNewButton);

    Content = grid;
  }

  /// <summary>
  /// Looks in the page's own resources first, then the application's; a missing key leaves value
  /// null, so a value-type T such as Color throws on the cast.
  /// </summary>
  private T GetStaticResource<T>(string key)
  {
    if (!Resources.TryGetValue(key, out var value))
    {
      Application.Current?.Resources.TryGetValue(key, out value);
    }

    // For reference types such as Style, a missing key yields null and leaves that property unset.
    return (T)value!;
  }
}
