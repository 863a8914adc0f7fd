/*
 * Keeps a list of T stored as one JSON file. In Memory mode the file is read once, on first use,
 * and the list is cached in _items. In FileSystem mode every call reads the file again. Each
 * change gets the list through GetItems, changes it, then writes the whole list back through
 * SaveChanges, so both modes rewrite the file on every change. Presence, uniqueness and removal
 * all use T's Equals, through List.Contains and List.Remove.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace SupportLib.DataBase
{
    public enum DataBaseMode
    {
        Memory,
        FileSystem
    }

    public class DataBaseContext<T>
    {
        private List<T> _items;
        private readonly DataBaseMode _baseMode;
        /// <summary>
        /// This is a relative name, so with the first constructor the file is read and written in
        /// the process's current directory.
        /// </summary>
        private string _fileName = "base.json";

        public DataBaseContext(DataBaseMode baseMode = DataBaseMode.Memory)
        {
            _baseMode = baseMode;
        }

        public DataBaseContext(string path, string baseName, DataBaseMode baseMode = DataBaseMode.Memory)
        {
            _fileName = Path.Combine(path, baseName);
            _baseMode = baseMode;
        }

        /// <summary>
        /// In Memory mode this returns the cached list itself, so changes a caller makes to it are
        /// not saved until the next write call.
        /// </summary>
        public List<T> List()
        {
            return GetItems();
        }

        public void Add(T item, bool isUnique = false)
        {
            var items = GetItems();

            if (isUnique)
            {
                if (!items.Contains(item))
                    items.Add(item);
            }
            else
            {
                items.Add(item);
            }

            if (_baseMode == DataBaseMode.Memory)
                _items = items;

            SaveChanges(items);
        }

        public bool Exists(T item)
        {
            var items = GetItems();
            return items.Contains(item);
        }

        public void Remove(T item)
        {
            var items = GetItems();
            // List.Remove drops only the first equal item. If the item is absent, the list stays
            // the same but the file is still rewritten.
            items.Remove(item);

            if (_baseMode == DataBaseMode.Memory)
                _items = items;

            SaveChanges(items);
        }

        public void AddRange(IEnumerable<T> items, bool isUnique = false)
        {
            var result = GetItems();

            if (isUnique)
            {
                // result grows inside the loop, so duplicates within the input are dropped as
                // well: stored [1] plus input [1,2,2] gives [1,2].
                foreach (var item in items)
                {
                    if (!result.Contains(item))
                        result.Add(item);
                }
            }
            else
            {
                result.AddRange(items);
            }

            if (_baseMode == DataBaseMode.Memory)
                _items = result;

            SaveChanges(result);
        }

        private void SaveChanges(List<T> items)
        {
            File.WriteAllText(_fileName, JsonConvert.SerializeObject(items));
        }

        private List<T> ReadFile()
        {
            List<T> result;

            if (File.Exists(_fileName))
            {
                try
                {
                    result = JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(_fileName));
                }
                catch (Exception e)
                {
                    // an unreadable file is not taken for an empty one, which the next save would overwrite
                    throw new InvalidDataException(_fileName + " cannot be read", e);
                }
            }
            else
            {
                // A missing file reads as an empty list, and the first save creates the file.
                return new List<T>();
            }

            return result;
        }

        private List<T> GetItems()
        {
            switch (_baseMode)
            {
                case DataBaseMode.Memory:
                    if (_items == null)
                        _items = ReadFile();
                    break;
                case DataBaseMode.FileSystem:
                    return ReadFile();
            }

            return _items;
        }
    }
}
