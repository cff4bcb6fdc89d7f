using Retread.Mobile.Extensions;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Mvvm.ViewModels.Framework;
using Retread.Mobile.Mvvm.Views;

namespace Retread.Mobile.Views.Collection;

[MvvmView(typeof(AddEditCasingViewModel), MvvmViewModelPage.AddCasing, @override: true)]
[MvvmView(typeof(AddEditCasingViewModel), MvvmViewModelPage.EditCasing, @override: true)]
public partial class AddEditCasingView : BaseContentPage
{
  /// <summary>
  /// Registered for both the add and edit casing pages, so this constructor serves both modes and
  /// must not assume an existing casing.
  /// </summary>
  public AddEditCasingView()
  {
    // Must run first, because the named fields used below only exist after the layout loads.
    InitializeComponent();

    // Make entry fields look disabled for fixed fields (but don't actually disable them).
    DisableAndOverrideFont(CasingGradeLabel);

    if (RetreadPatternEntry != null)
    {
      // Crashes on first open in very specific cases.
      this.ComboBoxIsSelectable(RetreadPatternEntry, addDefaultFont: true);
    }
  }
}
