// Phone stand-in: what a Xamarin.Forms platform (Android, iOS) provides to Xamarin.Forms core and what
// the app's platform project registers. No device runs here; these let the app's own code run.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DockerClient.Core.Export;
using DockerClient.Mobile.Export;
using DockerClient.Mobile.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DockerClient.Phone
{
    /// <summary>
    /// Xamarin.Forms platform services: actions for the main thread run at once on the calling thread, one at a
    /// time, timers on the pool.
    /// </summary>
    public class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !Phone.OnMainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Console";

        public void BeginInvokeOnMainThread(Action action)
        {
            Phone.Run(action);
        }

        public Ticker CreateTicker()
        {
            return new ConsoleTicker();
        }

        public Assembly[] GetAssemblies()
        {
            // Xamarin.Forms.Xaml registers the loader of XAML resources that have no class
            return AppDomain.CurrentDomain.GetAssemblies().Append(typeof(Xamarin.Forms.Xaml.Extensions).Assembly).Distinct().ToArray();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using var md5 = MD5.Create();
            return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            return size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small => 12,
                NamedSize.Large => 20,
                NamedSize.Title => 24,
                NamedSize.Header => 28,
                _ => 14,
            };
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return Task.FromResult<Stream>(File.OpenRead(uri.LocalPath));
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException();
        }

        public void OpenUriAction(Uri uri)
        {
            Console.WriteLine($"[browser] {uri}");
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Run(async () =>
            {
                do
                {
                    await Task.Delay(interval);
                }
                while (Phone.Run(callback));
            });
        }

        public void QuitApplication()
        {
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(100, 20));
        }
    }

    public class ConsoleTicker : Ticker
    {
        private Timer _timer;

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => Phone.Run(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    public class ConsoleDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 2340);

        public override Size ScaledScreenSize => new Size(360, 780);

        public override double ScalingFactor => 3;
    }

    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey, Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                dictionary[key] = new Style(typeof(Label));
            return dictionary;
        }
    }

    /// <summary>
    /// App tracking consent: a console has no analytics consent, so the answer is "not authorized".
    /// </summary>
    public class AppTrackingTransparencyService : IAppTrackingTransparencyService
    {
        public event EventHandler<bool> OnRequestChange;

        public void RequestTrackingAuthorization()
        {
            OnRequestChange?.Invoke(this, false);
        }
    }

    /// <summary>
    /// The phone's downloads folder, under the app folder.
    /// </summary>
    public class Folder : IFolder
    {
        public string GetDownloadPath()
        {
            var path = Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "Downloads");
            Directory.CreateDirectory(path);
            return path;
        }
    }

    /// <summary>
    /// Where the app's web pages (the terminal's index.html) lie: beside the phone's program.
    /// </summary>
    public class BaseUrl : IBaseUrl
    {
        public string Get()
        {
            return Path.Combine(AppContext.BaseDirectory, "Web");
        }
    }
}
