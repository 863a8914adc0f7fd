// Phone stand-in: does what a phone's platform does for the app (starts it, shows its pages, passes on
// taps, typing and dialog answers) and shows each page as numbered text lines on the console.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DockerClient.Core.Export;
using DockerClient.Mobile;
using DockerClient.Mobile.Export;
using DockerClient.Mobile.Interfaces;
using GoogleVisionBarCodeScanner;
using MarcTron.Plugin.Controls;
using Microcharts.Forms;
using Microsoft.Extensions.DependencyInjection;
using Plugin.Segmented.Control;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace DockerClient.Phone
{
    /// <summary>
    /// One line of the screen: what it shows and what a tap, typing or a row's menu does with it.
    /// </summary>
    public class ScreenItem
    {
        public string Text { get; set; }
        public Element Element { get; set; }
        public Action Tap { get; set; }
        public Action<string> Type { get; set; }
        public IList<MenuItem> Menu { get; set; }
    }

    /// <summary>
    /// A dialog the app waits on: an alert, an action sheet or a prompt.
    /// </summary>
    public class Dialog
    {
        public string Text { get; set; }
        public Action<string> Answer { get; set; }
    }

    public class Phone
    {
        private static readonly object Gate = new object();
        private static readonly SynchronizationContext MainThread = new MainThreadContext();
        private static readonly PropertyInfo PlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        private readonly Dictionary<object, View> _itemViews = new Dictionary<object, View>();
        private readonly List<string> _scripts = new List<string>();
        private volatile Dialog _dialog;

        public App App { get; private set; }

        public List<ScreenItem> Items { get; } = new List<ScreenItem>();

        public Dialog Dialog => _dialog;

        public IReadOnlyList<string> Scripts => _scripts;

        /// <summary>
        /// Runs an action of the app's UI, one at a time; what it awaits comes back on the main thread.
        /// </summary>
        public static void Run(Action action)
        {
            Run<object>(() =>
            {
                action();
                return null;
            });
        }

        /// <summary>
        /// Unlike a platform's single UI thread, whichever thread holds Gate counts as the main
        /// thread, so calls from any thread run one at a time with the main-thread context
        /// installed, and the previous context is put back afterwards.
        /// </summary>
        public static T Run<T>(Func<T> func)
        {
            lock (Gate)
            {
                var context = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(MainThread);
                try
                {
                    return func();
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }

        /// <summary>
        /// Whether this thread runs the app's UI now, as the main thread does.
        /// </summary>
        public static bool OnMainThread => Monitor.IsEntered(Gate);

        /// <summary>
        /// The phone's main thread: continuations of the app's UI code run there in the order they come, one at a time.
        /// </summary>
        private sealed class MainThreadContext : SynchronizationContext
        {
            private readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();

            public MainThreadContext()
            {
                new Thread(() =>
                {
                    foreach (var (callback, state) in _queue.GetConsumingEnumerable())
                        Run(() => callback(state));
                }) { IsBackground = true, Name = "main" }.Start();
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                _queue.Add((callback, state));
            }

            /// <summary>
            /// A real UI context would wait for the UI thread; here the callback runs at once on
            /// the calling thread, taking Gate.
            /// </summary>
            public override void Send(SendOrPostCallback callback, object state)
            {
                Run(() => callback(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// Starts the app as a platform's LoadApplication does.
        /// </summary>
        public static Phone Start()
        {
            var phone = new Phone();
            Run(phone.Load);
            phone.Settle();
            return phone;
        }

        private void Load()
        {
            Device.PlatformServices = new PlatformServices();
            Device.Info = new ConsoleDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResourcesProvider());
            DependencyService.RegisterSingleton<IFolder>(new Folder());
            DependencyService.RegisterSingleton<IBaseUrl>(new BaseUrl());

            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
                _dialog = new Dialog
                {
                    Text = $"[alert] {args.Title}: {args.Message}  ({string.Join(" / ", new[] { args.Accept, args.Cancel }.Where(b => b != null))})",
                    Answer = answer => args.SetResult(args.Accept != null && answer == args.Accept)
                });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
            {
                var buttons = new[] { args.Destruction, args.Cancel }.Concat(args.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null).ToList();
                _dialog = new Dialog
                {
                    Text = $"[sheet] {args.Title}  ({string.Join(" / ", buttons)})",
                    Answer = answer => args.SetResult(int.TryParse(answer, out var n) && n > 0 && n <= buttons.Count ? buttons[n - 1] : answer)
                };
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, args) =>
                _dialog = new Dialog
                {
                    Text = $"[prompt] {args.Title}: {args.Message} [{args.InitialValue}]  (answer TEXT = {args.Accept}, answer alone = {args.Cancel})",
                    Answer = answer => args.SetResult(string.IsNullOrEmpty(answer) ? null : answer)
                });

            var services = new ServiceCollection();
            services.AddSingleton<IAppTrackingTransparencyService, AppTrackingTransparencyService>();

            App = new App();
            Application.Current = App;
            App.DescendantAdded += (s, e) => Enable(e.Element);
            App.ApplyServices(services);
            App.SendStart();
            Enable(App.MainPage);
            ((IPageController)App.MainPage).SendAppearing();
        }

        private static void Enable(Element element)
        {
            // A platform's renderer sets IsPlatformEnabled when it draws an element; here it is
            // set by reflection on each element added to the app or walked on screen.
            if (element is VisualElement visual)
                PlatformEnabled.SetValue(visual, true);
        }

        /// <summary>
        /// The page on top: an open popup, else the shell's current page.
        /// </summary>
        public Page Page => Run(() => (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? (App.MainPage as Shell)?.CurrentPage ?? App.MainPage);

        /// <summary>
        /// Waits until the screen stops changing: pages load in the background after they appear.
        /// </summary>
        public string Settle(int quietMilliseconds = 1200, int timeoutMilliseconds = 20000)
        {
            var screen = Screen();
            var stable = 0;
            // Polls every 100 ms; with the defaults the screen must stay the same for 1200 ms,
            // twelve polls in a row, and it gives up after 20 s, returning the last screen either
            // way.
            for (var waited = 0; waited < timeoutMilliseconds && stable < quietMilliseconds; waited += 100)
            {
                Thread.Sleep(100);
                var next = Screen();
                stable = next == screen ? stable + 100 : 0;
                screen = next;
            }
            return screen;
        }

        /// <summary>
        /// Waits until the condition holds, checking the screen as it goes.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int timeoutMilliseconds = 20000)
        {
            for (var waited = 0; waited < timeoutMilliseconds; waited += 100)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(100);
            }
            return Run(condition);
        }

        public bool WaitForText(string text, int timeoutMilliseconds = 20000)
        {
            return WaitFor(() => Screen().Contains(text), timeoutMilliseconds);
        }

        /// <summary>
        /// The current page as text, its elements numbered.
        /// </summary>
        public string Screen()
        {
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    return Run(Render);
                }
                catch (Exception) when (attempt < 5)
                {
                    // the app changed a list from a background task while it was read
                    Thread.Sleep(50);
                }
            }
        }

        private string Render()
        {
            var page = Page;
            Items.Clear();
            var text = new StringBuilder();
            text.AppendLine($"=== {page?.Title} ===");
            if (page == null)
                return text.ToString();

            Enable(page);
            foreach (var item in page.ToolbarItems)
            {
                var name = !string.IsNullOrEmpty(item.Text) ? item.Text : item.CommandParameter?.ToString() ?? "icon";
                Add(text, 0, $"[toolbar] {name}", item, () => ((IMenuItemController)item).Activate());
            }

            Walk(page, text, 0);

            if (Acr.UserDialogs.UserDialogs.IsLoading)
                text.AppendLine("(loading...)");
            foreach (var toast in Acr.UserDialogs.UserDialogs.RecentToasts.TakeLast(3).Concat(Xamarin.CommunityToolkit.Helpers.ShownMessages.Recent.TakeLast(3)))
                text.AppendLine($"[toast] {toast}");
            if (_dialog != null)
                text.AppendLine(_dialog.Text);
            return text.ToString();
        }

        private ScreenItem Add(StringBuilder text, int depth, string line, Element element, Action tap = null, Action<string> type = null, IList<MenuItem> menu = null)
        {
            var item = new ScreenItem { Text = line, Element = element, Tap = tap, Type = type, Menu = menu };
            var number = tap != null || type != null || menu != null ? $"{Items.Count + 1,3}) " : "     ";
            if (tap != null || type != null || menu != null)
                Items.Add(item);
            text.Append(new string(' ', depth * 2)).Append(number).AppendLine(line);
            return item;
        }

        private void Walk(Element element, StringBuilder text, int depth)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;

            Enable(element);
            var tap = TapOf(element);
            switch (element)
            {
                case Label label:
                    var value = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrWhiteSpace(value) || tap != null)
                        Add(text, depth, value, label, tap);
                    return;
                case Entry entry:
                    var invalid = Xam.UI.AttachedProperties.IsValid.GetIsValid(entry) ? "" : " (invalid)";
                    Add(text, depth, $"[entry {entry.Placeholder}] {(entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? "****" : entry.Text)}{invalid}", entry, type: t => entry.Text = t);
                    return;
                case Editor editor:
                    Add(text, depth, $"[editor {editor.Placeholder}] {editor.Text}", editor, type: t => editor.Text = t.Replace("\\n", "\n"));
                    return;
                case SearchBar search:
                    Add(text, depth, $"[search {search.Placeholder}] {search.Text}", search, () => ((ISearchBarController)search).OnSearchButtonPressed(), t => search.Text = t);
                    return;
                case Button button:
                    Add(text, depth, $"[button] {(string.IsNullOrEmpty(button.Text) ? button.CommandParameter : button.Text)}{(button.IsEnabled ? "" : " (disabled)")}", button, () => { if (button.IsEnabled) ((IButtonController)button).SendClicked(); });
                    return;
                case Switch toggle:
                    Add(text, depth, $"[switch {(toggle.IsToggled ? "on" : "off")}]", toggle, () => toggle.IsToggled = !toggle.IsToggled);
                    return;
                case Xamarin.Forms.CheckBox check:
                    Add(text, depth, check.IsChecked ? "[x]" : "[ ]", check, () => check.IsChecked = !check.IsChecked);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        Add(text, depth, "(busy)", indicator);
                    return;
                case WebView web:
                    var controller = (IWebViewController)web;
                    controller.EvaluateJavaScriptRequested -= Evaluate;
                    controller.EvaluateJavaScriptRequested += Evaluate;
                    Add(text, depth, $"[web] {(web.Source as UrlWebViewSource)?.Url}", web);
                    foreach (var script in _scripts)
                        Add(text, depth + 1, $"js> {script}", web);
                    return;
                case ZXingBarcodeImageView qr:
                    Add(text, depth, $"[qr] {qr.BarcodeValue}", qr);
                    if (qr.Modules != null)
                        for (var y = 0; y < qr.Modules.Height; y += 2)
                        {
                            var row = new StringBuilder();
                            for (var x = 0; x < qr.Modules.Width; x++)
                                row.Append(qr.Modules[x, y] ? (y + 1 < qr.Modules.Height && qr.Modules[x, y + 1] ? '█' : '▀') : (y + 1 < qr.Modules.Height && qr.Modules[x, y + 1] ? '▄' : ' '));
                            text.Append(new string(' ', depth * 2 + 5)).AppendLine(row.ToString());
                        }
                    return;
                case ChartView chart:
                    Add(text, depth, $"[chart] {string.Join(" | ", chart.Chart?.Entries?.Select(e => $"{e.Value} {e.Color}") ?? Enumerable.Empty<string>())}", chart);
                    return;
                case MTAdView _:
                    Add(text, depth, "[ad banner]", element);
                    return;
                case CameraView camera:
                    Add(text, depth, $"[camera {(camera.IsScanning ? "scanning" : "idle")}] (scan TEXT)", camera);
                    return;
                case DockerClient.Mobile.Views.Controls.ActivityStatus status:
                    Add(text, depth, $"[{status.State}]", status);
                    return;
                case SegmentedControl segmented:
                    for (var i = 0; i < segmented.Children.Count; i++)
                    {
                        var index = i;
                        Add(text, depth, $"({(segmented.SelectedSegment == i ? "•" : " ")}) {segmented.Children[i].Text}", segmented, () => segmented.SelectedSegment = index);
                    }
                    return;
                case TabView tabs:
                    for (var i = 0; i < tabs.TabItems.Count; i++)
                    {
                        var index = i;
                        Add(text, depth, $"[tab{(tabs.SelectedIndex == i ? " •" : "")}] {tabs.TabItems[i].Text}", tabs, () => tabs.SelectedIndex = index);
                    }
                    break;
                case ListView list:
                    WalkList(list, text, depth);
                    return;
                case ItemsView items:
                    WalkItems(items, text, depth);
                    return;
            }

            if (tap != null)
            {
                Add(text, depth, $"[tap] {string.Join(" ", Texts(element))}", element, tap);
                depth++;
            }

            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, text, depth);
        }

        private void WalkList(ListView list, StringBuilder text, int depth)
        {
            var controller = (IListViewController)list;
            if (controller.HeaderElement != null)
                Walk(controller.HeaderElement, text, depth);

            var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var i = 0; i < rows.Count; i++)
            {
                var cell = rows[i];
                var index = i;
                var content = (cell as ViewCell)?.View;
                var line = cell is TextCell textCell ? $"{textCell.Text} {textCell.Detail}" : string.Join("  ", content == null ? new string[0] : Texts(content));
                Add(text, depth, $"[row] {line}", cell, () => list.NotifyRowTapped(index, cell), menu: cell.ContextActions.Count > 0 ? cell.ContextActions : null);
            }

            if (controller.FooterElement != null)
                Walk(controller.FooterElement, text, depth);
        }

        private void WalkItems(ItemsView items, StringBuilder text, int depth)
        {
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0 && items.EmptyView != null)
            {
                if (items.EmptyView is Element emptyView)
                    Walk(emptyView, text, depth);
                else
                    Add(text, depth, items.EmptyView.ToString(), items);
            }

            foreach (var value in source)
            {
                // Item views are made once per item and kept by item, so later screens reuse them;
                // a real CollectionView recycles views instead.
                if (!_itemViews.TryGetValue(value, out var view))
                {
                    var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(value, items) : items.ItemTemplate;
                    view = template?.CreateContent() as View ?? new Label { Text = value?.ToString() };
                    view.BindingContext = value;
                    view.Parent = items;
                    _itemViews[value] = view;
                }

                if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                {
                    // A native list raises no selection change for the item already selected;
                    // clearing first makes a second tap on the same item fire again.
                    Add(text, depth, $"[item] {string.Join("  ", Texts(view))}", view, () => { selectable.SelectedItem = null; selectable.SelectedItem = value; });
                    Walk(view, new StringBuilder(), depth + 1);
                }
                else
                {
                    Walk(view, text, depth);
                }
            }
        }

        private Task<string> Evaluate(string script)
        {
            _scripts.Add(script);
            Console.WriteLine($"[web] js> {script}");
            // No script is run: each is only recorded and printed, and the caller always gets
            // null, where a web view would return the script's result.
            return Task.FromResult<string>(null);
        }

        /// <summary>
        /// What a tap on the element does: its tap gesture or touch effect, if it has one.
        /// </summary>
        private static Action TapOf(Element element)
        {
            if (element is View view)
            {
                var gesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (gesture != null)
                    return () => gesture.SendTapped(view);
            }
            if (TouchEffect.IsTouchable(element))
                return () => TouchEffect.Touch(element);
            return null;
        }

        private static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            if (element is Label label && !string.IsNullOrWhiteSpace(label.Text ?? label.FormattedText?.ToString()))
                yield return label.Text ?? label.FormattedText.ToString();
            if (element is Button button && !string.IsNullOrWhiteSpace(button.Text))
                yield return $"[{button.Text}]";
            if (element is DockerClient.Mobile.Views.Controls.ActivityStatus status)
                yield return $"[{status.State}]";
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                foreach (var value in Texts(child))
                    yield return value;
        }

        public void Tap(int number)
        {
            Run(() => Items[number - 1].Tap?.Invoke());
        }

        /// <summary>
        /// Taps the first element whose line holds the text.
        /// </summary>
        public void Tap(string text)
        {
            Screen();
            Run(() => (Items.FirstOrDefault(i => i.Tap != null && i.Text.Contains(text)) ?? throw new InvalidOperationException($"nothing to tap with \"{text}\"\n{Render()}")).Tap());
        }

        public void Type(int number, string value)
        {
            Run(() => Items[number - 1].Type?.Invoke(value));
        }

        /// <summary>
        /// Types into the entry whose placeholder or text holds the label.
        /// </summary>
        public void Type(string label, string value)
        {
            Screen();
            Run(() => (Items.FirstOrDefault(i => i.Type != null && i.Text.Contains(label)) ?? throw new InvalidOperationException($"no entry \"{label}\"\n{Render()}")).Type(value));
        }

        /// <summary>
        /// Runs a row's context action, by its number or its text.
        /// </summary>
        public void Menu(int number, string action)
        {
            Run(() =>
            {
                var menu = Items[number - 1].Menu;
                var item = int.TryParse(action, out var n) ? menu[n - 1] : menu.First(m => m.Text == action);
                ((IMenuItemController)item).Activate();
            });
        }

        public void Answer(string answer)
        {
            var dialog = _dialog;
            _dialog = null;
            dialog?.Answer(answer);
        }

        public bool WaitForDialog(int timeoutMilliseconds = 20000)
        {
            return WaitFor(() => _dialog != null, timeoutMilliseconds);
        }

        /// <summary>
        /// The back button: the page may handle it itself, as SFTP does; else the page is closed.
        /// </summary>
        public void Back()
        {
            Run(() =>
            {
                var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
                if (popup != null)
                {
                    // An open popup is closed first, as the hardware back button would; the pop is
                    // not awaited.
                    PopupNavigation.Instance.PopAsync();
                    return;
                }
                var page = Page;
                // the navigation bar's back arrow runs the page's Shell.BackButtonBehavior command when it has one
                var behavior = Shell.GetBackButtonBehavior(page);
                if (behavior?.Command != null)
                {
                    behavior.Command.Execute(behavior.CommandParameter);
                    return;
                }
                if (!page.SendBackButtonPressed())
                    Shell.Current.Navigation.PopAsync();
            });
        }

        public bool Scan(string value)
        {
            return Run(() => FindAll<CameraView>(Page).Any(c => c.Scan(value)));
        }

        public static IEnumerable<T> FindAll<T>(Element element) where T : Element
        {
            if (element is T found)
                yield return found;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                foreach (var value in FindAll<T>(child))
                    yield return value;
        }
    }
}
