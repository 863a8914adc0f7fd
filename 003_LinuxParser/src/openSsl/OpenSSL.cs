/*
 * Runs openssl through the executor to create a self-signed certificate and to convert between PFX
 * and PEM files. The conversion methods take their command text from OpenSslCommand and pass the
 * password plus a newline as standard input, where those commands read it. Generate builds its own
 * sudo command with a fixed subject and writes both the command and its output to the console.
 */
using System;
using LinuxParser.Extensions;

namespace LinuxParser.openSsl
{
    public class OpenSSL
    {
        private OpenSslCommand _openSslCommand;
        private readonly ICommandExecutor _executor;

        public OpenSSL(ICommandExecutor executor)
        {
            _executor = executor;
            _openSslCommand = new OpenSslCommand();
        }

        public string PfxToPublicPem(string pfxFile, string certPem, string password = "")
        {
            var command = _openSslCommand.PfxToPublicPem(pfxFile, certPem, password);
            // With the default empty password the input is a single newline, read as an empty
            // password line.
            return _executor.Execute(command, password + "\n");
        }


        public string Generate(string keyName)
        {

            var sub = $"-subj \"/C=GB/ST=London/L=London/O=Global Security/OU=IT Department/CN=example.com\"";
            // Key and certificate go to keyName.key and keyName.crt, so "my key" gives 'my
            // key.key' and 'my key.crt'; -nodes leaves the key unencrypted and the certificate
            // lasts 365 days.
            var command = $"sudo openssl req -x509 -nodes -days 365 -newkey rsa:2048 -keyout " + (keyName + ".key").ToShellArgument() + " -out " + (keyName + ".crt").ToShellArgument() + " "+sub;
            System.Console.WriteLine(command);
            var output = _executor.Execute(command);
            System.Console.WriteLine(output);
            return output;
        }

        public string ConvertToPFX(string crtFile, string keyFile, string pfxFile, string password)
        {
            var command = _openSslCommand.ConvertToPFX(crtFile, keyFile, pfxFile, password);
            return _executor.Execute(command, password + "\n");
        }

        

        public string PfxToPrivatePem(string pfxFile, string privateKeyPem, string password = "")
        {
            var command = _openSslCommand.PfxToPrivatePem(pfxFile, privateKeyPem, password);
            return _executor.Execute(command, password + "\n");
        }
    }

    /// <summary>
    /// The commands read the password from standard input (a line), not from their arguments.
    /// </summary>
    public class OpenSslCommand
    {
        public string ConvertToPFX(string crtFile, string keyFile, string pfxFile, string password)
        {
            // -export writes a PKCS#12 file holding the certificate and the private key, protected
            // with the password read from standard input.
            return $"openssl pkcs12 -export -password stdin -in {crtFile.ToShellArgument()} -inkey {keyFile.ToShellArgument()} -out {pfxFile.ToShellArgument()}";
        }


        public string PfxToPrivatePem(string pfxFile, string privateKeyPem, string password = "")
        {
            return $"openssl pkcs12 -in {pfxFile.ToShellArgument()} -nocerts -nodes -passin stdin -out {privateKeyPem.ToShellArgument()}";
        }

        public string PfxToPublicPem(string pfxFile, string certPem, string password = "")
        {
            return $"openssl pkcs12 -in {pfxFile.ToShellArgument()} -nokeys -passin stdin -out {certPem.ToShellArgument()}";
        }
    }
}
