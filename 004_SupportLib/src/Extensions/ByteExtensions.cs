/*
 * Writes a byte array to a file, creating the file or truncating an existing one, and reports
 * success as a bool instead of throwing.
 */
using System;
using System.IO;

namespace SupportLib.Extensions
{
    public static class ByteExtensions
    {
        public static bool SaveToFile(this byte[] byteArray, string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(byteArray, 0, byteArray.Length);
                    return true;
                }
            }

            catch (Exception e)
            {
                // Any failure, including a null array or a bad path, is printed to the console and
                // reported as false.
                Console.WriteLine("Exception caught in process: {0}", e);
                return false;
            }
        }
    }
}
