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
            Wrap(res);
            var list = new List<FileModel>();
            res.SplitLines().ForEach(line =>
            {
                var t = line.SplitTabs();
                var file =  new FileModel()
                {
                    Permission = t[0],
                    User = t[1],
                    Group = t[2],
                    Size = t[3].ToLong(),
                    LastAccess = t[4].ToDateTime(),
                    LastEdit =   t[5].ToDateTime(),
                    IsFolder = IsFolder(t[6]),
                    Path =  t[7].Replace("./","")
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

        private bool IsFolder(string f)
        {
            if (f == "d")
                return true;
            return false;
        }
    }
}
