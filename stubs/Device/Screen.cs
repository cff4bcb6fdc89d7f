// Stand-in for the phone's display and touch screen, as text. It shows what is on top (a dialog,
// else a popup, else the page on screen): its title, then each visible label, entry, button,
// switch, picker, list item, drawing pad, camera and picture with a number, and takes the user's
// actions on them:
//   screen          show the top page, popup or dialog
//   tap N           press a button, link, switch, picker, list item or field; draw a stroke on a pad
//   type N TEXT     put TEXT into field N (what was there is replaced)
//   back            the back button
//   swipe N         swipe list item N open (its hidden actions show after it) or shut again
//   scan CODE       a hardware scanner: CODE and Enter as key events through the activity; keys
//                   the activity does not take go to the field last tapped or typed into
//   camera CODE     the camera of the page on screen reads CODE (a Code 128 barcode)
//   wait            let the app work until it has been quiet for two seconds
// It knows no screen of the app: only MAUI's controls.
using System.Reflection;
using System.Text;
using Android.App;
using Android.Views;
using BarcodeScanner.Mobile;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Internals;

namespace Device;

/// <summary>
/// Walks MAUI's visual tree of the top dialog, popup or page, turns it into numbered items, and
/// runs each command on the control behind the item. Every command rebuilds the item list through
/// Look, so a number always refers to the latest walk. Do takes a snapshot of the label texts into
/// _watched, Sample adds labels that have appeared since, and StopWatching returns those that were
/// seen but are gone; Sample does nothing until Do has run. Alerts, action sheets, prompts and
/// picker lists are kept in _dialogs and complete their task when a button or back closes them.
/// </summary>
sealed class Screen(Window window, Activity activity)
{
    const string Help = "commands: screen, tap N, type N TEXT, swipe N, back, scan CODE, camera CODE, wait, quit\n";
    static readonly MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!;

    readonly List<Dialog> _dialogs = [];
    readonly List<string> _seen = [];
    HashSet<string>? _watched;
    InputView? _focused;
    object? _swiped;

    public string Do(string command)
    {
        var words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        _watched = Texts();
        try
        {
            return (words.FirstOrDefault(), words.Length) switch
            {
                ("screen", _) => Show(),
                ("tap", 2) => Tap(Number(words[1])),
                ("type", 3) => Type(Number(words[1]), words[2]),
                ("type", 2) => Type(Number(words[1]), ""),
                ("back", _) => Back(),
                ("swipe", 2) => Swipe(Number(words[1])),
                ("scan", 2) => Scan(words[1]),
                ("camera", 2) => Camera(words[1]),
                ("wait", _) or (null, _) => "",
                _ => Help,
            };
        }
        catch (ScreenException e)
        {
            return $"? {e.Message}\n";
        }
    }

    /// <summary>Notes the texts that came onto the screen since the last look (after each piece of the app's work).</summary>
    public void Sample()
    {
        if (_watched == null)
            return;

        var texts = Texts();
        _seen.AddRange(texts.Where(x => !_watched.Contains(x)));
        _watched = texts;
    }

    /// <summary>The texts that came and went while the last command's work ran.</summary>
    public List<string> StopWatching()
    {
        Sample();
        var seen = _seen.Distinct().Where(x => _watched?.Contains(x) != true).ToList();
        _seen.Clear();
        _watched = null;
        return seen;
    }

    public Task<bool> ShowAlert(Page page, AlertArguments alert)
    {
        var result = new TaskCompletionSource<bool>();
        // The page argument is ignored, and the alert stacks over whatever is on top. Only button
        // 0 (Accept) gives true; Cancel or back gives false.
        Open(new Dialog("alert", alert.Title, alert.Message, [alert.Accept, alert.Cancel], x => result.TrySetResult(x == 0 && alert.Accept != null)));
        return result.Task;
    }

    public Task<string?> ShowActionSheet(Page page, ActionSheetArguments sheet)
    {
        var result = new TaskCompletionSource<string?>();
        string?[] buttons = [.. sheet.Buttons, sheet.Destruction, sheet.Cancel];
        // Back passes null, which answers with the Cancel text, the same as tapping Cancel.
        Open(new Dialog("actions", sheet.Title, null, buttons, x => result.TrySetResult(x is int i ? buttons[i] : sheet.Cancel)));
        return result.Task;
    }

    public Task<string?> ShowPrompt(Page page, PromptArguments prompt)
    {
        var result = new TaskCompletionSource<string?>();
        var dialog = new Dialog("prompt", prompt.Title, prompt.Message, [prompt.Accept, prompt.Cancel], null) { Input = prompt.InitialValue ?? "", Placeholder = prompt.Placeholder, MaxLength = prompt.MaxLength };
        // Only button 0 (Accept) returns the typed Input; Cancel or back gives null.
        dialog.Answer = x => result.TrySetResult(x == 0 ? dialog.Input : null);
        Open(dialog);
        return result.Task;
    }

    static int Number(string text) => int.TryParse(text, out var number) ? number : throw new ScreenException($"{text} is not a number on the screen");

    Page ShownPage()
    {
        var page = window.Navigation.ModalStack.LastOrDefault() ?? window.Page!;
        while (page is NavigationPage navigation)
            page = navigation.CurrentPage;

        return page;
    }

    (string Title, List<Item> Items) Look()
    {
        var items = new List<Item>();
        if (_dialogs.Count > 0)
        {
            var dialog = _dialogs[^1];
            dialog.Show(items);
            return (string.IsNullOrEmpty(dialog.Title) ? dialog.Kind : $"{dialog.Kind}: {dialog.Title}", items);
        }

        if (PopupExtensions.OpenPopups.Count > 0)
        {
            var popup = PopupExtensions.OpenPopups[^1];
            Walk(popup, items, false);
            return ($"popup {popup.GetType().Name}", items);
        }

        var page = ShownPage();
        if (_focused != null && !Ancestors(_focused).Contains(page))
            _focused = null;

        Walk(page, items, false);
        return (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : $"{page.GetType().Name}: {page.Title}", items);
    }

    HashSet<string> Texts()
    {
        var (title, items) = Look();
        return [$"== {title} ==", .. items.Where(x => x.Kind == "label").Select(x => x.Text)];
    }

    string Show()
    {
        var (title, items) = Look();
        var screen = new StringBuilder($"== {title} ==\n");
        for (var i = 0; i < items.Count; i++)
            screen.Append($"{i + 1,3} {items[i].Kind,-7} {items[i].Text}".TrimEnd() + "\n");

        return screen.ToString();
    }

    Item Find(int number)
    {
        var items = Look().Items;
        return number >= 1 && number <= items.Count ? items[number - 1] : throw new ScreenException($"there is no {number} on the screen");
    }

    string Tap(int number)
    {
        var item = Find(number);
        if (item.Tap == null)
            throw new ScreenException($"{number} does nothing when tapped");

        _swiped = null;
        item.Tap();
        return "";
    }

    string Swipe(int number)
    {
        // The row is known by its item: a list may build its rows anew each time it is looked at.
        var swipe = Find(number).Swipe ?? throw new ScreenException($"{number} does not swipe");
        _swiped = _swiped == swipe ? null : swipe;
        return "";
    }

    /// <summary>The camera on the page reads the code, as the scanner's camera view reports a read.</summary>
    string Camera(string code)
    {
        var camera = ((IVisualTreeElement)ShownPage()).GetVisualTreeDescendants().OfType<CameraView>().FirstOrDefault(x => x.IsVisible)
            ?? throw new ScreenException("there is no camera on the screen");
        // Every code is reported as Code 128, and Detect's result chooses the reply.
        return camera.Detect(new BarcodeResult(code, BarcodeFormats.Code128)) ? "camera: the camera read it\n" : "camera: the camera is not scanning\n";
    }

    string Type(int number, string text)
    {
        var item = Find(number);
        if (item.Type == null)
            throw new ScreenException($"{number} takes no text");

        item.Type(text);
        return "";
    }

    string Back()
    {
        if (_dialogs.Count > 0)
            _dialogs[^1].Close(null);
        else if (PopupExtensions.OpenPopups.Count > 0)
            PopupExtensions.OpenPopups[^1].Close();
        else if (!((IWindow)window).BackButtonClicked())
            return "(back leaves the app)\n";

        return "";
    }

    string Scan(string code)
    {
        var taken = false;
        foreach (var character in code)
            taken |= Key(character);

        taken |= Key('\n');
        return taken ? "scan: the page took it\n" : _focused != null ? "scan: typed into the field\n" : "scan: nothing took it\n";
    }

    /// <summary>A key pressed and released; the activity sees it first, then the field.</summary>
    bool Key(char character)
    {
        var taken = activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, character));
        // A key the activity does not take goes to the focused field only if that field is enabled
        // and writable. Enter fires Completed on an Entry and adds nothing to an Editor or
        // SearchBar.
        if (!taken && _focused is { IsEnabled: true, IsReadOnly: false } field)
        {
            if (character == '\n')
                (field as Entry)?.SendCompleted();
            else
                field.Text += character;
        }

        activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, character));
        return taken;
    }

    void Open(Dialog dialog)
    {
        dialog.Closed = () => _dialogs.Remove(dialog);
        _dialogs.Add(dialog);
    }

    void Walk(Element element, List<Item> items, bool inItem)
    {
        if (element is VisualElement { IsVisible: false })
            return;

        switch (element)
        {
            case Label label:
                if (!inItem && Display(label) is { Length: > 0 } text)
                    items.Add(new("label", HasTap(label) ? $"{text}  (link)" : text, HasTap(label) ? () => Tapped(label) : null));
                return;
            case Button button:
                items.Add(new("button", Display(button.Text) + Disabled(button), () =>
                {
                    if (!button.IsEnabled)
                        throw new ScreenException("the button is disabled");
                    // A disabled button makes the command fail here, where a real disabled button
                    // just ignores the touch.
                    button.SendClicked();
                }));
                return;
            case InputView input and (Entry or Editor or SearchBar):
                var shown = input is Entry { IsPassword: true } ? new string('•', input.Text?.Length ?? 0) : input.Text;
                var placeholder = string.IsNullOrEmpty(input.Text) && !string.IsNullOrEmpty(input.Placeholder) ? $" ({input.Placeholder})" : "";
                items.Add(new("entry", $"[{shown}]{placeholder}{Disabled(input)}", () => _focused = input, text => TypeInto(input, text)));
                return;
            case Switch toggle:
                items.Add(new("switch", (toggle.IsToggled ? "on" : "off") + Disabled(toggle), () => toggle.IsToggled = !toggle.IsToggled));
                return;
            case CheckBox check:
                items.Add(new("check", (check.IsChecked ? "on" : "off") + Disabled(check), () => check.IsChecked = !check.IsChecked));
                return;
            case Picker picker:
                items.Add(new("picker", $"{picker.Title}: {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "")}{Disabled(picker)}", () => Open(new Dialog(
                    "picker", picker.Title, null, [.. picker.Items], x => picker.SelectedIndex = x ?? picker.SelectedIndex))));
                return;
            case DatePicker date:
                items.Add(new("date", $"{date.Date:yyyy-MM-dd}{Disabled(date)}", null, text => date.Date = DateTime.TryParse(text, out var day) ? day : throw new ScreenException("type a date as yyyy-mm-dd")));
                return;
            case DrawingView pad:
                // Every tap adds the same fixed two-point stroke, whatever the size of the pad.
                items.Add(new("pad", $"{pad.Lines.Count} strokes", () => pad.Draw([new PointF(10, 10), new PointF(120, 60)])));
                return;
            case WebView web:
                items.Add(new("web", (web.Source as UrlWebViewSource)?.Url ?? "", null));
                return;
            case ActivityIndicator { IsRunning: true }:
                items.Add(new("busy", "", null));
                return;
            case CameraView camera:
                items.Add(new("camera", camera.CameraEnabled && camera.IsScanning ? "scanning" : "off", null));
                return;
            case Image { Source: { } source and not FileImageSource }: // a photo, not the app's artwork
                items.Add(new("picture", (source as UriImageSource)?.Uri.ToString() ?? "", null));
                return;
            case SwipeView swipe:
                // Its actions lie under its content until it is swiped open.
                if (swipe.Content != null)
                    Walk(swipe.Content, items, inItem);
                if (swipe.BindingContext != null && swipe.BindingContext == _swiped)
                    foreach (var revealed in new[] { swipe.LeftItems, swipe.RightItems, swipe.TopItems, swipe.BottomItems }.SelectMany(x => x).OfType<SwipeItemView>())
                        Walk(revealed, items, inItem);
                return;
            case ListView list:
                ListItems(list, items);
                return;
            case ItemsView collection:
                CollectionItems(collection, items);
                return;
            case View view when !inItem && HasTap(view):
                items.Add(new("area", TextsOf(view), () => Tapped(view)));
                break;
        }

        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
            Walk(child, items, inItem);
    }

    /// <summary>The rows of a list; a grouped list shows each group's header, then its rows.</summary>
    void ListItems(ListView list, List<Item> items)
    {
        var cells = list.TemplatedItems;
        for (var i = 0; i < cells.Count; i++)
        {
            var cell = cells[i];
            var index = i;
            if (!list.IsGroupingEnabled)
            {
                Row("item", cell, () => list.NotifyRowTapped(index, cell));
                continue;
            }

            Row("group", cell, null);
            var group = ((ITemplatedItemsList<Cell>)cells).GetGroup(i);
            for (var j = 0; j < group.Count; j++)
            {
                var row = group[j];
                var inGroup = j;
                Row("item", row, () => list.NotifyRowTapped(index, inGroup, row));
            }
        }

        void Row(string kind, Cell cell, Action tap)
        {
            var view = (cell as ViewCell)?.View;
            var swipe = view?.GetVisualTreeDescendants().OfType<SwipeView>().Any() == true;
            var texts = cell is TextCell text ? $"{text.Text} {text.Detail}".Trim() : view != null ? TextsOf(view) : "";
            items.Add(new(kind, swipe ? $"{texts}  (swipe)" : texts, tap) { Swipe = swipe ? cell.BindingContext : null });
            if (view != null)
                Walk(view, items, true);
        }
    }

    void CollectionItems(ItemsView collection, List<Item> items)
    {
        foreach (var item in collection.ItemsSource?.Cast<object>() ?? [])
        {
            // The row is built anew from the template on every look, so it is not the view that
            // the collection shows; it is bound to the item.
            var template = collection.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, collection) : collection.ItemTemplate;
            var view = template?.CreateContent() as View;
            if (view != null)
            {
                view.BindingContext = item;
                view.Parent = collection;
            }

            items.Add(new("item", view != null ? TextsOf(view) : $"{item}", () =>
            {
                // A tap selects the item in single mode and toggles it in multiple mode. Otherwise
                // it fires the row's tap recognizers, and with neither it does nothing.
                if (collection is SelectableItemsView { SelectionMode: SelectionMode.Single } single)
                    single.SelectedItem = item;
                else if (collection is SelectableItemsView { SelectionMode: SelectionMode.Multiple } multiple && !multiple.SelectedItems.Remove(item))
                    multiple.SelectedItems.Add(item);
                else if (view != null && HasTap(view))
                    Tapped(view);
            }));
            if (view != null)
                Walk(view, items, true);
        }
    }

    void TypeInto(InputView input, string text)
    {
        if (!input.IsEnabled || input.IsReadOnly)
            throw new ScreenException("the field takes no text now");

        _focused = input;
        input.Text = text.Length > input.MaxLength ? text[..input.MaxLength] : text;
    }

    static IEnumerable<Element> Ancestors(Element element)
    {
        for (var parent = element.Parent; parent != null; parent = parent.Parent)
            yield return parent;
    }

    static bool HasTap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

    static void Tapped(View view)
    {
        foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            SendTapped.Invoke(tap, [view, null]);
    }

    static string Disabled(VisualElement element) => element.IsEnabled ? "" : "  (disabled)";

    static string TextsOf(Element element) => string.Join(" | ", element.GetVisualTreeDescendants().OfType<Label>()
        .Where(x => x.IsVisible && Ancestors(x).OfType<VisualElement>().All(a => a.IsVisible))
        .Select(Display).Where(x => x.Length > 0));

    static string Display(Label label) => Display(label.FormattedText is { } formatted ? string.Concat(formatted.Spans.Select(x => x.Text)) : label.Text);

    /// <summary>One line of text; an icon font's glyph shows as its code point.</summary>
    static string Display(string? text) => string.Concat((text ?? "").Trim().Select(x => x switch
    {
        >= '\uE000' and <= '\uF8FF' => $"<{(int)x:x4}>",
        '\n' or '\r' => " ",
        _ => x.ToString(),
    }));

    sealed record Item(string Kind, string Text, Action? Tap, Action<string>? Type = null)
    {
        public object? Swipe { get; init; }
    }

    sealed class ScreenException(string message) : Exception(message);

    /// <summary>An alert, action sheet, prompt or picker list over the app, answered by a button's index (null: dismissed).</summary>
    sealed class Dialog(string kind, string? title, string? message, string?[] buttons, Action<int?>? answer)
    {
        public string Kind => kind;
        public string? Title => title;
        public Action<int?>? Answer { get; set; } = answer;
        public Action? Closed { get; set; }
        public string? Input { get; set; }
        public string? Placeholder { get; init; }
        public int MaxLength { get; init; } = -1;

        public void Close(int? button)
        {
            Closed?.Invoke();
            Answer?.Invoke(button);
        }

        public void Show(List<Item> items)
        {
            if (!string.IsNullOrEmpty(message))
                items.Add(new("label", Display(message), null));
            if (Input != null)
                items.Add(new("entry", $"[{Input}]{(Input.Length == 0 && Placeholder != null ? $" ({Placeholder})" : "")}", null,
                    text => Input = MaxLength >= 0 && text.Length > MaxLength ? text[..MaxLength] : text));
            for (var i = 0; i < buttons.Length; i++)
            {
                var index = i;
                if (buttons[i] != null)
                    items.Add(new("button", Display(buttons[i]), () => Close(index)));
            }
        }
    }
}
