/*
 * Empty class with no members, in a namespace apart from LinuxParser.os.
 */
namespace Platform.Linux.SystemUsers.Implementation
{
    public class Users
    {
    }
}
