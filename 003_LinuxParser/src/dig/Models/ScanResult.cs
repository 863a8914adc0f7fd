/*
 * Holds one parsed dig record; DigParser fills every property except AnswerFromServer.
 */
using LinuxParser.dig.Enums;

namespace LinuxParser.dig.Models
{
	public class ScanResult
	{
		public string Domain { get; set; }

		public int TTL { get; set; }

		/// <summary>
		/// Gives the enum name as text, such as "soa".
		/// </summary>
		public string GetRecordType => RecordType.ToString();

		public RecordType RecordType { get; set; }

		public string Result { get; set; }

		public string AnswerFromServer { get; set; }
	}
}
