// Prints the pages the program shows: the page on top of a window (through Shell, navigation,
// flyout and modal pages), its type and the texts a user would see on it.
using System.Text;

namespace Start;

public static class PagePrinter
{
    /// <summary>The page the user sees in the window.</summary>
    public static Page Shown(Window window)
    {
        if (window?.Navigation.ModalStack.LastOrDefault() is Page modal)
            return Innermost(modal);
        return Innermost(window?.Page);
    }

    static Page Innermost(Page page) => page switch
    {
        // A shell made the main page (the side-menu shell after log-on) keeps its own modal and navigation stacks.
        Shell shell when shell.Navigation?.ModalStack?.LastOrDefault() is Page modal => Innermost(modal),
        Shell shell when shell.Navigation?.NavigationStack?.LastOrDefault() is Page pushed => Innermost(pushed),
        // As the phone's shell renderer does, the shell's current content is made when it is shown.
        Shell shell when (shell.CurrentPage ?? (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent()) is Page shown
            => Innermost(shown),
        NavigationPage navigation when navigation.CurrentPage != null => Innermost(navigation.CurrentPage),
        FlyoutPage flyout when flyout.Detail != null => Innermost(flyout.Detail),
        TabbedPage tabbed when tabbed.CurrentPage != null => Innermost(tabbed.CurrentPage),
        _ => page,
    };

    /// <summary>The page's type, its title and its visible Label, Button and Entry texts, one a line.</summary>
    public static string Describe(Page page)
    {
        var text = new StringBuilder($"== {page?.GetType().FullName ?? "(no page)"}");
        if (!string.IsNullOrEmpty(page?.Title))
            text.Append($" \"{page.Title}\"");
        text.AppendLine();
        if (page != null)
            foreach (var line in Texts(page))
                text.AppendLine("   " + line);
        return text.ToString();
    }

    public static IEnumerable<string> Texts(Element element)
    {
        if (element is VisualElement { IsVisible: false })
            yield break;
        var own = element switch
        {
            Label label => label.FormattedText?.ToString() is { Length: > 0 } formatted ? formatted : label.Text,
            Button button => $"[{button.Text}]",
            Entry entry => $"<{(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text)}>",
            _ => null,
        };
        if (!string.IsNullOrWhiteSpace(own))
            yield return own.Trim();
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
            foreach (var line in Texts(child))
                yield return line;
    }

    /// <summary>Drains the dispatcher and prints each page the window (once there is one) shows as it moves on, until
    /// nothing has happened for <paramref name="idle"/> or <paramref name="limit"/> has passed.
    /// Returns the pages shown, in order.</summary>
    public static List<Page> Follow(StandInDispatcher dispatcher, Func<Window> window, TextWriter output, TimeSpan idle, TimeSpan limit)
    {
        var shown = new List<Page>();
        var end = DateTime.UtcNow + limit;
        var quietSince = DateTime.UtcNow;
        while (DateTime.UtcNow < end && DateTime.UtcNow - quietSince < idle)
        {
            // The page is looked at before each piece of work, so the first page is seen even when
            // the first piece of work already moves on from it.
            var page = Shown(window());
            if (page != null && !ReferenceEquals(page, shown.LastOrDefault()))
            {
                shown.Add(page);
                output.Write(Describe(page));
                quietSince = DateTime.UtcNow;
            }
            if (dispatcher.RunOnce(TimeSpan.FromMilliseconds(50)))
                quietSince = DateTime.UtcNow;
        }
        return shown;
    }
}
