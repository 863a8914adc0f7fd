/*
 * Text helpers: a random pronounceable word generator, a Cyrillic-to-Latin transliteration that
 * also turns spaces into underscores, and the uppercase English and lowercase Russian alphabets as
 * lazy character sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SupportLib.Helpers
{
    public class Text
    {
        public static string GenerateText(int len)
        {
            Random r = new Random();
            string[] consonants = { "b", "c", "d", "f", "g", "h", "j", "k", "l", "m", "l", "n", "p", "q", "r", "s", "sh", "zh", "t", "v", "w", "x" };
            string[] vowels = { "a", "e", "i", "o", "u", "ae", "y" };
            string Name = "";
            // Only this first piece is uppercased, so sh becomes SH.
            Name += consonants[r.Next(consonants.Length)].ToUpper();
            Name += vowels[r.Next(vowels.Length)];
            int count = 2;
            // count tracks pieces, not characters. Pieces are added in consonant-vowel pairs until
            // count reaches len, so len 5 gives 6 pieces, and len 2 or less gives just 2. Pieces
            // such as sh or ae make the string longer than count.
            while (count < len)
            {
                Name += consonants[r.Next(consonants.Length)];
                count++;
                Name += vowels[r.Next(vowels.Length)];
                count++;
            }
            return Name;
        }

        public static string Translite(string source)
        {
            string target = "";
            // The table is rebuilt on every call.
            var dict = new Dictionary<string, string>();
            dict.Add("а", "a");
            dict.Add("б", "b");
            dict.Add("в", "v");
            dict.Add("г", "g");
            dict.Add("д", "d");
            dict.Add("е", "e");
            dict.Add("ё", "yo");
            dict.Add("ж", "zh");
            dict.Add("з", "z");
            dict.Add("и", "i");
            dict.Add("й", "j");
            dict.Add("к", "k");
            dict.Add("л", "l");
            dict.Add("м", "m");
            dict.Add("н", "n");
            dict.Add("о", "o");
            dict.Add("п", "p");
            dict.Add("р", "r");
            dict.Add("с", "s");
            dict.Add("т", "t");
            dict.Add("у", "u");
            dict.Add("ф", "f");
            dict.Add("х", "h");
            dict.Add("ц", "c");
            dict.Add("ч", "ch");
            dict.Add("ш", "sh");
            dict.Add("щ", "sch");
            // Both the hard and the soft sign map to j, the same as й.
            dict.Add("ъ", "j");
            dict.Add("ы", "i");
            dict.Add("ь", "j");
            dict.Add("э", "e");
            dict.Add("ю", "yu");
            dict.Add("я", "ya");
            dict.Add("А", "A");
            dict.Add("Б", "B");
            dict.Add("В", "V");
            dict.Add("Г", "G");
            dict.Add("Д", "D");
            dict.Add("Е", "E");
            dict.Add("Ё", "Yo");
            dict.Add("Ж", "Zh");
            dict.Add("З", "Z");
            dict.Add("И", "I");
            dict.Add("Й", "J");
            dict.Add("К", "K");
            dict.Add("Л", "L");
            dict.Add("М", "M");
            dict.Add("Н", "N");
            dict.Add("О", "O");
            dict.Add("П", "P");
            dict.Add("Р", "R");
            dict.Add("С", "S");
            dict.Add("Т", "T");
            dict.Add("У", "U");
            dict.Add("Ф", "F");
            dict.Add("Х", "H");
            dict.Add("Ц", "C");
            dict.Add("Ч", "Ch");
            dict.Add("Ш", "Sh");
            dict.Add("Щ", "Sch");
            dict.Add("Ъ", "J");
            dict.Add("Ы", "I");
            dict.Add("Ь", "J");
            dict.Add("Э", "E");
            dict.Add("Ю", "Yu");
            dict.Add("Я", "Ya");
            dict.Add(" ", "_");
            // Each pair is replaced across the whole string in turn; the order does not matter
            // because no output contains a Cyrillic key. Unlisted characters pass through, and a
            // null source throws. Example: Щука Я becomes Schuka_Ya.
            target = source;
            foreach (KeyValuePair<string, string> symb in dict)
            {
                target = target.Replace(symb.Key, symb.Value);
            }
            return target;
        }

        public static IEnumerable<char> EngAlphabet()
        {
            // 65 plus 0..25 yields A through Z.
            return Enumerable.Range(0, 26).Select(i => Convert.ToChar(65 /* Ascii value of 'A' */ + i));
        }

        public static IEnumerable<char> RusAlphabet()
        {
            // 33 lowercase letters, with ё right after е.
            string alphabet = "абвгдеёжзийклмнопрстуфхцчшщъыьэюя";
            return Enumerable.Range(0, alphabet.Length).Select(i => alphabet[i]);
        }
    }
}
