using System.Collections.Generic;
using System.Linq;
using LinuxParser.dig.Enums;
using LinuxParser.dig.Models;
using SupportLib.Extensions;

namespace LinuxParser.dig
{
	public class DigParser
	{
		/// <summary>
		/// Example
		/// root@/>dig -h0 localhost any
		///  
		/// localhost.		600	IN	A	127.0.0.1
		/// localhost.		345600	IN	NS	.
		/// localhost.		600	IN	SOA	. . 0 86400 7200 2592000 600
		///  
		/// root@/>
		/// </summary>
		public List<ScanResult> ParseResult(string text)
		{
			var result = new List<ScanResult>();
			string[] lines = text.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (var item in lines)
			{
				string[] list = item.Replace("\t", " ").Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
				// a line that is no record (short, or of an unknown type) is left out
				if (list.Length < 4 || !System.Enum.TryParse(list[3], true, out RecordType recordType))
					continue;
				result.Add(ParseAny(list, recordType));
			}
			return result;
		}


		/// <summary>
		/// Parsing response for any request
		/// </summary>
		ScanResult ParseAny(string[] list, RecordType recordType)
		{
			return new ScanResult()
			{
				RecordType = recordType,
				Domain = list[0],
				TTL = list[1].ToInt(),
				Result = string.Join(" ", list.Skip(4).ToArray())
			};
		}


	}
}
