/*
 * Displays a casing count as text, plus three colors (text, fill and border) worked out from a
 * nullable Count and a TotalCount. Setting either count raises a change notification for
 * CountSummary. It also pushes freshly computed colors into the three color properties through
 * SetValue, since those properties only have getters. The same color helpers also supply the
 * colors' initial values. UseWhiteBackgroundWhenEmpty only affects the fill. Every color is looked
 * up by key in the application's resource dictionary, so Application.Current must exist when a
 * color is computed.
 */
using System.Diagnostics.CodeAnalysis;

using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Retread.Mobile.Controls;

public partial class CasingCountLabel : ContentView
{
    /// <summary>
    /// A change of TotalCount recomputes all three colors because each one depends on both counts
    /// together. CountSummary is a computed getter, so its change has to be raised by hand here.
    /// </summary>
    public static readonly BindableProperty TotalCountProperty =
        BindableProperty.Create(
            "TotalCount",
            typeof(int),
            typeof(CasingCountLabel),
            defaultValue: null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var label = (CasingCountLabel)bindable;
                label.OnPropertyChanged(nameof(CountSummary));
                label.SetValue(TextColorProperty, GetCasingCountTextColor(label));
                label.SetValue(FrameBackgroundProperty, GetCasingCountBackgroundColor(label));
                label.SetValue(BorderColorProperty, GetCasingCountBorderColor(label));
            });

    /// <summary>
    /// This does the same refresh as TotalCount. A null Count means no partial count is known,
    /// which the summary and the colors treat differently from zero.
    /// </summary>
    public static readonly BindableProperty CountProperty =
        BindableProperty.Create(
            "Count",
            typeof(int?),
            typeof(CasingCountLabel),
            defaultValue: null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var label = (CasingCountLabel)bindable;
                label.OnPropertyChanged(nameof(CountSummary));
                label.SetValue(TextColorProperty, GetCasingCountTextColor(label));
                label.SetValue(FrameBackgroundProperty, GetCasingCountBackgroundColor(label));
                label.SetValue(BorderColorProperty, GetCasingCountBorderColor(label));
            });

    /// <summary>
    /// The default creator runs on the first read if no value has been set, and computes the fill
    /// from the counts and flag the control holds at that moment. Later values arrive only from the
    /// count and flag change handlers.
    /// </summary>
    public static readonly BindableProperty FrameBackgroundProperty =
        BindableProperty.Create(
            "FrameBackground",
            typeof(Color),
            typeof(CasingCountLabel),
            defaultValueCreator: (bindable) =>
            {
                return GetCasingCountBackgroundColor(bindable as CasingCountLabel);
            });

    public static readonly BindableProperty TextColorProperty =
    BindableProperty.Create(
        nameof(TextColor),
        typeof(Color),
        typeof(CasingCountLabel),
        defaultValueCreator: (bindable) =>
        {
            return GetCasingCountTextColor(bindable as CasingCountLabel);
        });

    public static readonly BindableProperty BorderColorProperty =
    BindableProperty.Create(
        nameof(BorderColor),
        typeof(Color),
        typeof(CasingCountLabel),
        defaultValueCreator: (bindable) =>
        {
            return GetCasingCountBorderColor(bindable as CasingCountLabel);
        });

    /// <summary>
    /// Only the fill depends on this flag, so the text and border colors are left unchanged.
    /// </summary>
    public static readonly BindableProperty UseWhiteBackgroundWhenEmptyProperty =
        BindableProperty.Create(
            "UseWhiteBackgroundWhenEmpty",
            typeof(bool),
            typeof(CasingCountLabel),
            false,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var label = (CasingCountLabel)bindable;
                label.SetValue(FrameBackgroundProperty, GetCasingCountBackgroundColor(label));
            });

    public CasingCountLabel()
    {
        InitializeComponent();
    }

    public int TotalCount
    {
        get => (int)GetValue(TotalCountProperty);
        set => SetValue(TotalCountProperty, value);
    }

    public int? Count
    {
        get => (int?)GetValue(CountProperty);
        set => SetValue(CountProperty, value);
    }

    /// <summary>
    /// These are read-only wrappers whose values are written by the static change handlers, not by
    /// callers.
    /// </summary>
    public Color TextColor => (Color)GetValue(TextColorProperty);

    public Color FrameBackground => (Color)GetValue(FrameBackgroundProperty);

    public Color BorderColor => (Color)GetValue(BorderColorProperty);

    public bool UseWhiteBackgroundWhenEmpty
    {
        get => (bool)GetValue(UseWhiteBackgroundWhenEmptyProperty);
        set => SetValue(UseWhiteBackgroundWhenEmptyProperty, value);
    }

    /// <summary>
    /// Count 3 with TotalCount 5 gives "3/5". A null Count or a TotalCount of 0 falls back to the
    /// total alone, so Count 2 with TotalCount 0 gives "0".
    /// </summary>
    public string CountSummary
    {
        get
        {
            if (Count.HasValue && (TotalCount > 0))
            {
                return $"{Count}/{TotalCount}";
            }
            else
            {
                return $"{TotalCount}";
            }
        }
    }

    /// <summary>
    /// Count 0 of 4 gives White, 2 of 4 gives Yellow, and 4 of 4 (or more) falls through to
    /// LightGreen. With no Count and a TotalCount of 0, the flag decides between White (set) and
    /// LightGreen (clear).
    /// </summary>
    private static Color GetCasingCountBackgroundColor(CasingCountLabel label)
    {
        // The flag only opens this branch. With a null Count and a positive total, neither inner
        // test matches, so the result is still LightGreen.
        if (label.UseWhiteBackgroundWhenEmpty || (label.Count != null && label.TotalCount > 0))
        {
            if ((label.Count == null && label.TotalCount == 0) || label.Count == 0)
            {
                if (!Application.Current.Resources.TryGetValue("White", out var white))
                {
                    // A missing resource key yields default, which is null for the Color class,
                    // instead of throwing.
                    return default;
                }

                return (Color)white;
            }
            else if (label.Count < label.TotalCount)
            {
                // This is a lifted comparison, so it is false when Count is null and control
                // reaches the LightGreen fallback.
                if (!Application.Current.Resources.TryGetValue("Yellow", out var yellow))
                {
                    return default;
                }

                return (Color)yellow;
            }
        }

        if (!Application.Current.Resources.TryGetValue("LightGreen", out var green))
        {
            return default;
        }

        return (Color)green;
    }

    /// <summary>
    /// Every path looks up "Black", so the text color is Black whenever that key exists, whatever
    /// the counts.
    /// </summary>
    private static Color GetCasingCountTextColor(CasingCountLabel label)
    {
        if (label.Count != null && label.TotalCount > 0)
        {
            if (label.Count == 0)
            {
                if (!Application.Current.Resources.TryGetValue("Black", out var black))
                {
                    return default;
                }

                return (Color)black;
            }
            else if (label.Count < label.TotalCount)
            {
                if (!Application.Current.Resources.TryGetValue("Black", out var black))
                {
                    return default;
                }

                return (Color)black;
            }
        }

        if (!Application.Current.Resources.TryGetValue("Black", out var defaultBlack))
        {
            return default;
        }

        return (Color)defaultBlack;
    }

    /// <summary>
    /// Count 0 of 4 gives Gray1, 2 of 4 gives Brown and 4 of 4 gives Green. The outer else covers a
    /// null Count or a total of zero or less.
    /// </summary>
    private static Color GetCasingCountBorderColor(CasingCountLabel label)
    {
        if (label.Count != null && label.TotalCount > 0)
        {
            if (label.Count == 0)
            {
                if (!Application.Current.Resources.TryGetValue("Gray1", out var gray1))
                {
                    return default;
                }

                return (Color)gray1;
            }
            else if (label.Count < label.TotalCount)
            {
                if (!Application.Current.Resources.TryGetValue("Brown", out var brown))
                {
                    return default;
                }

                return (Color)brown;
            }
            else
            {
                if (!Application.Current.Resources.TryGetValue("Green", out var green))
                {
                    return default;
                }

                return (Color)green;
            }
        }
        else
        {
            // Without a usable Count only the total matters: zero or a negative total gives Gray1,
            // while Count null with TotalCount 3 gives Green.
            if (label.TotalCount <= 0)
            {
                if (!Application.Current.Resources.TryGetValue("Gray1", out var gray1))
                {
                    return default;
                }

                return (Color)gray1;
            }
            else
            {
                if (!Application.Current.Resources.TryGetValue("Green", out var green))
                {
                    return default;
                }

                return (Color)green;
            }
        }
    }

}
