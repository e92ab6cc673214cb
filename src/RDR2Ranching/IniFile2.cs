/*
 * Reads and writes single key=value settings in an INI-style file, reading the whole file on every
 * call and, for a write, writing the whole file back. Read and Write both rely on find, which
 * matches section and key names case-insensitively and ignores spaces around them. find gives
 * either the key's line or, as a bitwise complement, where a new key should go. A missing file
 * reads as empty, so Read gives "" and Write creates the file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RDR2RanchingV2
{
    // the mod's settings file: [section] lines, each followed by its key=value lines
    public class IniFile2
    {
        private readonly string path;

        public IniFile2(string path)
        {
            this.path = path;
        }

        public string Read(string key, string section)
        {
            List<string> lines = readlines();
            int i = find(lines, key, section);
            // The value is everything after the first '=', trimmed, so "Speed = 2=3" gives "2=3".
            return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void Write(string key, string value, string section)
        {
            List<string> lines = readlines();
            int i = find(lines, key, section);
            if (i >= 0)
            {
                lines[i] = key + "=" + value;
            }
            else
            {
                // ~i undoes find's complement; 0 means no matching section header was seen, so the
                // header is appended and the key goes on the line after it.
                i = ~i;
                if (i == 0)
                {
                    lines.Add("[" + section + "]");
                    i = lines.Count;
                }
                lines.Insert(i, key + "=" + value);
            }
            File.WriteAllLines(path, lines);
        }

        private List<string> readlines()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        // the index of the key's line; else the complement of the index after its section's last line, or of 0 with no section
        private static int find(List<string> lines, string key, string section)
        {
            bool insection = false;
            int end = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Any other header ends the section; if the section name appears twice, end
                    // follows the last copy, so new keys go there.
                    insection = same(line.Substring(1, line.Length - 2), section);
                    if (insection)
                    {
                        end = i + 1;
                    }
                }
                else if (insection && line.Contains("="))
                {
                    if (same(line.Substring(0, line.IndexOf('=')), key))
                    {
                        return i;
                    }
                    // Keys are appended after the section's last key=value line rather than before
                    // the next header, so a new key lands ahead of any blank or comment lines that
                    // follow it.
                    end = i + 1;
                }
            }
            return ~end;
        }

        private static bool same(string name, string other)
        {
            return string.Equals(name.Trim(), other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
