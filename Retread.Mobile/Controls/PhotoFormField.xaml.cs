/*
 * Holds a labelled photo slot with a take-photo command, a delete action, an error text and a
 * read-only flag. Image accepts several kinds of value. Its change callback converts whatever it
 * receives into the ImageSource of the inner photo control. The other properties have no callbacks
 * and only hold values for the page's bindings.
 */
using System.Windows.Input;

namespace Retread.Mobile.Controls;

/// <summary>
/// A labelled photo: the icon button (Command) takes one, unless the field is read-only, and the
/// delete text (DeleteImageCommand) removes it. Image is the photo as an ImageSource, a file path
/// or the image's bytes.
/// </summary>
public partial class PhotoFormField : BaseFormField
{
    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(nameof(LabelText), typeof(string), typeof(PhotoFormField));

    public static readonly BindableProperty IconProperty =
        BindableProperty.Create(nameof(Icon), typeof(string), typeof(PhotoFormField));

    /// <summary>
    /// Bytes become a stream source whose factory opens a new MemoryStream over the same array each
    /// time the image is read. A string is treated as a file path. An ImageSource is used as it is.
    /// Any other value, including null, becomes null through the as cast, which clears the photo.
    /// For example, setting Image to an int shows no picture.
    /// </summary>
    public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(nameof(Image), typeof(object), typeof(PhotoFormField),
            propertyChanged: (bindable, _, newValue) => ((PhotoFormField)bindable).photo.Source = newValue switch
            {
                byte[] bytes => ImageSource.FromStream(() => new MemoryStream(bytes)),
                string path => ImageSource.FromFile(path),
                _ => newValue as ImageSource,
            });

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PhotoFormField));

    public static readonly BindableProperty DeleteImageLabelProperty =
        BindableProperty.Create(nameof(DeleteImageLabel), typeof(string), typeof(PhotoFormField));

    /// <summary>
    /// The delete text is hidden by default and shows only when this is set to true.
    /// </summary>
    public static readonly BindableProperty DeleteImageLabelVisibleProperty =
        BindableProperty.Create(nameof(DeleteImageLabelVisible), typeof(bool), typeof(PhotoFormField), false);

    public static readonly BindableProperty DeleteImageCommandProperty =
        BindableProperty.Create(nameof(DeleteImageCommand), typeof(ICommand), typeof(PhotoFormField));

    public static readonly BindableProperty ErrorLabelProperty =
        BindableProperty.Create(nameof(ErrorLabel), typeof(string), typeof(PhotoFormField));

    /// <summary>
    /// This flag has no callback here. Whether the take-photo button responds to it depends on the
    /// bindings to it.
    /// </summary>
    public static readonly BindableProperty IsReadOnlyProperty =
        BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(PhotoFormField), false);

    public PhotoFormField()
    {
        InitializeComponent();
    }

    public string? LabelText { get => (string?)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
    public string? Icon { get => (string?)GetValue(IconProperty); set => SetValue(IconProperty, value); }
    public object? Image { get => GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
    public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public string? DeleteImageLabel { get => (string?)GetValue(DeleteImageLabelProperty); set => SetValue(DeleteImageLabelProperty, value); }
    public bool DeleteImageLabelVisible { get => (bool)GetValue(DeleteImageLabelVisibleProperty); set => SetValue(DeleteImageLabelVisibleProperty, value); }
    public ICommand? DeleteImageCommand { get => (ICommand?)GetValue(DeleteImageCommandProperty); set => SetValue(DeleteImageCommandProperty, value); }
    public string? ErrorLabel { get => (string?)GetValue(ErrorLabelProperty); set => SetValue(ErrorLabelProperty, value); }
    public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
}
