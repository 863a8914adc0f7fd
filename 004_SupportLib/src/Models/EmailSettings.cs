/*
 * Plain holder of the sender's address, display name, password, and the mail server's host and
 * port.
 */
namespace SupportLib.Models
{
    public class EmailSettings
    {
        public string Sender { get; set; }

        public string SenderName { get; set; }

        public string Password { get; set; }

        public string MailServer { get; set; }

        public int MailPort { get; set; }
    }
}
