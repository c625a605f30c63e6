// Stand-in for the BarTender print engine's .NET SDK (namespace Seagull.BarTender.Print).
// The real engine is a Windows host program that drives label printers; this plain stand-in
// only holds the members that BarTenderPrint calls. A template is a text file with one named
// substring a line, "name" or "name=value"; printing writes the label to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Seagull.BarTender.Print
{
    public enum Result
    {
        Success
    }

    public enum SaveOptions
    {
        DoNotSaveChanges
    }

    public class Engine
    {
        public Engine(bool start)
        {
            Documents = new Documents();
        }

        public Documents Documents { get; private set; }

        public void Stop()
        {
        }
    }

    public class Documents
    {
        public LabelFormatDocument Open(string path)
        {
            return new LabelFormatDocument(path, File.ReadAllLines(path));
        }
    }

    public class LabelFormatDocument
    {
        private readonly string path;

        internal LabelFormatDocument(string path, IEnumerable<string> lines)
        {
            this.path = path;
            SubStrings = new SubStrings();
            foreach (string line in lines.Where(l => l.Trim().Length > 0))
            {
                int eq = line.IndexOf('=');
                string name = (eq < 0 ? line : line.Substring(0, eq)).Trim();
                SubStrings.Add(new SubString(name) { Value = eq < 0 ? "" : line.Substring(eq + 1) });
            }
        }

        public SubStrings SubStrings { get; private set; }

        public Result Print()
        {
            Console.WriteLine(path + " " + string.Join(" ", SubStrings.list.Select(s => s.Name + "=" + s.Value)));
            return Result.Success;
        }

        public void Close(SaveOptions options)
        {
        }
    }

    public class SubStrings
    {
        internal readonly List<SubString> list = new List<SubString>();

        internal void Add(SubString subString)
        {
            list.Add(subString);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public SubString this[string name]
        {
            get
            {
                SubString found = list.FirstOrDefault(s => s.Name == name);
                if (found == null)
                {
                    throw new KeyNotFoundException("The template has no substring named " + name);
                }
                return found;
            }
        }
    }

    public class SubString
    {
        internal SubString(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Value { get; set; }
    }
}
