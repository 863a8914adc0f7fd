/*
 * Lists the entries of one directory by running find with a -printf format whose fields are joined
 * by "::", one entry per line. It then hands the text to FindParser, which relies on that exact
 * field order.
 */
using System.Collections.Generic;
using FileViewer.Core.Models;
using LinuxParser.os.Parsers;
using LinuxParser.Extensions;

namespace LinuxParser.os
{
    public class Find
    {
        private readonly ICommandExecutor _executor;
        private readonly FindParser _parser;

        public Find(ICommandExecutor executor)
        {
            _executor = executor;
            _parser = new FindParser();
        }

        public IEnumerable<FileModel> List(string path)
        {
            var command = $"find {QuotePath(path)} -maxdepth 1 -printf '%M::%u::%g::%s::%AY-%Am-%Ad %AH:%AM:%AS::%TY-%Tm-%Td %TH:%TM:%TS::%y::%p\n'";
            var value = _executor.Execute(command);
            return _parser.List(value);
        }

        /// <summary>
        /// Leaves ~ bare so the shell expands it; "~/my docs" becomes ~/'my docs'.
        /// </summary>
        private static string QuotePath(string path)
        {
            if (path == "~")
                return path;
            if (path != null && path.StartsWith("~/"))
                return "~/" + path.Substring(2).ToShellArgument();
            return path.ToShellArgument();
        }
    }
}
