/*
 * Sends HTML email over SMTP using the server, port, sender address, display name and password
 * held in EmailSettings. Each of the three methods builds its own message and an SmtpClient with
 * SSL enabled. Any exception becomes a false result, and it is logged only when a logger was
 * supplied. SendAsync and the attachment overload run the same synchronous send on a thread-pool
 * task through Task.Run. Send without a file runs on the caller's thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SupportLib.Models;

namespace SupportLib.Helpers
{
    public class Email
    {
        private readonly EmailSettings _emailSettings;
        private readonly ILogger<Email> _logger;

        /// <summary>
        /// The logger is optional; when it is null, failures are reported only through the false
        /// return.
        /// </summary>
        public Email(EmailSettings emailSettings, ILogger<Email> logger = null)
        {
            _emailSettings = emailSettings;
            _logger = logger;
        }
        
        public Task<bool> SendAsync(string Title, string Msg, string To)
        {
            return Task.Run(() =>
            {
                try
                {
                    MailAddress from = new MailAddress(_emailSettings.Sender, _emailSettings.SenderName);
                    // An invalid recipient address makes MailAddress throw, which the catch below
                    // turns into false.
                    MailAddress toAddress = new MailAddress(To);
                    using MailMessage msg = new MailMessage(from, toAddress);
                    msg.Subject = Title;
                    // High priority and an HTML body are fixed for every message, so Msg is sent
                    // as markup, not plain text.
                    msg.Priority = MailPriority.High;
                    msg.Body = Msg;
                    msg.IsBodyHtml = true;
                    using SmtpClient smtpclient = new SmtpClient(_emailSettings.MailServer, _emailSettings.MailPort)
                    {
                        Credentials = new NetworkCredential(_emailSettings.Sender, _emailSettings.Password),
                        EnableSsl = true
                    };
                    // Send blocks until the server accepts the message; the using declarations
                    // dispose the message and client when the lambda returns.
                    smtpclient.Send(msg);
                    smtpclient.SendCompleted += delegate { };
                    return true;
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, $"send email: {ex.Message}");
                    return false;
                }
            });
        }

        /// <summary>
        /// Synchronous twin of SendAsync, blocking the caller until the server answers.
        /// </summary>
        public bool Send(string Title, string Msg, string To)
        {
            try
            {
                MailAddress from = new MailAddress(_emailSettings.Sender, _emailSettings.SenderName);
                MailAddress toAddress = new MailAddress(To);
                using MailMessage msg = new MailMessage(from, toAddress);
                msg.Subject = Title;
                msg.Priority = MailPriority.High;
                msg.Body = Msg;
                msg.IsBodyHtml = true;
                using SmtpClient smtpclient = new SmtpClient(_emailSettings.MailServer, _emailSettings.MailPort)
                {
                    Credentials = new NetworkCredential(_emailSettings.Sender, _emailSettings.Password),
                    EnableSsl = true
                };
                smtpclient.Send(msg);
                smtpclient.SendCompleted += delegate { };
                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"send email: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Sends the same message as Send with one file attached. The path is read from disk, so a
        /// missing or unreadable file fails the send and yields false.
        /// </summary>
        public Task<bool> Send(string Title, string Msg, string To, string file)
        {
            return Task.Run(() =>
            {
                try
                {
                    MailAddress from = new MailAddress(_emailSettings.Sender, _emailSettings.SenderName);
                    MailAddress toAddress = new MailAddress(To);
                    using MailMessage msg = new MailMessage(from, toAddress);
                    msg.Subject = Title;
                    msg.Priority = MailPriority.High;
                    msg.Body = Msg;
                    msg.IsBodyHtml = true;
                    // The octet-stream type marks the file as generic binary whatever its
                    // extension.
                    Attachment attachment = new Attachment(file, System.Net.Mime.MediaTypeNames.Application.Octet);
                    ContentDisposition disposition = attachment.ContentDisposition;
                    // Copies the file's creation, last write and last access times into the
                    // attachment's Content-Disposition header.
                    disposition.CreationDate = File.GetCreationTime(file);
                    disposition.ModificationDate = File.GetLastWriteTime(file);
                    disposition.ReadDate = File.GetLastAccessTime(file);
                    msg.Attachments.Add(attachment);
                    using SmtpClient smtpclient = new SmtpClient(_emailSettings.MailServer, _emailSettings.MailPort)
                    {
                        Credentials = new NetworkCredential(_emailSettings.Sender, _emailSettings.Password),
                        EnableSsl = true
                    };
                    smtpclient.Send(msg);
                    smtpclient.SendCompleted += delegate { };
                    attachment.Dispose();
                    return true;
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, $"send email: {ex.Message}");
                    return false;
                }
            });
        }
    }
}
