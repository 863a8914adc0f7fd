/*
 * Lists DNS record types in lower case; DigParser matches them ignoring case.
 */
namespace LinuxParser.dig.Enums
{
    public enum RecordType
    {
        any,
        a,
        aaaa,
        mx,
        txt,
        soa,
        cname,
        ns,
    }
}
