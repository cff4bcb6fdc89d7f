// Stand-in for Plugin.Maui.KeyListener: a command that receives what a hardware keyboard or
// scanner types into an entry, when Enter completes it.
using System.Windows.Input;
using Microsoft.Maui.Handlers;

namespace Plugin.Maui.KeyListener;

public static class KeyListener
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(KeyListener), null);

    public static ICommand? GetCommand(BindableObject bindable) => (ICommand?)bindable.GetValue(CommandProperty);

    public static void SetCommand(BindableObject bindable, ICommand? command) => bindable.SetValue(CommandProperty, command);
}

/// <summary>
/// An entry whose typed text goes to its KeyListener command when Enter completes it; the entry is
/// then emptied for the next input.
/// </summary>
public class KeyListenerEntry : Entry
{
    public KeyListenerEntry()
    {
        Completed += (_, _) =>
        {
            var command = KeyListener.GetCommand(this);
            if (!string.IsNullOrWhiteSpace(Text) && command?.CanExecute(Text.Trim()) == true)
            {
                command.Execute(Text.Trim());
                Text = string.Empty;
            }
        };
    }
}

public static class KeyListenerAppBuilderExtensions
{
    public static MauiAppBuilder UseKeyListener(this MauiAppBuilder builder) =>
        builder.ConfigureMauiHandlers(handlers => handlers.AddHandler<KeyListenerEntry, EntryHandler>());
}
