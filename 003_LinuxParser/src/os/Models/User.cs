/*
 * A user account as read from one /etc/passwd line by UserParser, which leaves IsContain and Group
 * unset; two users are equal when their UserName values match.
 */
using System;

namespace LinuxParser.os.Models
{
    public class User : IEquatable<User>
    {
        public bool Equals(User other)
        {
            return UserName  == other.UserName;
        }

        public bool IsContain { get; set; }
        public string UserName { get; set; }
        public int? UserId { get; set; }
        public int UserGroupId { get; set; }
        public string FullName { get; set; }
        public string HomeDirectory { get; set; }
        public string LoginShell { get; set; }
        public string Group { get; set; }
    }
}
