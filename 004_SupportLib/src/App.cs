/*
 * Gives the folder of the executing assembly, from its CodeBase URI converted to a local path.
 */
using System;
using System.IO;
using System.Reflection;

namespace SupportLib
{
    public static class App
    {
        public static string AssemblyDirectory => Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
    }
}
