/*
 * A form field that offers a separator colour and a separator visibility flag, which defaults to
 * true, as bindable properties for its XAML layout to use. The constructor loads that layout
 * through InitializeComponent.
 */
namespace Retread.Mobile.Controls;

public partial class BaseFormField : ContentView
{
	public static readonly BindableProperty SeparatorColorProperty
		= BindableProperty.Create(nameof(SeparatorColor), typeof(Color), typeof(BaseFormField));

	public static readonly BindableProperty SeparatorVisibilityProperty
		= BindableProperty.Create(nameof(SeparatorVisibility), typeof(bool), typeof(BaseFormField), true);

	public Color SeparatorColor
	{
		get { return (Color)GetValue(SeparatorColorProperty); }
		set { SetValue(SeparatorColorProperty, value); }
	}

	public bool SeparatorVisibility
	{
		get { return (bool)GetValue(SeparatorVisibilityProperty); }
		set { SetValue(SeparatorVisibilityProperty, value); }
	}

	public BaseFormField()
	{
		InitializeComponent();
	}
}
