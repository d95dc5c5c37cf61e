/*
 * Stores string settings in a text file of sections and keys, at the path given to SetPath. Every
 * read and write reloads the whole file as a list of lines. FindSection finds the header, and
 * FindKey scans from there to the next header, so reads and writes agree on which line holds a
 * key. Each write saves the full file again.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GPRSControl
{
    /// <summary>
    /// Reads and writes "[section]" / "key=value" text files. Section and key names match without
    /// regard to case.
    /// </summary>
    public class IniFile
    {
        private string m_Path = "";

        public void SetPath(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// Returns "" for a missing file, section or key.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(m_Path))
            {
                return "";
            }
            List<string> lines = new List<string>(File.ReadAllLines(m_Path));
            int idx = FindKey(lines, section, key);
            if (idx < 0)
            {
                return "";
            }
            string line = lines[idx];
            // The value is everything after the first '=', trimmed, so "Apn = a=b " yields "a=b".
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Creates the file, the section or the key as needed; every other line is kept.
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = new List<string>();
            if (File.Exists(m_Path))
            {
                lines.AddRange(File.ReadAllLines(m_Path));
            }
            string entry = key + "=" + value;
            int idx = FindKey(lines, section, key);
            if (idx >= 0)
            {
                // The whole line is replaced, so any spacing the file had around '=' is not kept.
                lines[idx] = entry;
            }
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    // A missing section is added at the end of the file, together with its first
                    // key.
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    // The new key goes after the last line of its section.
                    int end = start + 1;
                    // Stops at the next header or at the end of the file, so blank lines that
                    // trail the section end up before the new key.
                    while (end < lines.Count && !IsSection(lines[end]))
                    {
                        end++;
                    }
                    lines.Insert(end, entry);
                }
            }
            File.WriteAllLines(m_Path, lines.ToArray());
        }

        private static bool IsSection(string line)
        {
            // Any line whose trimmed text starts with '[' ends a section, even if it is not a
            // well-formed header.
            return line.Trim().StartsWith("[");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Only the first matching header is used; later duplicates are never read or
                // written.
                if (String.Equals(lines[i].Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int i = FindSection(lines, section);
            if (i < 0)
            {
                return -1;
            }
            for (i++; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                // Requiring eq > 0 skips lines that start with '='. Only the first matching key in
                // the section is returned.
                if (eq > 0 && String.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
