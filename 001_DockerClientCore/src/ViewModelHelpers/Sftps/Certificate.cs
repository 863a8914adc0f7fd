/*
 * Offers a conversion for a chosen certificate file. When the user picks the conversion button,
 * OpenSSL writes a public and a private PEM file into the folder of the original.
 */
using System;
using System.IO;
using FileViewer.Core.Models;
using LinuxParser;
using LinuxParser.openSsl;
using Xam.UI.Services.Interfaces;

namespace DockerClient.Core.ViewModelHelpers.Sftps
{
    public class Certificate
    {
        private readonly OpenSSL openSSL;
        private readonly ICommandExecutor commandExecutor;

        public Certificate(OpenSSL openSSL, ICommandExecutor commandExecutor)
        {
            this.openSSL = openSSL;
            this.commandExecutor = commandExecutor;
        }

        public async void Dialog(IDialogService dialogService, FileModel fileModel)
        {
            var result = await dialogService.ShowAlertAsync("Сертификат", Assets.Res.cancel, null, new[] { "Конвертировать в pem" });
            // The dialog returns the text of the button that was picked, so comparing it with the
            // same literal detects the conversion. Cancelling or dismissing the dialog does
            // nothing.
            if (result == "Конвертировать в pem")
            {
                // Example: /certs/site.pfx gives /certs/public_site.pem here and
                // /certs/private_site.pem on the next line, and the original extension is dropped.
                string publicPath = Path.Combine(Path.GetDirectoryName(fileModel.Path), "public_" + Path.GetFileNameWithoutExtension(fileModel.Path) + ".pem");
                string privatePath = Path.Combine(Path.GetDirectoryName(fileModel.Path), "private_" + Path.GetFileNameWithoutExtension(fileModel.Path) + ".pem");
                openSSL.PfxToPublicPem(fileModel.Path, publicPath, "");
                openSSL.PfxToPrivatePem(fileModel.Path, privatePath, "");
            }
        }
    }
}
