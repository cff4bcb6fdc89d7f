/*
 * Static accessor helpers that read and write properties of PendingNRTCasingDetailsViewModel for
 * DOT age, tire size, tire brand and tire series. Each property gets a getter that returns a
 * (value, success) tuple, usually a setter, and a Source method that returns the object whose
 * property is read. Getters return the default tuple, (null, false), when the view model is null.
 * Setters do nothing when the view model is null. Validation errors are read and written through
 * the view model's Errors indexer, using keys that match the property names.
 */
using System.Collections.Generic;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;
namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTCasingDetailsView : BaseContentPage
{
    /// <summary>
    /// Assigns the label text only when a view model is present; with a null view model the call
    /// does nothing.
    /// </summary>
    private static void SetDotAgeLabel(PendingNRTCasingDetailsViewModel b, string d)
    {
        // The `!` operator only silences the nullable warning and does not throw; the null check
        // on the next line is what guards the assignment.
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.DotAgeLabel = d;
    }

    /// <summary>
    /// Returns the view model itself, since DotAgeLabel lives directly on it rather than on a
    /// nested object.
    /// </summary>
    private static object DotAgeLabelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// With a non-null view model, returns (DotAge, true) even when DotAge is null, so a true flag
    /// means the view model was reachable, not that the value is set.
    /// </summary>
    private static (string?, bool) GetDotAge(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.DotAge, true);

        // default for a (string?, bool) tuple is (null, false), which separates a missing view
        // model from a null DotAge.
        return default;
    }

    /// <summary>
    /// Writes DotAge directly; the same property is also written by SetDotAgeText below.
    /// </summary>
    private static void SetDotAge(PendingNRTCasingDetailsViewModel b, string d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.DotAge = d;
    }

    private static object DotAgeSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Reaches the failures in two steps, the view model and then its Errors object, and gives up
    /// with (null, false) if either is null.
    /// </summary>
    private static (IEnumerable<FluentValidation.Results.ValidationFailure>?, bool) GetDotAgeErrors(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            // The key "DotAge" matches the property name and is the same key SetDotAgeErrors
            // writes under.
            if (errors != null) return new (errors["DotAge"]!, true);
        }

        return default;
    }

    /// <summary>
    /// Replaces the stored failures for "DotAge" instead of appending to them; it does nothing if
    /// the view model or its Errors is null.
    /// </summary>
    private static void SetDotAgeErrors(PendingNRTCasingDetailsViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure>? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) errors["DotAge"] = d!;
        }
    }

    /// <summary>
    /// Two sources exist for the errors path: this one returns the view model, which owns the
    /// Errors property.
    /// </summary>
    private static object DotAgeErrorsViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Returns the Errors object itself. Unlike the getters, it dereferences the view model without
    /// a null check, so the view model must be non-null here.
    /// </summary>
    private static object DotAgeErrorsSource(PendingNRTCasingDetailsViewModel b) => b!.Errors;

    /// <summary>
    /// The command is returned as is, and the flag is true whenever the view model exists, even if
    /// ClearDotAgeCommand is null.
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetClearDotAgeCommand(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.ClearDotAgeCommand!, true);

        return default;
    }

    private static object ClearDotAgeCommandSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Reads the same DotAge property as GetDotAge, so two accessor names cover one value; a change
    /// through either is visible through both.
    /// </summary>
    private static (string?, bool) GetDotAgeText(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.DotAge, true);

        return default;
    }

    private static void SetDotAgeText(PendingNRTCasingDetailsViewModel b, string d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.DotAge = d;
    }

    private static object DotAgeTextSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Same shape as the DotAge getter, but reads ValidDotAgeCharacters. For a non-null view model
    /// the result is (ValidDotAgeCharacters, true).
    /// </summary>
    private static (string?, bool) GetValidDotAgeCharacters(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.ValidDotAgeCharacters, true);

        return default;
    }

    private static void SetValidDotAgeCharacters(PendingNRTCasingDetailsViewModel b, string d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.ValidDotAgeCharacters = d;
    }

    private static object ValidDotAgeCharactersSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Label getters like this one follow the DotAgeLabel pattern: (TireSizeLabel, true) when the
    /// view model exists, otherwise (null, false).
    /// </summary>
    private static (string?, bool) GetTireSizeLabel(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.TireSizeLabel, true);

        return default;
    }

    private static void SetTireSizeLabel(PendingNRTCasingDetailsViewModel b, string d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.TireSizeLabel = d;
    }

    private static object TireSizeLabelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// This getter goes one level deeper than the others. It returns (null, false) when either the
    /// view model or SelectedTireSize is null, so an empty selection is reported as a failed read.
    /// </summary>
    private static (string?, bool) GetSelectedTireSizeName(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var size = e.SelectedTireSize;

            // The flag is true whenever a size object is selected, even if its Name is null.
            if (size != null) return new (size.Name!, true);
        }

        return default;
    }

    /// <summary>
    /// Renames the currently selected TireSize object in place rather than choosing a different
    /// size, so any other holder of that same instance sees the new name.
    /// </summary>
    private static void SetSelectedTireSizeName(PendingNRTCasingDetailsViewModel b, string? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var size = e.SelectedTireSize;

            // When nothing is selected the new name is dropped, because there is no object to
            // write it to.
            if (size != null) size.Name = d!;
        }
    }

    private static object SelectedTireSizeNameViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Returns the selected TireSize, which owns Name. It dereferences the view model without a
    /// check, so that must be non-null; if nothing is selected the result is null.
    /// </summary>
    private static object SelectedTireSizeNameSource(PendingNRTCasingDetailsViewModel b) => b!.SelectedTireSize!;

    /// <summary>
    /// Same two-step lookup as GetDotAgeErrors, using the key "SelectedTireSize".
    /// </summary>
    private static (IEnumerable<FluentValidation.Results.ValidationFailure>?, bool) GetSelectedTireSizeErrors(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) return new (errors["SelectedTireSize"]!, true);
        }

        return default;
    }

    private static void SetSelectedTireSizeErrors(PendingNRTCasingDetailsViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure>? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) errors["SelectedTireSize"] = d!;
        }
    }

    private static object SelectedTireSizeErrorsViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;

    private static object SelectedTireSizeErrorsSource(PendingNRTCasingDetailsViewModel b) => b!.Errors;

    /// <summary>
    /// Returns the view model's async command for tire size selection. Unlike the clear commands,
    /// it is typed as IAsyncRelayCommand.
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand?, bool) GetSelectTireSizeCommand(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.SelectTireSizeCommand!, true);

        return default;
    }

    private static object SelectTireSizeCommandSource(PendingNRTCasingDetailsViewModel b) => b!;

    private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetClearTireSizeCommand(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.ClearTireSizeCommand!, true);

        return default;
    }

    private static object ClearTireSizeCommandSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Returns the whole selected TireSize object; the flag is true whenever the view model exists,
    /// even with no selection.
    /// </summary>
    private static (Mvvm.Models.TireSize?, bool) GetSelectedTireSize(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.SelectedTireSize!, true);

        return default;
    }

    /// <summary>
    /// Replaces the selection itself, unlike SetSelectedTireSizeName, which edits the name of the
    /// current object.
    /// </summary>
    private static void SetSelectedTireSize(PendingNRTCasingDetailsViewModel b, Mvvm.Models.TireSize? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.SelectedTireSize = d!;
    }

    private static object SelectedTireSizeSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Label getter for the brand section, built the same way as the size label getter.
    /// </summary>
    private static (string?, bool) GetTireBrandLabel(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.TireBrandLabel, true);

        return default;
    }

    private static void SetTireBrandLabel(PendingNRTCasingDetailsViewModel b, string d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.TireBrandLabel = d;
    }

    private static object TireBrandLabelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Returns (Name, true) only when a brand is selected. With no selected brand or no view model
    /// it returns (null, false).
    /// </summary>
    private static (string?, bool) GetSelectedTireBrandName(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var brand = e.SelectedTireBrand;

            if (brand != null) return new (brand.Name!, true);
        }

        return default;
    }

    /// <summary>
    /// Writes into the selected TireBrand object's Name. Without a selection the value is
    /// discarded.
    /// </summary>
    private static void SetSelectedTireBrandName(PendingNRTCasingDetailsViewModel b, string? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var brand = e.SelectedTireBrand;

            if (brand != null) brand.Name = d!;
        }
    }

    private static object SelectedTireBrandNameViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Needs a non-null view model and yields the selected brand, or null when none is chosen.
    /// </summary>
    private static object SelectedTireBrandNameSource(PendingNRTCasingDetailsViewModel b) => b!.SelectedTireBrand!;

    /// <summary>
    /// The failures for the brand selection are stored under the key "SelectedTireBrand".
    /// </summary>
    private static (IEnumerable<FluentValidation.Results.ValidationFailure>?, bool) GetSelectedTireBrandErrors(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) return new (errors["SelectedTireBrand"]!, true);
        }

        return default;
    }

    private static void SetSelectedTireBrandErrors(PendingNRTCasingDetailsViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure>? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) errors["SelectedTireBrand"] = d!;
        }
    }

    private static object SelectedTireBrandErrorsViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;

    private static object SelectedTireBrandErrorsSource(PendingNRTCasingDetailsViewModel b) => b!.Errors;

    /// <summary>
    /// Brand selection is exposed as an async command, matching the size selection command.
    /// </summary>
    private static (CommunityToolkit.Mvvm.Input.IAsyncRelayCommand?, bool) GetSelectTireBrandCommand(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.SelectTireBrandCommand!, true);

        return default;
    }

    private static object SelectTireBrandCommandSource(PendingNRTCasingDetailsViewModel b) => b!;

    private static (CommunityToolkit.Mvvm.Input.IRelayCommand?, bool) GetClearTireBrandCommand(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.ClearTireBrandCommand!, true);

        return default;
    }

    private static object ClearTireBrandCommandSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Selection getter for brands; SetSelectedTireBrand below replaces the selection rather than
    /// renaming it.
    /// </summary>
    private static (Mvvm.Models.TireBrand?, bool) GetSelectedTireBrand(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.SelectedTireBrand!, true);

        return default;
    }

    private static void SetSelectedTireBrand(PendingNRTCasingDetailsViewModel b, Mvvm.Models.TireBrand? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.SelectedTireBrand = d!;
    }

    private static object SelectedTireBrandSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// A second accessor for SelectedTireSize, with the same logic as GetSelectedTireSize, so both
    /// names read and write one property.
    /// </summary>
    private static (Mvvm.Models.TireSize?, bool) GetSelectedTireSizeValue(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.SelectedTireSize!, true);

        return default;
    }

    private static void SetSelectedTireSizeValue(PendingNRTCasingDetailsViewModel b, Mvvm.Models.TireSize? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.SelectedTireSize = d!;
    }

    private static object SelectedTireSizeValueSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Label getter for the series section, built the same way as the other label getters.
    /// </summary>
    private static (string?, bool) GetTireSeriesLabel(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) return new (e.TireSeriesLabel, true);

        return default;
    }

    private static void SetTireSeriesLabel(PendingNRTCasingDetailsViewModel b, string d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null) e.TireSeriesLabel = d;
    }

    private static object TireSeriesLabelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Returns (Name, true) only when a series is selected; otherwise (null, false).
    /// </summary>
    private static (string?, bool) GetSelectedTireSeriesName(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var series = e.SelectedTireSeries;

            if (series != null) return new (series.Name!, true);
        }

        return default;
    }

    /// <summary>
    /// Renames the selected series object in place. If nothing is selected, the value is dropped.
    /// </summary>
    private static void SetSelectedTireSeriesName(PendingNRTCasingDetailsViewModel b, string? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var series = e.SelectedTireSeries;

            if (series != null) series.Name = d!;
        }
    }

    private static object SelectedTireSeriesNameViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;

    /// <summary>
    /// Dereferences the view model without a check and returns the selected series, or null when
    /// none is selected.
    /// </summary>
    private static object SelectedTireSeriesNameSource(PendingNRTCasingDetailsViewModel b) => b!.SelectedTireSeries!;

    /// <summary>
    /// Reads the failures stored under the key "SelectedTireSeries"; it returns (null, false) if
    /// the view model or Errors is null.
    /// </summary>
    private static (IEnumerable<FluentValidation.Results.ValidationFailure>?, bool) GetSelectedTireSeriesErrors(PendingNRTCasingDetailsViewModel b)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) return new (errors["SelectedTireSeries"]!, true);
        }

        return default;
    }

    /// <summary>
    /// Overwrites the "SelectedTireSeries" failures; it does nothing if the view model or Errors is
    /// null.
    /// </summary>
    private static void SetSelectedTireSeriesErrors(PendingNRTCasingDetailsViewModel b, IEnumerable<FluentValidation.Results.ValidationFailure>? d)
    {
        PendingNRTCasingDetailsViewModel e = b!;

        if (b != null)
        {
            var errors = e.Errors;

            if (errors != null) errors["SelectedTireSeries"] = d!;
        }
    }

    /// <summary>
    /// Returns the view model as the source that owns Errors, matching the other
    /// ErrorsViewModelSource helpers.
    /// </summary>
    private static object SelectedTireSeriesErrorsViewModelSource(PendingNRTCasingDetailsViewModel b) => b!;
}
