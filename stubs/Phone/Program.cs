// Phone stand-in: the console loop. Reads commands from standard input (a terminal or a piped script)
// and shows the current page after each.
using System;
using System.Threading.Tasks;

namespace DockerClient.Phone
{
    /// <summary>
    /// Each command line is split into at most three words, so the last argument of type and menu
    /// keeps its spaces, while answer, scan and pick take the raw text after the command. Any
    /// exception is printed and the loop goes on until quit or end of input.
    /// </summary>
    public static class Program
    {
        private const string Help = "commands: tap N | type N TEXT | menu N ACTION | back | answer [TEXT] | scan TEXT | pick PATH | show | quit";

        public static void Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            var phone = Phone.Start();
            Console.WriteLine(Help);
            Console.Write(phone.Settle());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine($"> {line}");
                var parts = line.Split(' ', 3);
                try
                {
                    switch (parts[0])
                    {
                        case "tap":
                            phone.Tap(int.Parse(parts[1]));
                            break;
                        case "type":
                            phone.Type(int.Parse(parts[1]), parts.Length > 2 ? parts[2] : "");
                            break;
                        case "menu":
                            phone.Menu(int.Parse(parts[1]), parts[2]);
                            break;
                        case "back":
                            phone.Back();
                            break;
                        case "answer":
                            phone.Answer(line.Length > 7 ? line.Substring(7) : "");
                            break;
                        case "scan":
                            if (!phone.Scan(line.Substring(5)))
                                Console.WriteLine("no camera is scanning");
                            break;
                        case "pick":
                            var path = line.Substring(5);
                            Xamarin.Essentials.FilePicker.Picker = options => Task.FromResult(new Xamarin.Essentials.FileResult(path));
                            Console.WriteLine($"the file picker will return {path}");
                            break;
                        case "show":
                            break;
                        case "quit":
                            return;
                        default:
                            Console.WriteLine(Help);
                            break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine($"error: {e.Message}");
                }
                Console.Write(phone.Settle());
            }
        }
    }
}
