/*
 * Sets up the mobile app: the constructor loads the library, the XAML and the styles, and OnStart
 * starts App Center tracking and shows the AppShell. The two Register overrides fill the
 * dependency container and the Shell route table. RegisterServices registers infrastructure: SSH
 * execution, SFTP and file system access, a LiteDB-backed store, billing, logging and permissions.
 * RegisterPages registers the page view models and maps each PageEnum name to its page type.
 * Singletons share one instance per container, so session state held by services such as AppState
 * or SshClientService is seen by every view model that asks for it.
 */
using System.IO;
using DIPS.Xamarin.UI;
using DockerClient.Core;
using DockerClient.Core.Enums;
using DockerClient.Core.Export;
using DockerClient.Core.Models;
using DockerClient.Core.Repository;
using DockerClient.Core.SSH;
using DockerClient.Core.ViewModelHelpers.Sftps;
using DockerClient.Core.ViewModels;
using DockerClient.Core.ViewModels.Devices;
using DockerClient.Core.ViewModels.Futures;
using DockerClient.Core.ViewModels.Futures.Docker;
using DockerClient.Core.ViewModels.Futures.Docker.Containers;
using DockerClient.Core.ViewModels.Futures.Docker.Images;
using DockerClient.Core.ViewModels.Futures.Docker.Networks;
using DockerClient.Core.ViewModels.Futures.Docker.Registry;
using DockerClient.Core.ViewModels.Futures.Docker.Volumes;
using DockerClient.Core.ViewModels.Futures.Sftp;
using DockerClient.Core.ViewModels.Futures.Users;
using DockerClient.Mobile.Assets;
using DockerClient.Mobile.Export;
using DockerClient.Mobile.Views.Pages;
using DockerClient.Mobile.Views.Pages.Devices;
using DockerClient.Mobile.Views.Pages.Futures;
using DockerClient.Mobile.Views.Pages.Futures.Docker;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Containers;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Images;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Networks;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Registry;
using DockerClient.Mobile.Views.Pages.Futures.Docker.Volumes;
using DockerClient.Mobile.Views.Pages.Futures.Users;
using FileViewer.Core.Interfaces;
using LinuxParser;
using LinuxParser.Dockers.Modules;
using LinuxParser.os;
using LinuxParser.openSsl;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.DependencyInjection;
using Xam.UI;
using Xam.UI.Core.Interfaces;
using Xam.UI.Extensions;
using Xam.UI.Services.Implementation;
using Xam.UI.Services.Interfaces;
using Xam.UI.Services.Navigation;
using Xamarin.Essentials;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SshClientService = DockerClient.Core.SSH.SshClientService;

namespace DockerClient.Mobile
{
    public partial class App : XamApplication
    {
        public App()
        {
            // Library.Initialize runs before InitializeComponent, so anything it sets up is ready
            // when the markup is loaded.
            Library.Initialize();
            InitializeComponent();
            // Styles are applied only after InitializeComponent, so they work on the resources the
            // markup has set up.
            ConfigureStyle.LoadStyles(dictionary);
        }

        protected override void OnStart()
        {
            // App Center is given one key per platform and the Analytics and Crashes modules
            // inside a callback, so when it starts is left to AppTrackingConfig.
            AppTrackingConfig.Register(() => AppCenter.Start(
                "ios={Your iOS App secret here};" +
                "uwp={Your UWP App secret here};" +
                "android={Your Android App secret here};",
                typeof(Analytics), typeof(Crashes)));

            // The shell is created only after tracking is registered; it becomes the root that the
            // routes registered in RegisterPages are pushed onto.
            MainPage = new AppShell();
        }

        /// <summary>
        /// The sleep and resume hooks do nothing; singleton state stays in memory for as long as
        /// the process lives.
        /// </summary>
        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        protected override void RegisterServices(IServiceCollection services)
        {
            // Navigation is a singleton so every view model uses the same navigation state, while
            // dialogs are transient.
            services.AddSingleton<INavigationService, NavigationService>();
            services.AddTransient<IDialogService, DialogService>();

            // SshClientService and the ICommandExecutor built on it are singletons, so the
            // terminal, Docker and SFTP view models share one executor instance rather than each
            // getting its own.
            services.AddSingleton<SshClientService>();
            services.AddSingleton<ICommandExecutor, SshExecutor>();
            // The type is named in full to keep it separate from any other type named OpenSSL in
            // the imported namespaces.
            services.AddTransient<LinuxParser.openSsl.OpenSSL>();
            services.AddTransient<Certificate>();
            services.AddTransient<IFsRepository, FsRepository>();
            services.AddTransient<ISftpRepository, NewSftpRepository>();
            services.AddTransient<MoreHandler>();

            //repositories
            var database = Path.Combine(FileSystem.AppDataDirectory, "data_base.db");
            // The database path is built once at registration from the platform app data folder.
            // The factory runs on the first request for RepositoryConnection, and every later
            // request reuses that single instance.
            services.AddSingleton<RepositoryConnection>(s => new RepositoryConnection(database));
            // Repositories are transient and typed per model, so connection models and registry
            // credentials are kept as separate collections of one LiteDB-backed store.
            services.AddTransient<IRepository<ConnectionModel>, LiteDBRepository<ConnectionModel>>();
            services.AddTransient<IRepository<RegistryCred>, LiteDBRepository<RegistryCred>>();

            services.AddTransient<IInAppBillingService, InAppBillingService>();
            services.AddTransient<ILogger, AppCenterLogger>();

            // AppState and DockerRegistry are singletons, so data one page stores in them is still
            // there when another page resolves them.
            services.AddSingleton<AppState>();
            services.AddSingleton<DockerRegistry>();

            // Permissions use the Xamarin.Essentials implementation behind its interface, which
            // keeps view models from calling the static API directly.
            services.AddTransient<IPermissions, PermissionsImplementation>();
        }

        protected override void RegisterPages(IServiceCollection services)
        {
            //List
            services.AddTransient<DevicesPageViewModel>();
            //Edit
            services.AddTransient<DeviceEditPageViewModel>();
            //Detail
            services.AddTransient<DeviceDetailPageViewModel>();


            // View models are transient, so each navigation to a page gets a fresh instance with
            // no state left from a previous visit.
            services.AddTransient<TerminalPageViewModel>();
            services.AddTransient<SftpPageViewModel>();
            // MenuHandler is registered next to the page view models but gets no route, so it is
            // only used through the container.
            services.AddTransient<MenuHandler>();
            services.AddTransient<TextEditorPageViewModel>();
            //docker
            services.AddTransient<DockerPageViewModel>();
            //image
            //Detail
            services.AddTransient<DockerImageDetailPageViewModel>();
            //Container
            //Detail
            services.AddTransient<DockerContainerDetailPageViewModel>();
            // The container logs view model is registered here; its page is bound to the
            // DockerContainerLogs route further down.
            services.AddTransient<ContainerLogsPageViewModel>();
            //Search images
            services.AddTransient<SearchImagesPageViewModel>();
            //Networks list
            services.AddTransient<NetworksPageViewModel>();
            //Networks Detail
            services.AddTransient<NetworkDetailPageViewModel>();
            //VolumesPage
            //VolumeDetailPage
            services.AddTransient<VolumesPageViewModel>();
            services.AddTransient<VolumeDetailPageViewModel>();
            services.AddTransient<ExecuteCommandPageViewModel>();
            services.AddTransient<QrScanPageViewModel>();
            services.AddTransient<QrExportPageViewModel>();
            services.AddTransient<DockerLoginPageViewModel>();
            //Registry
            //List
            //Edit
            //Details
            services.AddTransient<RegistryListPageViewModel>();
            services.AddTransient<RegistryEditPageViewModel>();
            services.AddTransient<RegistryDetailPageViewModel>();
            services.AddTransient<RegistryManifestPageViewModel>();
            //Settings
            services.AddTransient<SettingsPageViewModel>();

            //users
            services.AddTransient<UsersPageViewModel>();
            services.AddTransient<UserDetailPageViewModel>();

            // Route names come from PageEnum.ToString(), so renaming an enum member changes the
            // route string, and every navigation call that uses it must use the same name.
            Routing.RegisterRoute(PageEnum.DeviceList.ToString(), typeof(DevicesPage));
            Routing.RegisterRoute(PageEnum.DeviceEdit.ToString(), typeof(DeviceEditPage));
            Routing.RegisterRoute(PageEnum.DeviceDetail.ToString(), typeof(DeviceDetailPage));
            Routing.RegisterRoute(PageEnum.Terminal.ToString(), typeof(TerminalPage));
            Routing.RegisterRoute(PageEnum.SFTP.ToString(), typeof(SftpPage));
           
            Routing.RegisterRoute(PageEnum.TextEditor.ToString(), typeof(TextEditorPage));
            //docker
            Routing.RegisterRoute(PageEnum.Docker.ToString(), typeof(DockerPage));
            //docker image
            Routing.RegisterRoute(PageEnum.DockerImageDetail.ToString(), typeof(DockerImageDetailPage));
            //docker container
            Routing.RegisterRoute(PageEnum.DockerContainerDetail.ToString(), typeof(DockerContainerDetailPage));
            // ContainerLogsPage is mapped to DockerContainerLogs, a route name that differs from
            // the page's class name.
            Routing.RegisterRoute(PageEnum.DockerContainerLogs.ToString(), typeof(ContainerLogsPage));
            //Search images
            Routing.RegisterRoute(PageEnum.DockerSearchImages.ToString(), typeof(SearchImagesPage));
            //docker networks
            Routing.RegisterRoute(PageEnum.DockerNetworks.ToString(), typeof(NetworksPage));
            //VolumesPage
            //VolumeDetailPage
            Routing.RegisterRoute(PageEnum.DockerVolumes.ToString(), typeof(VolumesPage));
            Routing.RegisterRoute(PageEnum.DockerVolumeDetail.ToString(), typeof(VolumeDetailPage));
            //Networks Detail
            Routing.RegisterRoute(PageEnum.DockerNetworkDetail.ToString(), typeof(NetworkDetailPage));
            // The page types registered here are built by Shell through Routing, separately from
            // the view model registrations above.
            Routing.RegisterRoute(PageEnum.ExecuteCommandPage.ToString(), typeof(ExecuteCommandPage));
            Routing.RegisterRoute(PageEnum.QrExportPage.ToString(), typeof(QrExportPage));
            Routing.RegisterRoute(PageEnum.QrScanPage.ToString(), typeof(QrScanPage));
            Routing.RegisterRoute(PageEnum.DockerLogin.ToString(), typeof(DockerLoginPage));
            //Registry
            //List
            //Edit
            //Details
            Routing.RegisterRoute(PageEnum.DockerRegistry.ToString(), typeof(RegistryListPage));
            // The registry edit, detail and manifest routes match the four registry view models
            // registered earlier, which all use the same route pattern.
            Routing.RegisterRoute(PageEnum.RegistryEdit.ToString(), typeof(RegistryEditPage));
            Routing.RegisterRoute(PageEnum.RegistryDetail.ToString(), typeof(RegistryDetailPage));
            Routing.RegisterRoute(PageEnum.RegistryManifest.ToString(), typeof(RegistryManifestPage));
            //Settings
            Routing.RegisterRoute(PageEnum.SettingsPage.ToString(), typeof(SettingsPage));

            //users
            Routing.RegisterRoute(PageEnum.Users.ToString(), typeof(UsersPage));
            // Users and UserDetail are the last routes registered through PageEnum.
            Routing.RegisterRoute(PageEnum.UserDetail.ToString(), typeof(UserDetailPage));


            // ProPage is registered through the Xam.UI RegisterForNavigation helper with a literal
            // key instead of a PageEnum route, so its key must be kept in sync by hand.
            services.RegisterForNavigation<ProPageViewModel, ProPage>("ProPage");
        }
    }
}
