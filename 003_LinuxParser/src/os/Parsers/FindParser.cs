/*
 * Turns the "::"-separated lines printed by Find.List into FileModel objects, after rejecting
 * output that mentions a permission failure.
 */
using System;
using System.Collections.Generic;
using FileViewer.Core.Models;
using SupportLib.Extensions;
using LinuxParser.Exceptions;
using LinuxParser.Extensions;

namespace LinuxParser.os.Parsers
{
    public class FindParser : ParserBase
    {
        public IEnumerable<FileModel> List(string res)
        {
            // The check is case-insensitive over the whole output, so one "Permission denied" line
            // anywhere makes the listing throw.
            Wrap(res);
            var list = new List<FileModel>();
            res.SplitLines().ForEach(line =>
            {
                // Fields arrive in the -printf order: mode, owner, group, size, access time,
                // modification time, type letter, path.
                var fields = line.SplitTabs();
                var file =  new FileModel()
                {
                    Permission = fields[0],
                    User = fields[1],
                    Group = fields[2],
                    Size = fields[3].ToLong(),
                    LastAccess = fields[4].ToDateTime(),
                    LastEdit =   fields[5].ToDateTime(),
                    IsFolder = IsFolder(fields[6]),
                    Path =  fields[7].Replace("./","")
                };
                list.Add(file);
            });

            return list;
        }

        private void Wrap(string res)
        {
            if(res.ToLower().Contains("permission denied"))
                throw new AccessDeniedException();
        }

        private bool IsFolder(string type)
        {
            // Only find's type letter d counts as a folder; a symlink (l) does not, even when it
            // points at a directory.
            if (type == "d")
                return true;
            return false;
        }
    }
}
