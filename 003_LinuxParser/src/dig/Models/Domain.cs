/*
 * Groups a domain name, a record type and a DNS server name.
 */
using LinuxParser.dig.Enums;

namespace LinuxParser.dig.Models
{
	public class Domain
	{
		public string DomainName { get; set; }

		public RecordType Record { get; set; }

		public string DnsServer { get; set; }

	}
}
