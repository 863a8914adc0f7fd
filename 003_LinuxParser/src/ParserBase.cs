/*
 * Empty base class with no members; FindParser derives from it.
 */
namespace LinuxParser
{
    public class ParserBase
    {
    }
}
