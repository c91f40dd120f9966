using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace RalteNex
{
    public partial class DataFile
    {
        /// <summary>
        /// Reads a data file (.pdr, .cse, .im) into the record lists. Line 1 is the version line;
        /// each later "[Name]" line starts the list arlName, and every other non-blank line is one
        /// entry of the list last started, kept as written. Every list is emptied first. Returns 0
        /// when the file was read, 99 when the path is missing or the file can't be read.
        /// </summary>
        public int OpenDataFile(string filePath)
        {
            const string subName = "DataFile::OpenDataFile";
            Hashtable lists = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (FieldInfo field in typeof(DataFile).GetFields())
            {
                if (field.FieldType == typeof(ArrayList) && field.Name.StartsWith("arl"))
                {
                    ArrayList list = (ArrayList)field.GetValue(this);
                    list.Clear();
                    lists[field.Name.Substring(3)] = list;
                }
            }
            if (filePath == null || !File.Exists(filePath))
            {
                Trace.WriteLine("Data file " + filePath + " does not exist.", subName);
                return 99;
            }
            try
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        Trace.WriteLine("Data file " + filePath + " is empty.", subName);
                        return 99;
                    }
                    this.arlVersionInformation.Add(line);
                    ArrayList current = this.arlVersionInformation;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string trimmed = line.Trim();
                        if (trimmed.Length == 0)
                        {
                            continue;
                        }
                        if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                        {
                            current = (ArrayList)lists[trimmed.Substring(1, trimmed.Length - 2)];
                            if (current == null)
                            {
                                Trace.WriteLine("Unknown record list " + trimmed + " is skipped.", subName);
                            }
                        }
                        else if (current != null)
                        {
                            current.Add(line);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, subName);
                return 99;
            }
            return 0;
        }
    }
}
