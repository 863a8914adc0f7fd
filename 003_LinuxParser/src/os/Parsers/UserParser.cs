/*
 * Reads /etc/passwd, /etc/group and /etc/shells text into models. Users skips any passwd line it
 * cannot split into enough fields, while a short line makes GetGroups throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinuxParser.Extensions;
using LinuxParser.os.Models;
using SupportLib.Extensions;

namespace LinuxParser.os.Parsers
{
    public class UserParser
    {
     



        public List<User> Users(string raw)
        {
            var users = new List<User>();
            var lines = raw.SplitLines();

            foreach (var item in lines)
            {
                var user = GetUser(item);

                if (user != null)
                    users.Add(user);
            }

            return users;
        }

        private User GetUser(string item)
        {
            try
            {
                // passwd fields are name:password:uid:gid:comment:home:shell; the password field
                // is skipped, and a line with fewer than seven fields throws and returns null, so
                // Users drops it.
                var sections = item.Split(':');
                return new User()
                {
                    UserName = sections[0],
                    UserId =  sections[2].ToInt(false),
                    UserGroupId = sections[3].ToInt(false),
                    FullName = sections[4],
                    HomeDirectory = sections[5],
                    LoginShell = sections[6]

                };
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public IEnumerable<Group> GetGroups(string raw)
        {
            var list = new List<Group>();

            var lines = raw.SplitLines();

            foreach (var item in lines)
            {
                // group fields are name:password:gid:members; a line with fewer than four fields
                // throws out of GetGroups.
                var field = item.Split(':');

                var group = new Group()
                {
                    Name = field[0].Trim(),
                    Id = field[2].ToInt(false)
                };

                if (!string.IsNullOrEmpty(field[3]))
                {
                    // Each comma-separated member becomes a User holding only its trimmed
                    // UserName, so "a, b" yields a and b.
                    foreach (var user in field[3].Split(','))
                    {
                        group.Users.Add(new User()
                        {
                            UserName = user.Trim()
                        });
                    }
                }

                list.Add(group);
            }

            return list;
        }

        public List<string> Shell(string raw)
        {
            var queue = raw.SplitLines().ToList();
            // Drops comment lines; a # after leading spaces is kept, since only the start of the
            // line is checked.
            queue.RemoveAll(line => line.StartsWith("#"));
            return queue;
        }
    }
}
