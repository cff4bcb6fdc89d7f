/*
 * Implements a radio button as a content view: checking one unchecks the others in its group. The
 * group is found by walking the visual tree each time a button becomes checked, so no list of
 * members is stored.
 */
using CommunityToolkit.Maui.Views;
using System.Runtime.CompilerServices;

namespace Retread.Mobile.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RadioButton : ContentView
{
	public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay,
		propertyChanged: (sender, oldValue, newValue) =>
		{
			// An unchanged value returns early, so setting IsChecked on each member below does not
			// restart the group sweep.
			if (EqualityComparer<bool>.Default.Equals((bool)oldValue, (bool)newValue))
				return;

			var btn = sender as RadioButton;
			
			// Only checking sweeps the group; unchecking changes nothing else.
			if ((bool)newValue)
			{
				var group = new List<RadioButton>();

				if (!string.IsNullOrWhiteSpace(btn.GroupName))
				{
					var container = btn.Parent ?? btn;
					// Climbs to the nearest popup or page, or the tree root, so same-named buttons
					// anywhere there form one group; names compare case-insensitively.
					while (container.Parent != null && container is not (Popup or ContentPage)) 
						container = container.Parent;

					group = container.GetVisualTreeDescendants().OfType<RadioButton>()
						.Where(x => string.Equals(x.GroupName, btn.GroupName, StringComparison.OrdinalIgnoreCase)).ToList();
				}
				else
				{
					// With no group name, the group is every radio button under the immediate
					// parent.
					group = btn.Parent.GetVisualTreeDescendants().OfType<RadioButton>().ToList();
				}

				// The sender stays checked and every other member is set false.
				group.ForEach(x => x.IsChecked = x == btn);
			}
		});

	public static readonly BindableProperty GroupNameProperty = BindableProperty.Create(nameof(GroupName), typeof(string), typeof(RadioButton),
		defaultBindingMode: BindingMode.OneWay);

	public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(RadioButton),
		defaultBindingMode: BindingMode.OneWay);
	
	public static readonly BindableProperty IndicatorColorProperty = BindableProperty.Create(nameof(IndicatorColor), typeof(Color), typeof(RadioButton),
		defaultBindingMode: BindingMode.OneWay);

	public bool IsChecked
	{
		get => (bool)GetValue(IsCheckedProperty);
		set => SetValue(IsCheckedProperty, value);
	}
	public string GroupName
	{
		get => (string)GetValue(GroupNameProperty);
		set => SetValue(GroupNameProperty, value);
	}
	public Color TextColor
	{
		get => (Color)GetValue(TextColorProperty);
		set => SetValue(TextColorProperty, value);
	}
	public Color IndicatorColor
	{
		// Falls back to TextColor when no indicator color is set.
		get => (Color)(GetValue(IndicatorColorProperty) ?? TextColor);
		set => SetValue(IndicatorColorProperty, value);
	}

	public RadioButton() => InitializeComponent();

	/// <summary>
	/// Expects the button to sit in a Grid that is this control's direct content.
	/// </summary>
	private static void Button_Clicked(object sender, EventArgs e) => (((sender as Button).Parent as Grid).Parent as RadioButton).IsChecked = true;
}
