/*
 * Runs dig for a domain and record type through ICommandExecutor and passes the trimmed text to
 * the class's own DigParser instance.
 */
using System.Collections.Generic;
using LinuxParser.dig.Enums;
using LinuxParser.dig.Models;

namespace LinuxParser.dig
{
    public class Dig
    {
        private readonly DigParser _parser;
        private readonly ICommandExecutor _executor;

        public Dig(ICommandExecutor executor)
        {
            _executor = executor;
            _parser = new DigParser();
        }

        public IEnumerable<ScanResult> Scan(string domain, RecordType recordType)
        {
            // The +no flags suppress the comment, question, authority, additional and stats
            // output, and awk prints only from the fourth line on. recordType goes in unquoted as
            // its enum name, while domain is quoted.
            var cmd = string.Format("dig {0} {1} +nocomments +noquestion +noauthority +noadditional +nostats", recordType, ShellArgument.Quote(domain)) + "  | awk '{if (NR>3){print}}'";
            var res = _executor.Execute(cmd);

            return _parser.ParseResult(res);
        }
    }
}
