// Stand-in for CommunityToolkit.Maui: EventToCommandBehavior, which runs a command when the
// element it is attached to raises the named event.
using System.Globalization;
using System.Reflection;
using System.Windows.Input;

namespace CommunityToolkit.Maui.Behaviors;

public class EventToCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty =
        BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior),
            propertyChanged: (bindable, _, _) => ((EventToCommandBehavior)bindable).Subscribe());

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    public static readonly BindableProperty EventArgsConverterProperty =
        BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

    static readonly MethodInfo _onEventMethod =
        typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic)!;

    VisualElement? _element;
    EventInfo? _event;
    Delegate? _handler;

    public string? EventName
    {
        get => (string?)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public IValueConverter? EventArgsConverter
    {
        get => (IValueConverter?)GetValue(EventArgsConverterProperty);
        set => SetValue(EventArgsConverterProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        _element = bindable;

        // The behavior's bindings resolve against the element's binding context, as the
        // element's own bindings do.
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnElementBindingContextChanged;
        Subscribe();
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        Unsubscribe();
        bindable.BindingContextChanged -= OnElementBindingContextChanged;
        _element = null;
        base.OnDetachingFrom(bindable);
    }

    void OnElementBindingContextChanged(object? sender, EventArgs e) => BindingContext = _element?.BindingContext;

    void Subscribe()
    {
        Unsubscribe();
        if (_element is null || string.IsNullOrWhiteSpace(EventName))
        {
            return;
        }

        _event = _element.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"{_element.GetType().Name} has no event named {EventName}.");
        _handler = Delegate.CreateDelegate(_event.EventHandlerType!, this, _onEventMethod);
        _event.AddEventHandler(_element, _handler);
    }

    void Unsubscribe()
    {
        if (_element is not null && _event is not null && _handler is not null)
        {
            _event.RemoveEventHandler(_element, _handler);
        }

        _event = null;
        _handler = null;
    }

    /// <summary>
    /// The command gets the CommandParameter when one is set, otherwise the event arguments as the
    /// converter turns them, otherwise the event arguments themselves.
    /// </summary>
    void OnEvent(object? sender, object? eventArgs)
    {
        // CommunityToolkit.Maui chains CommandParameter, then the converted arguments, then the
        // event arguments, moving on whenever a value is null. This stub chooses by IsSet instead,
        // so a CommandParameter set to null reaches the command as null. A converter that returns
        // null also passes null rather than the event arguments.
        var parameter = IsSet(CommandParameterProperty) ? CommandParameter
            : EventArgsConverter is { } converter ? converter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture)
            : eventArgs;

        if (Command?.CanExecute(parameter) == true)
        {
            Command.Execute(parameter);
        }
    }
}
