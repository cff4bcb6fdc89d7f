/*
 * A .NET MAUI view holding one bindable true/false flag, false by default, which bindings can both
 * read and write.
 */
namespace Retread.Mobile.Controls;

public partial class RejectedIndicator : ContentView
{
	/// <summary>
	/// Default TwoWay mode sends values set on the view back to the bound source without naming a
	/// Mode in the binding.
	/// </summary>
	public static readonly BindableProperty IsRejectedProperty =
		BindableProperty.Create(nameof(IsRejected), typeof(bool), typeof(RejectedIndicator), false, BindingMode.TwoWay);

	public bool IsRejected
	{
		get => (bool)GetValue(IsRejectedProperty);
		set => SetValue(IsRejectedProperty, value);
	}

	public RejectedIndicator()
	{
		InitializeComponent();
	}
}
