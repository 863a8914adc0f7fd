/*
 * Static holders for a resource manager and two host strings, which stay empty until assigned.
 */
using System.Resources;

namespace Xam.UI
{
    public class Config
    {
        public static ResourceManager ResourceManager;
        public Config()
        {
        }

        public static string Host = "";

        public static string ReclamHost="";
    }
}
