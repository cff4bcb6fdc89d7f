/*
 * Wraps a drawing canvas that captures a signature. After each finished stroke, every line drawn
 * so far is rendered to a 480x270 image, and the bytes go into the bindable SignatureBytes.
 * Clearing wipes the strokes and sets those bytes to null. The instruction and clear-button texts
 * are pushed into named XAML elements through property-changed callbacks.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Platform;

namespace Retread.Mobile.Controls;

public partial class SignatureCaptureCanvas : ContentView
{
    /// <summary>
    /// Defaults to OneWay; the control writes this value itself after each stroke and on clear, so
    /// consumers read it.
    /// </summary>
    public static readonly BindableProperty SignatureBytesProperty =
        BindableProperty.Create(
            nameof(SignatureBytes),
            typeof(byte[]),
            typeof(SignatureCaptureCanvas),
            defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty InstructionTextProperty =
        BindableProperty.Create(
            nameof(InstructionText),
            typeof(string),
            typeof(SignatureCaptureCanvas),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnInstructionTextChanged);

    public static readonly BindableProperty ClearTextProperty =
        BindableProperty.Create(
            nameof(ClearText),
            typeof(string),
            typeof(SignatureCaptureCanvas),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnClearTextChanged);

    private static void OnInstructionTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SignatureCaptureCanvas signatureCaptureCanvas = (SignatureCaptureCanvas)bindable;
        // Sets the label directly instead of binding it; a null new value leaves the label with no
        // text.
        signatureCaptureCanvas.instructionsLabel.Text = (string)newValue;
    }

    private static void OnClearTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SignatureCaptureCanvas signatureCaptureCanvas = (SignatureCaptureCanvas)bindable;
        signatureCaptureCanvas.clearButton.Text = (string)newValue;
    }

    public ICommand ClearCommand { get; private set; }

    public byte[] SignatureBytes
    {
        get => (byte[])GetValue(SignatureBytesProperty);
        set => SetValue(SignatureBytesProperty, value);
    }

    public string InstructionText
    {
        get => (string)GetValue(InstructionTextProperty);
        set => SetValue(InstructionTextProperty, value);
    }

    public string ClearText
    {
        get => (string)GetValue(ClearTextProperty);
        set => SetValue(ClearTextProperty, value);
    }

    public SignatureCaptureCanvas()
	{
		InitializeComponent();

        signatureDrawingCanvas.DrawingLineCompleted += SignatureDrawingCanvas_DrawingLineCompleted;
        // Exposes ClearSignature as a command so it can be bound.
        ClearCommand = new Command(ClearSignature);
    }

    async void SignatureDrawingCanvas_DrawingLineCompleted(object? sender, DrawingLineCompletedEventArgs e)
    {
        // Renders all strokes drawn so far, not only the one just finished, so the stored bytes
        // always hold the whole signature.
        SignatureBytes = await GetSignatureByteArray();
    }

    public void ClearSignature()
    {
        signatureDrawingCanvas.Clear();
        SignatureBytes = null;
    }

    public async Task<byte[]> GetSignatureByteArray()
    {
        var lines = signatureDrawingCanvas.Lines;
        // Output size is fixed, whatever size the canvas has on screen.
        var size = new Size(480, 270);

        // The transparent background keeps undrawn areas transparent in the image. The rendered
        // stream is copied into an array before it is disposed.
        using (var stream = await CommunityToolkit.Maui.Views.DrawingView.GetImageStream(lines, size, Colors.Transparent.AsPaint()))
        {
            using var memoryStream = new MemoryStream();
            await stream.CopyToAsync(memoryStream);

            return memoryStream.ToArray();
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        // The null-conditional covers a call made before the canvas field is set. Any resize
        // erases the strokes.
        signatureDrawingCanvas?.Clear();
    }
}
