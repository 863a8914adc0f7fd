/*
 * A group parsed from /etc/group, with its name, id and listed members; equality compares Name
 * only.
 */
using System;
using System.Collections.Generic;

namespace LinuxParser.os.Models
{
    public class Group : IEquatable<Group>
    {
        public string Name { get; set; }
        public bool IsContain { get; set; }

        public bool Equals(Group other)
        {
            return Name == other.Name;
        }

        public string Members {
            get
            {
                // Each name gets a trailing comma: members a and b give "a,b,", and no members
                // give an empty string.
                string members = "";

                foreach (var user in Users)
                {
                    members += user.UserName + ",";
                }

                return members;
            }
            
        }
        public int? Id { get; set; }
        public List<User> Users { get; set; } = new List<User>();
    }
}
