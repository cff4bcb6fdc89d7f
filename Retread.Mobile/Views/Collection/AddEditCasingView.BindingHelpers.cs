/*
 * Connects the casing add/edit screen to its view model. The constructor registers serial-number
 * validation and the camera-scan switch, and the static helpers give each bound property a
 * null-tolerant read, write and source lookup. Getters return a pair of the value and a found
 * flag. They return default, meaning (null or false, false), when the view model or a link on the
 * way is null, such as the Errors proxy or the selected dealer DOT. Setters write only when that
 * same path is non-null and otherwise drop the value. Error accessors reach per-field validation
 * failures through the view model's Errors proxy, keyed by property name.
 */
using Retread.Mobile.Mvvm.DependencyInjection;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using System.Diagnostics;

namespace Retread.Mobile.Views.Collection;

public partial class AddEditCasingView : BaseContentPage
{
   public AddEditCasingView()
   {
      // InitializeComponent must run first because it creates the named controls. Until it
      // returns, ScanSerialNumberByCameraButton is null and OneWayTo would have no target.
      InitializeComponent();
      // Validate gets a reader and a writer for the same "SerialNumber" key of the Errors proxy,
      // the key that GetSerialNumberErrors and SetSerialNumberErrors also use.
      Validate<AddEditCasingViewModel, AddEditCasingValidator>(b => b.Errors["SerialNumber"],
         (b, d) => b.Errors["SerialNumber"] = d);

      // The callback only writes the new ScanByCameraEnabled value to the debug output and changes
      // no state.
      Bind<AddEditCasingViewModel, bool>(b => b.ScanByCameraEnabled, b =>
      {
         Debug.WriteLine($"Bind ScanByCameraEnabled updated {b.ScanByCameraEnabled}");
      });
      // Bind, Bindif, BindText and OneWayTo all name ScanByCameraEnabled by lambda, so renaming
      // that property means updating each of these calls.
      Bindif<AddEditCasingViewModel>(b => b.ScanByCameraEnabled);
      BindText<AddEditCasingViewModel>(b => b.ScanByCameraEnabled);
      OneWayTo(ScanSerialNumberByCameraButton, b => b.ScanByCameraEnabled);
   }

   /// <summary>
   /// Passes straight to the base page; keep the base call first if logic is added here.
   /// </summary>
   protected override void OnNavigatedTo(NavigatedToEventArgs e)
   {
      base.OnNavigatedTo(e);
   }

   /// <summary>
   /// Follows a two-step path: from the view model to its Errors proxy, then to the "SerialNumber"
   /// entry. It returns (failures, true) only when both links are non-null, else (null, false), so
   /// a caller can tell a missing path from a null entry.
   /// </summary>
   static (IEnumerable<FluentValidation.Results.ValidationFailure>, bool) GetSerialNumberErrors(AddEditCasingViewModel b)
   {
      // e is typed object because it holds first the view model and then the Errors proxy; each
      // cast below names the type expected at that step.
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            return (((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["SerialNumber"], true);
         }
      }
      return default;
   }

   /// <summary>
   /// Mirrors GetSerialNumberErrors: d is stored under "SerialNumber" only when both the view model
   /// and its Errors proxy exist, otherwise it is discarded without error.
   /// </summary>
   static void SetSerialNumberErrors(AddEditCasingViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure> d)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["SerialNumber"] = d;
            return;
         }
      }
   }

   /// <summary>
   /// Returns the root object of the SerialNumber errors path unchanged; a null view model gives
   /// null.
   /// </summary>
   static object SerialNumberErrorsSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Returns the Errors proxy, the middle link of the path. Unlike the getters it dereferences b
   /// directly, so it needs a non-null view model and throws NullReferenceException on null.
   /// </summary>
   static object SerialNumberErrorsProxy(AddEditCasingViewModel b)
   {
      return b.Errors;
   }

   /// <summary>
   /// Shows the pair convention: a view model whose ValidSerialNumberCharacters is "ABC" gives
   /// ("ABC", true), and a null view model gives (null, false).
   /// </summary>
   static (string, bool) GetValidSerialNumberCharacters(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ValidSerialNumberCharacters, true);
      }
      return default;
   }

   /// <summary>
   /// Writes d only when b is non-null; with a null view model the call returns without effect.
   /// </summary>
   static void SetValidSerialNumberCharacters(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.ValidSerialNumberCharacters = d;
         return;
      }
   }

   static object ValidSerialNumberCharactersSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// For a bool the found flag matters: (false, true) means the view model says the field is
   /// hidden, while (false, false) means there was no view model.
   /// </summary>
   static (bool, bool) GetIsSerialNumberVisible(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.IsSerialNumberVisible, true);
      }
      return default;
   }

   static object IsSerialNumberVisibleSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// The numbered getters, setters and sources 1 to 4 for ScanByCameraEnabled have identical
   /// bodies. A change to how this property is read or written must therefore be made in all four.
   /// </summary>
   static (bool, bool) GetScanByCameraEnabled1(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ScanByCameraEnabled, true);
      }
      return default;
   }

   static void SetScanByCameraEnabled1(AddEditCasingViewModel b, bool d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.ScanByCameraEnabled = d;
         return;
      }
   }

   static object ScanByCameraEnabledSource1(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Returns the command object itself, not the result of running it, and gives (null, false) when
   /// there is no view model.
   /// </summary>
   static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetScanVehicleNumberCommand(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ScanVehicleNumberCommand, true);
      }
      return default;
   }

   static object ScanVehicleNumberCommandSource(AddEditCasingViewModel b)
   {
      return b;
   }

   static (string, bool) GetVehicleNumberLabel(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.VehicleNumberLabel, true);
      }
      return default;
   }

   static void SetVehicleNumberLabel(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.VehicleNumberLabel = d;
         return;
      }
   }

   static object VehicleNumberLabelSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// The entered vehicle number is read directly from the view model; (null, true) means an
   /// existing view model with no number set.
   /// </summary>
   static (string, bool) GetVehicleNumber(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.VehicleNumber, true);
      }
      return default;
   }

   static void SetVehicleNumber(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.VehicleNumber = d;
         return;
      }
   }

   static object VehicleNumberSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Same shape as GetSerialNumberErrors but keyed by the literal "VehicleNumber". Renaming that
   /// property needs this string changed by hand, since the compiler will not catch it.
   /// </summary>
   static (IEnumerable<FluentValidation.Results.ValidationFailure>, bool) GetVehicleNumberErrors(AddEditCasingViewModel b)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            return (((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["VehicleNumber"], true);
         }
      }
      return default;
   }

   /// <summary>
   /// Drops d silently when either the view model or its Errors proxy is null, just as
   /// SetSerialNumberErrors does.
   /// </summary>
   static void SetVehicleNumberErrors(AddEditCasingViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure> d)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["VehicleNumber"] = d;
            return;
         }
      }
   }

   static object VehicleNumberErrorsSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Like SerialNumberErrorsProxy, it reads b.Errors with no null check, so b must be non-null.
   /// </summary>
   static object VehicleNumberErrorsProxy(AddEditCasingViewModel b)
   {
      return b.Errors;
   }

   /// <summary>
   /// Second identical copy of the ScanByCameraEnabled accessor; see GetScanByCameraEnabled1.
   /// </summary>
   static (bool, bool) GetScanByCameraEnabled2(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ScanByCameraEnabled, true);
      }
      return default;
   }

   static void SetScanByCameraEnabled2(AddEditCasingViewModel b, bool d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.ScanByCameraEnabled = d;
         return;
      }
   }

   static object ScanByCameraEnabledSource2(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Third identical copy of the ScanByCameraEnabled accessor; see GetScanByCameraEnabled1.
   /// </summary>
   static (bool, bool) GetScanByCameraEnabled3(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ScanByCameraEnabled, true);
      }
      return default;
   }

   static void SetScanByCameraEnabled3(AddEditCasingViewModel b, bool d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.ScanByCameraEnabled = d;
         return;
      }
   }

   static object ScanByCameraEnabledSource3(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Same pattern as GetScanVehicleNumberCommand, also typed as IAsyncRelayCommand.
   /// </summary>
   static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetScanTireTagCommand(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ScanTireTagCommand, true);
      }
      return default;
   }

   static object ScanTireTagCommandSource(AddEditCasingViewModel b)
   {
      return b;
   }

   static (string, bool) GetTireTagLabel(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.TireTagLabel, true);
      }
      return default;
   }

   static void SetTireTagLabel(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.TireTagLabel = d;
         return;
      }
   }

   static object TireTagLabelSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// A null view model and a null TireTag both give a null string; only the flag, false or true,
   /// tells them apart.
   /// </summary>
   static (string, bool) GetTireTag(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.TireTag, true);
      }
      return default;
   }

   /// <summary>
   /// Assigns straight to the view model property, so any change notification or validation is
   /// whatever that property setter does.
   /// </summary>
   static void SetTireTag(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.TireTag = d;
         return;
      }
   }

   static object TireTagSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Keyed by the literal "TireTag", the same key SetTireTagErrors writes. Both strings must
   /// change together with the property name.
   /// </summary>
   static (IEnumerable<FluentValidation.Results.ValidationFailure>, bool) GetTireTagErrors(AddEditCasingViewModel b)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            return (((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["TireTag"], true);
         }
      }
      return default;
   }

   /// <summary>
   /// Writes d under "TireTag" only when the view model and its Errors proxy are both non-null.
   /// </summary>
   static void SetTireTagErrors(AddEditCasingViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure> d)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["TireTag"] = d;
            return;
         }
      }
   }

   static object TireTagErrorsSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Returns the Errors proxy for the TireTag errors path and, like the other proxy helpers, needs
   /// a non-null b.
   /// </summary>
   static object TireTagErrorsProxy(AddEditCasingViewModel b)
   {
      return b.Errors;
   }

   /// <summary>
   /// Fourth identical copy of the ScanByCameraEnabled accessor; see GetScanByCameraEnabled1.
   /// </summary>
   static (bool, bool) GetScanByCameraEnabled4(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ScanByCameraEnabled, true);
      }
      return default;
   }

   static void SetScanByCameraEnabled4(AddEditCasingViewModel b, bool d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.ScanByCameraEnabled = d;
         return;
      }
   }

   static object ScanByCameraEnabledSource4(AddEditCasingViewModel b)
   {
      return b;
   }

   static (string, bool) GetDealerDotLabel(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.DealerDotLabel, true);
      }
      return default;
   }

   static void SetDealerDotLabel(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.DealerDotLabel = d;
         return;
      }
   }

   static object DealerDotLabelSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Walks from the view model to SelectedDealerDot and then to its DisplayName. With no dealer
   /// DOT selected it returns (null, false), the same as with no view model, so an empty selection
   /// reads as an absent value rather than an empty name.
   /// </summary>
   static (string, bool) GetSelectedDealerDotDisplayName(AddEditCasingViewModel b)
   {
      object e = b;
      if (b != null)
      {
         // The cast to the concrete view model type is needed because e is an object at this
         // point.
         e = ((Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel)e).SelectedDealerDot;
         if (e != null)
         {
            // The second cast turns the selected object into a DealerDOT so that DisplayName can
            // be read.
            return (((Retread.Mobile.Api.Models.DealerDOT)e).DisplayName, true);
         }
      }
      return default;
   }

   static object SelectedDealerDotDisplayNameSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Returns the middle link of the DisplayName path, the selected DealerDOT. It is null when
   /// nothing is selected, and it expects a non-null b.
   /// </summary>
   static object SelectedDealerDotDisplayNameDealerDot(AddEditCasingViewModel b)
   {
      return b.SelectedDealerDot;
   }

   /// <summary>
   /// Errors for the dealer DOT are keyed by the property name "SelectedDealerDot", not by
   /// DisplayName.
   /// </summary>
   static (IEnumerable<FluentValidation.Results.ValidationFailure>, bool) GetSelectedDealerDotErrors(AddEditCasingViewModel b)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            return (((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["SelectedDealerDot"], true);
         }
      }
      return default;
   }

   /// <summary>
   /// Stores d under "SelectedDealerDot" only when the whole path exists; otherwise the failures
   /// are dropped.
   /// </summary>
   static void SetSelectedDealerDotErrors(AddEditCasingViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure> d)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["SelectedDealerDot"] = d;
            return;
         }
      }
   }

   static object SelectedDealerDotErrorsSource(AddEditCasingViewModel b)
   {
      return b;
   }

   static object SelectedDealerDotErrorsProxy(AddEditCasingViewModel b)
   {
      return b.Errors;
   }

   static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand, bool) GetSelectDealerDotCommand(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.SelectDealerDotCommand, true);
      }
      return default;
   }

   static object SelectDealerDotCommandSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// SelectDealerDotCommand is an IAsyncRelayCommand while ClearDealerDotCommand is a plain
   /// IRelayCommand, so these two getters return different command types.
   /// </summary>
   static (CommunityToolkit.Mvvm.Input.IRelayCommand, bool) GetClearDealerDotCommand(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.ClearDealerDotCommand, true);
      }
      return default;
   }

   static object ClearDealerDotCommandSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Returns the whole DealerDOT object. (null, true) means an existing view model with no
   /// selection, and (null, false) means no view model.
   /// </summary>
   static (Retread.Mobile.Api.Models.DealerDOT, bool) GetSelectedDealerDot(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.SelectedDealerDot, true);
      }
      return default;
   }

   /// <summary>
   /// A null d is written through as-is when the view model exists, leaving SelectedDealerDot null.
   /// </summary>
   static void SetSelectedDealerDot(AddEditCasingViewModel b, Retread.Mobile.Api.Models.DealerDOT d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.SelectedDealerDot = d;
         return;
      }
   }

   static object SelectedDealerDotSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// As with IsSerialNumberVisible, (false, false) marks a missing view model rather than a hidden
   /// field.
   /// </summary>
   static (bool, bool) GetIsDealerDotVisible(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.IsDealerDotVisible, true);
      }
      return default;
   }

   static object IsDealerDotVisibleSource(AddEditCasingViewModel b)
   {
      return b;
   }

   static (string, bool) GetLastDotAgeLabel(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.LastDotAgeLabel, true);
      }
      return default;
   }

   static void SetLastDotAgeLabel(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.LastDotAgeLabel = d;
         return;
      }
   }

   static object LastDotAgeLabelSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// LastDotAge is a string on the view model, so the age travels as text and this getter does no
   /// parsing.
   /// </summary>
   static (string, bool) GetLastDotAge(AddEditCasingViewModel b)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         return (e.LastDotAge, true);
      }
      return default;
   }

   /// <summary>
   /// Text typed by the user reaches the view model unchanged here; any range or format check is
   /// left to the LastDotAge errors entry.
   /// </summary>
   static void SetLastDotAge(AddEditCasingViewModel b, string d)
   {
      AddEditCasingViewModel e = b;
      if (b != null)
      {
         e.LastDotAge = d;
         return;
      }
   }

   static object LastDotAgeSource(AddEditCasingViewModel b)
   {
      return b;
   }

   /// <summary>
   /// Returns (null, false) when the view model or its Errors proxy is null, like the other error
   /// getters, and otherwise the "LastDotAge" entry with true.
   /// </summary>
   static (IEnumerable<FluentValidation.Results.ValidationFailure>, bool) GetLastDotAgeErrors(AddEditCasingViewModel b)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            return (((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["LastDotAge"], true);
         }
      }
      return default;
   }

   /// <summary>
   /// Stores d under "LastDotAge" only when both the view model and its Errors proxy are non-null.
   /// </summary>
   static void SetLastDotAgeErrors(AddEditCasingViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure> d)
   {
      object e = b;
      if (b != null)
      {
         e = ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>)e).Errors;
         if (e != null)
         {
            ((Retread.Mobile.Mvvm.ViewModels.BaseValidatableViewModel<Retread.Mobile.Mvvm.ViewModels.Collection.AddEditCasingViewModel>.ValidationErrorsProxy)e)["LastDotAge"] = d;
            return;
         }
      }
   }

   /// <summary>
   /// Returns b unchanged as the root of the LastDotAge errors path; a null view model gives null.
   /// </summary>
   static object LastDotAgeErrorsSource(AddEditCasingViewModel b)
   {
      return b;
   }
}
