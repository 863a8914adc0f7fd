/*
 * Joins an object's non-null public property values into one delimited string.
 */
using System.Linq;
using System.Text;

namespace SupportLib.Helpers
{
    public class ObjectHelper
    {
        public static string ToString(object obj, string delimiter, string[] ignoreProps = null)
        {
            StringBuilder csv = new StringBuilder();

            int i = 0;
            foreach (var p in obj.GetType().GetProperties())
            {
                var value = p.GetValue(obj, null);
                if (value != null)
                {
                    // Names in ignoreProps are left out; a null ignoreProps keeps every property.
                    if (ignoreProps == null || !ignoreProps.Contains(p.Name))
                    {
                        // i counts the values written, so the delimiter goes only between them:
                        // A=1, B=null, C="x" with ";" gives "1;x".
                        if (i != 0)
                        {
                            csv.Append(delimiter);
                        }

                        csv.Append(value);

                        i++;
                    }
                }
            }

            return csv.ToString();
        }
    }
}
