/*
 * Reads accounts and groups from /etc/passwd, /etc/group and /etc/shells. It changes them by
 * running sudo usermod, gpasswd, groupadd, groupdel, groupmod, useradd, deluser and passwd through
 * the executor. Every name, path and shell is passed through ToShellArgument before the command is
 * joined, and numeric ids are inserted as digits. The change methods return nothing, so their
 * command output does not reach the caller.
 */
using System.Collections.Generic;
using LinuxParser.Extensions;
using LinuxParser.os.Models;
using LinuxParser.os.Parsers;

namespace LinuxParser.os
{
    public class Users
    {
        private readonly ICommandExecutor _executer;
        private readonly UserParser _userParser;

        public Users(ICommandExecutor commandExecutor)
        {
            _executer = commandExecutor;
            _userParser = new UserParser();
        }

        public List<User> GetUsers()
        {
            var result = _executer.Execute("less /etc/passwd");
            return _userParser.Users(result);
        }

        public IEnumerable<Group> GetGroups()
        {
            var result = _executer.Execute("less /etc/group");
            return _userParser.GetGroups(result);
        }

        public void ChangeMainGroup(string user , string group)
        {
            // usermod -g replaces the primary group; supplementary groups are handled by
            // AddUserToGroup and RemoveUserFromGroup.
            _executer.Execute($"sudo usermod -g " + group.ToShellArgument() + " " + user.ToShellArgument());
        }

        public void ChangeUserName(string oldUserName, string newUserName)
        {
            // usermod -l takes the new name first and the current name last.
            _executer.Execute($"sudo usermod -l "+ newUserName.ToShellArgument() + " " + oldUserName.ToShellArgument());
        }

        public void ChangeUID(string userName, int UID)
        {
            // The int is interpolated as is; only the user name needs quoting.
            _executer.Execute($"sudo usermod -u {UID} {userName.ToShellArgument()}");
        }

        public void ChangeUserFullName(string userName, string fullName)
        {
            _executer.Execute($"sudo usermod -c " + fullName.ToShellArgument() + " " + userName.ToShellArgument());
        }


        public void AddUserToGroup(string userName, string group)
        {
            // -a makes -G add this group while keeping the user's other supplementary groups.
            _executer.Execute($"sudo usermod -a -G " + group.ToShellArgument() + " " + userName.ToShellArgument());
        }

        public void RemoveUserFromGroup(string userName, string group)
        {
            // gpasswd -d takes the user first and the group last, the reverse of the usermod
            // calls.
            _executer.Execute($"sudo gpasswd -d " + userName.ToShellArgument() +" "+ group.ToShellArgument());
        }


        public void ChangeHomeDirectory(string userName, string homeDirectory)
        {
            
            _executer.Execute("sudo usermod --home "+homeDirectory.ToShellArgument()+ " "+ userName.ToShellArgument());
        }

        public List<string> Shell()
        {
            var result = _executer.Execute("cat /etc/shells");
            return _userParser.Shell(result);
        }


        public void SetUserShell(string userName, string shell)
        {
            _executer.Execute("sudo usermod --shell " + shell.ToShellArgument() + " " + userName.ToShellArgument());
        }

        public void DeleteGroup(string group)
        {
            _executer.Execute("sudo groupdel " + group.ToShellArgument());

        }


        public void DeleteUser(string userName)
        {
            _executer.Execute("sudo deluser " + userName.ToShellArgument());
        }

        public void AddUser(string userName)
        {
            _executer.Execute("sudo useradd "+ userName.ToShellArgument());
        }

        public void CreateGroup(string groupName)
        {
            _executer.Execute("sudo groupadd "+ groupName.ToShellArgument());
        }

        public void ChangePassword(string userName, string password)
        {
            // passwd asks for the new password and then for it again, so the same line is written
            // twice to standard input.
            _executer.Execute("sudo passwd " + userName.ToShellArgument(), password + "\n" + password + "\n");
        }

        public void ChangeGroupId(string groupName, int id)
        {
            _executer.Execute($"sudo groupmod -g {id} {groupName.ToShellArgument()}");
        }

        public void ChangeGroupName(string oldGroupName, string newGroupName)
        {
            // groupmod --new-name takes the new name first and the current group last.
            _executer.Execute("sudo groupmod --new-name "+ newGroupName.ToShellArgument() + " "+ oldGroupName.ToShellArgument());
        }
    }
}
