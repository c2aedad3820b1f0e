// Part of the phone stand-in's host program: the screen as text. It reads what the running Forms
// application shows (page, popups, alert, prompt, camera) and what on it can be tapped or typed in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rg.Plugins.Popup.Services;
using SpotClientApp.Controls;
using SpotClientApp.Controls.Basic;
using Xamarin.Forms;
using ZXing.Mobile;
using Button = Xamarin.Forms.Button;

namespace AndroidHost
{
    /// <summary>What the user sees of one page or popup: its lines, and what a tap or typing reaches.</summary>
    sealed class Screen
    {
        public sealed class Target
        {
            public string[] Parts;
            public Action Tap;
        }

        readonly List<(string Kind, string Text)> lines = new List<(string, string)>();
        public readonly List<Target> Targets = new List<Target>();
        public readonly List<Entry> Entries = new List<Entry>();
        readonly Dictionary<ImageSource, Headshot> headshots = new Dictionary<ImageSource, Headshot>();

        public Screen(Page page) => Walk(page, lines);

        public IEnumerable<string> Lines => lines.Select(l => "  " + Format(l));

        static string Format((string Kind, string Text) line) => line.Kind == "button" ? $"button: [{line.Text}]" : line.Kind + ": " + line.Text;

        /// <summary>The page the user sees now: the application's main page, or the page on top of it.</summary>
        public static Page Shown()
        {
            var page = Application.Current?.MainPage;
            while (true)
            {
                if (page?.Navigation.ModalStack.LastOrDefault() is Page modal) page = modal;
                else if (page is NavigationPage navigation) page = navigation.CurrentPage;
                else if (page is TabbedPage tabs) page = tabs.CurrentPage;
                else return page;
            }
        }

        static string Title(Page page) => "--- " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : $" \"{page.Title}\"");

        /// <summary>The whole screen as text: page (or home when the app is not in front), popups, camera, alert, prompt.</summary>
        public static string Text(bool inFront)
        {
            var text = new List<string>();
            var page = Shown();
            if (!inFront) text.Add("--- home");
            else if (page != null)
            {
                text.Add(Title(page));
                text.AddRange(new Screen(page).Lines);
                foreach (var popup in PopupNavigation.Instance.PopupStack)
                {
                    text.Add("popup " + popup.GetType().Name + ":");
                    text.AddRange(new Screen(popup).Lines);
                }
                if (MobileBarcodeScanner.Open is MobileBarcodeScanner scanner) text.Add("camera: " + scanner.TopText);
            }
            if (Android.Phone.Alert is Android.Alert alert) text.Add("alert: " + alert);
            if (Android.Phone.Prompt is Android.Prompt prompt) text.Add("prompt: " + prompt);
            return string.Join("\n", text.Select(l => l.Replace("\r", "").Replace('\n', ' ')));
        }

        void Walk(Element element, List<(string Kind, string Text)> into)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            // Headshots the element or its data hold: read from properties of the element and fields of
            // the data, since a view model's getter may start work.
            foreach (var property in element.GetType().GetProperties().Where(p => p.PropertyType == typeof(Headshot)))
                Keep(property.GetValue(element));
            for (var type = element.BindingContext?.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(Headshot)))
                    Keep(field.GetValue(element.BindingContext));
            Keep(element.BindingContext);
            switch (element)
            {
                case PanelButton panel:
                    var sub = new List<(string, string)>();
                    Walk(panel.ContentPanel, sub);
                    var button = Descendants(panel).OfType<Button>().First();
                    Button(string.Join(" ", sub.Select(l => l.Item2)), button.IsEnabled, () => ((IButtonController)button).SendClicked(), into);
                    return;
                case Button plain:
                    if (!string.IsNullOrEmpty(plain.Text)) Button(plain.Text, plain.IsEnabled, () => ((IButtonController)plain).SendClicked(), into);
                    return;
                case Entry entry:
                    into.Add(("entry " + entry.Placeholder, entry.IsPassword ? new string('•', entry.Text?.Length ?? 0) : entry.Text));
                    Entries.Add(entry);
                    return;
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    if (string.IsNullOrEmpty(text)) return;
                    if (Taps(label) is Action tap) Button(text, label.IsEnabled, tap, into);
                    else into.Add(("label", text));
                    return;
                case Image image:
                    if (image.Source != null && headshots.TryGetValue(image.Source, out var headshot))
                        into.Add(("image", $"headshot {Initials(headshot.Name)} {Size(headshot.Data)}"));
                    return;
                case ListView list:
                    var index = 0;
                    foreach (Cell cell in list.TemplatedItems)
                        Row(cell is ViewCell row ? row.View : cell, list.NotifyRowTapped, index++, cell, into);
                    return;
            }
            var children = ((IElementController)element).LogicalChildren.ToList();
            var inner = new List<(string Kind, string Text)>();
            if (element is Layout && BindableLayout.GetItemsSource(element) != null)
                children.ForEach(child => Row(child, null, 0, null, inner));
            else
                children.ForEach(child => Walk(child, inner));
            if (Taps(element) is Action act)
            {
                if (inner.Count == 0 && Descendants(element).OfType<Image>().Select(i => ResourceKey(i.Source)).FirstOrDefault(k => k != null) is string key)
                    inner.Add(("button", key));
                else if (inner.Count == 1 && inner[0].Kind == "label")
                    inner[0] = ("button", inner[0].Text);
                Targets.Add(new Target { Parts = inner.Select(l => l.Text).ToArray(), Tap = act });
            }
            into.AddRange(inner);
        }

        void Row(Element row, Action<int, Cell> tapped, int index, Cell cell, List<(string, string)> into)
        {
            var sub = new List<(string Kind, string Text)>();
            Walk(row, sub);
            if (sub.Count == 0) return;
            var text = string.Join(" | ", sub.Select(l => l.Text));
            into.Add(("row", text));
            if (tapped != null) Targets.Add(new Target { Parts = sub.Select(l => l.Text).Prepend(text).ToArray(), Tap = () => tapped(index, cell) });
        }

        void Button(string text, bool enabled, Action tap, List<(string, string)> into)
        {
            into.Add(("button", text));
            if (enabled) Targets.Add(new Target { Parts = new[] { text }, Tap = tap });
        }

        // A headshot's picture, once it has made it.
        static readonly FieldInfo picture = typeof(Headshot).GetField("_source", BindingFlags.Instance | BindingFlags.NonPublic);

        void Keep(object headshot)
        {
            if (headshot is Headshot h && picture.GetValue(h) is ImageSource source) headshots[source] = h;
        }

        // A headshot shows the person's initials: the first letter of each word of the name.
        static string Initials(string name) =>
            string.Concat((name ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => char.ToUpper(w[0])));

        // The picture's size in pixels, which tells a photo from the drawn initials.
        static string Size(byte[] picture) => SkiaSharp.SKBitmap.DecodeBounds(picture) is var info && info.Width > 0 ? $"{info.Width}x{info.Height}" : "?";

        static Action Taps(Element element)
        {
            var view = element as View;
            var taps = view?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps == null || taps.Count == 0 || !view.IsEnabled) return null;
            return () => taps.ForEach(t => t.SendTapped(view));
        }

        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Descendants(c).Prepend(c));

        // The application resource an icon shows, by its key; the dictionaries merged in are read too.
        static readonly PropertyInfo merged = typeof(ResourceDictionary).GetProperty("MergedResources", BindingFlags.Instance | BindingFlags.NonPublic);

        static string ResourceKey(ImageSource source) => source == null ? null :
            ((IEnumerable<KeyValuePair<string, object>>)merged.GetValue(Application.Current.Resources)).FirstOrDefault(r => ReferenceEquals(r.Value, source)).Key;

        /// <summary>The entries of the screen by name, as x:Name calls them in their page or control.</summary>
        public static IEnumerable<(string Name, Entry Entry)> Named(Page page) =>
            Descendants(page).Prepend(page).SelectMany(e => e.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => typeof(Entry).IsAssignableFrom(f.FieldType)).Select(f => (f.Name, (Entry)f.GetValue(e))));
    }
}
