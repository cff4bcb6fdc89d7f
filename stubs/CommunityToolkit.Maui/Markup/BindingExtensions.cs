// Stand-in for CommunityToolkit.Maui.Markup: Bind and BindCommand, the fluent bindings of the
// views built in code, by path or by getter function, onto a named or the control's default
// property.
using System.Text;
using System.Windows.Input;
using Microsoft.Maui.Controls.Internals;

namespace CommunityToolkit.Maui.Markup;

public static class BindingExtensions
{
    public static TBindable Bind<TBindable>(this TBindable bindable, BindableProperty targetProperty, string path = Binding.SelfPath,
        BindingMode mode = BindingMode.Default, IValueConverter? converter = null, object? converterParameter = null,
        string? stringFormat = null, object? source = null, object? targetNullValue = null, object? fallbackValue = null)
        where TBindable : BindableObject
    {
        bindable.SetBinding(targetProperty, new Binding(path, mode, converter, converterParameter, stringFormat, source)
        {
            TargetNullValue = targetNullValue,
            FallbackValue = fallbackValue
        });
        return bindable;
    }

    /// <summary>
    /// Binds the control's default property (<see cref="DefaultProperty"/>).
    /// </summary>
    public static TBindable Bind<TBindable>(this TBindable bindable, string path = Binding.SelfPath,
        BindingMode mode = BindingMode.Default, IValueConverter? converter = null, object? converterParameter = null,
        string? stringFormat = null, object? source = null, object? targetNullValue = null, object? fallbackValue = null)
        where TBindable : BindableObject =>
        bindable.Bind(DefaultProperty(bindable), path, mode, converter, converterParameter, stringFormat, source, targetNullValue, fallbackValue);

    public static TBindable Bind<TBindable>(this TBindable bindable, BindableProperty targetProperty, BindingBase binding)
        where TBindable : BindableObject
    {
        bindable.SetBinding(targetProperty, binding);
        return bindable;
    }

    /// <summary>
    /// Binds through a getter on the binding context. With handlers, the binding follows the
    /// property changes they name; without, it follows the member path that the getter reads.
    /// </summary>
    public static TBindable Bind<TBindable, TBindingContext, TSource>(this TBindable bindable, BindableProperty targetProperty,
        Func<TBindingContext, TSource> getter, (Func<TBindingContext, object?>, string)[]? handlers = null,
        Action<TBindingContext, TSource>? setter = null, BindingMode mode = BindingMode.Default,
        IValueConverter? converter = null, object? converterParameter = null, string? stringFormat = null,
        object? source = null, object? targetNullValue = null, object? fallbackValue = null)
        where TBindable : BindableObject
    {
        bindable.SetBinding(targetProperty,
            CreateBinding(getter, handlers, setter, mode, converter, converterParameter, stringFormat, source, targetNullValue, fallbackValue));
        return bindable;
    }

    /// <summary>
    /// The getter form with a setter, which writes the control's changes back (TwoWay by default).
    /// </summary>
    public static TBindable Bind<TBindable, TBindingContext, TSource>(this TBindable bindable, BindableProperty targetProperty,
        Func<TBindingContext, TSource> getter, Action<TBindingContext, TSource> setter, BindingMode mode = BindingMode.TwoWay)
        where TBindable : BindableObject
        => bindable.Bind(targetProperty, getter, null, setter, mode);

    /// <summary>
    /// As the getter form, with the value converted on its way to the control (and back).
    /// </summary>
    public static TBindable Bind<TBindable, TBindingContext, TSource, TDest>(this TBindable bindable, BindableProperty targetProperty,
        Func<TBindingContext, TSource> getter, (Func<TBindingContext, object?>, string)[]? handlers = null,
        Action<TBindingContext, TSource>? setter = null, BindingMode mode = BindingMode.Default,
        Func<TSource?, TDest>? convert = null, Func<TDest?, TSource>? convertBack = null, string? stringFormat = null,
        object? source = null, object? targetNullValue = null, object? fallbackValue = null)
        where TBindable : BindableObject
    {
        var converter = new FuncConverter<TSource, TDest>(convert, convertBack);
        bindable.SetBinding(targetProperty,
            CreateBinding(getter, handlers, setter, mode, converter, null, stringFormat, source, targetNullValue, fallbackValue));
        return bindable;
    }

    /// <summary>
    /// The getter form onto the control's default property.
    /// </summary>
    public static TBindable Bind<TBindable, TBindingContext, TSource>(this TBindable bindable,
        Func<TBindingContext, TSource> getter, (Func<TBindingContext, object?>, string)[]? handlers = null,
        Action<TBindingContext, TSource>? setter = null, BindingMode mode = BindingMode.Default,
        IValueConverter? converter = null, object? converterParameter = null, string? stringFormat = null,
        object? source = null, object? targetNullValue = null, object? fallbackValue = null)
        where TBindable : BindableObject =>
        bindable.Bind(DefaultProperty(bindable), getter, handlers, setter, mode, converter, converterParameter, stringFormat, source, targetNullValue, fallbackValue);

    /// <summary>
    /// Binds the control's command, and its parameter unless parameterPath is null.
    /// </summary>
    public static TBindable BindCommand<TBindable>(this TBindable bindable, string path = Binding.SelfPath, object? source = null,
        string? parameterPath = Binding.SelfPath, object? parameterSource = null)
        where TBindable : BindableObject
    {
        bindable.SetBinding(CommandProperties(bindable).Command, new Binding(path, source: source));
        if (parameterPath is not null)
        {
            bindable.SetBinding(CommandProperties(bindable).Parameter, new Binding(parameterPath, source: parameterSource));
        }

        return bindable;
    }

    public static TBindable BindCommand<TBindable, TBindingContext>(this TBindable bindable, Func<TBindingContext, ICommand?> getter,
        (Func<TBindingContext, object?>, string)[]? handlers = null, object? source = null)
        where TBindable : BindableObject =>
        bindable.Bind(CommandProperties(bindable).Command, getter, handlers, source: source);

    static BindingBase CreateBinding<TBindingContext, TSource>(Func<TBindingContext, TSource> getter,
        (Func<TBindingContext, object?>, string)[]? handlers, Action<TBindingContext, TSource>? setter, BindingMode mode,
        IValueConverter? converter, object? converterParameter, string? stringFormat, object? source,
        object? targetNullValue, object? fallbackValue)
    {
        // When the getter's path can be read, this stub returns a plain path Binding and ignores
        // the setter, so two-way writes go through the path on the binding context instead of
        // calling the setter. CommunityToolkit.Maui.Markup does not read a getter's compiled code;
        // it builds a typed binding that calls the setter.
        if (handlers is null && PathOf(getter) is { } path)
        {
            return new Binding(path, mode, converter, converterParameter, stringFormat, source)
            {
                TargetNullValue = targetNullValue,
                FallbackValue = fallbackValue
            };
        }

        // Without handlers or a readable path, the value is read whenever the context is set.
        return new TypedBinding<TBindingContext, TSource>(
            context => context is null ? (default!, false) : (getter(context), true),
            setter is null ? null : (context, value) => setter(context, value),
            handlers?.Select(h => Tuple.Create(h.Item1, h.Item2)).ToArray() ?? [])
        {
            Mode = mode,
            Converter = converter,
            ConverterParameter = converterParameter,
            StringFormat = stringFormat,
            Source = source,
            TargetNullValue = targetNullValue,
            FallbackValue = fallbackValue
        };
    }

    /// <summary>
    /// The binding path of a getter that only reads members of its argument, such as
    /// vm => vm.Snapshot.Name or vm => vm.Errors["Name"], read from its compiled code; null for
    /// any other getter.
    /// </summary>
    static string? PathOf(Delegate getter)
    {
        var method = getter.Method;
        var il = method.GetMethodBody()?.GetILAsByteArray();
        if (il is null)
        {
            return null;
        }

        var module = method.Module;
        var typeArguments = method.DeclaringType?.GetGenericArguments();
        var methodArguments = method.IsGenericMethod ? method.GetGenericArguments() : null;
        byte loadArgument = method.IsStatic ? (byte)0x02 : (byte)0x03;
        var path = new StringBuilder();
        bool started = false;
        string? key = null;

        for (int i = 0; i < il.Length;)
        {
            byte opCode = il[i++];
            if (opCode == 0x00) // nop
            {
                continue;
            }

            if (opCode == loadArgument && !started)
            {
                started = true;
                continue;
            }

            if (!started)
            {
                return null;
            }

            switch (opCode)
            {
                case 0x72: // ldstr
                    key = module.ResolveString(BitConverter.ToInt32(il, i));
                    i += 4;
                    break;
                case 0x28 or 0x6F: // call, callvirt
                    var called = module.ResolveMethod(BitConverter.ToInt32(il, i), typeArguments, methodArguments);
                    i += 4;
                    if (called is null || !called.IsSpecialName || !called.Name.StartsWith("get_"))
                    {
                        return null;
                    }

                    if (called.Name == "get_Item" && key is not null)
                    {
                        path.Append('[').Append(key).Append(']');
                        key = null;
                    }
                    else if (called.GetParameters().Length == 0)
                    {
                        path.Append(path.Length > 0 ? "." : "").Append(called.Name[4..]);
                    }
                    else
                    {
                        return null;
                    }

                    break;
                case 0x7B: // ldfld
                    var field = module.ResolveField(BitConverter.ToInt32(il, i), typeArguments, methodArguments);
                    i += 4;
                    path.Append(path.Length > 0 ? "." : "").Append(field?.Name);
                    break;
                case 0x2A: // ret
                    return key is null ? (path.Length == 0 ? Binding.SelfPath : path.ToString()) : null;
                default:
                    return null;
            }
        }

        return null;
    }

    /// <summary>
    /// The property a binding without a named one goes to.
    /// </summary>
    static BindableProperty DefaultProperty(BindableObject bindable) => bindable switch
    {
        InputView => InputView.TextProperty,
        Label => Label.TextProperty,
        Span => Span.TextProperty,
        Button => Button.CommandProperty,
        ImageButton => ImageButton.CommandProperty,
        Switch => Switch.IsToggledProperty,
        Picker => Picker.SelectedItemProperty,
        CheckBox => CheckBox.IsCheckedProperty,
        _ => throw new ArgumentException($"{bindable.GetType().Name} has no default property to bind.")
    };

    /// <summary>
    /// The control type's own CommandProperty and CommandParameterProperty.
    /// </summary>
    static (BindableProperty Command, BindableProperty Parameter) CommandProperties(BindableObject bindable)
    {
        const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy;
        var type = bindable.GetType();
        return (type.GetField("CommandProperty", flags)?.GetValue(null) as BindableProperty
                    ?? throw new ArgumentException($"{type.Name} has no command to bind."),
                type.GetField("CommandParameterProperty", flags)?.GetValue(null) as BindableProperty
                    ?? throw new ArgumentException($"{type.Name} has no command parameter to bind."));
    }
}
