// Stand-in for the engine service "Zalvodor": the items excluded from its work and the IFAAST
// files (kept in the state folder as the UI saves them and returned by the next request), and the
// content of a folder, read from the real file system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ZalvodorService
{
    public static partial class Service
    {
        private static readonly List<ListedItem> _exclusions = new List<ListedItem>();
        private static readonly List<ListedItem> _ifaastFiles = new List<ListedItem>();

        /// <summary>
        /// One line of a list the UI saves: the item's flags, one "1" or "0" character each, then
        /// its path; lines end with "\n".
        /// </summary>
        private class ListedItem
        {
            public bool[] Flags;
            public string Path;
        }

        private static void ReadItems(List<ListedItem> items, string text, int flagCount)
        {
            items.Clear();
            foreach (string line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.Length > flagCount))
            {
                items.Add(new ListedItem
                {
                    Flags = line.Take(flagCount).Select(c => c == '1').ToArray(),
                    Path = line.Substring(flagCount)
                });
            }
        }

        static partial void RegisterExclusions()
        {
            // 9574: excluded items → 9575.
            Command(9574, args => Reply(9575, ItemList("Exclusions",
                _exclusions.Select(item => EscapedElement("Name", item.Path) + Element("IsDirectory", Bool(item.Flags[0]))))));

            // 9576: save the excluded items (a list with one flag: folder).
            KeptCommand(9576, args => ReadItems(_exclusions, args[0], 1));

            // 8638: folder content (full path) → 8639, subfolders first, each part in name order;
            // a folder that can't be read lists nothing.
            Command(8638, args =>
            {
                List<string> items = new List<string>();
                try
                {
                    items.AddRange(Directory.GetDirectories(args[0]).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                        .Select(folder => EscapedElement("Name", Path.GetFileName(folder)) + Element("bDir", Bool(true))));
                    items.AddRange(Directory.GetFiles(args[0]).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                        .Select(file => EscapedElement("Name", Path.GetFileName(file)) + Element("bDir", Bool(false))));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                Reply(8639, ItemList("DirContent", items));
            });

            // 9614: IFAAST files ("<"-joined drive ids) → 9615, those on the drives named.
            Command(9614, args =>
            {
                string[] drives = args[0].Split(new[] { '<' }, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder xml = new StringBuilder("<IFAAST>");
                foreach (ListedItem file in _ifaastFiles.Where(f => drives.Any(d => f.Path.StartsWith(d, StringComparison.OrdinalIgnoreCase))))
                {
                    xml.Append("<File>")
                       .Append(EscapedElement("FilePath", file.Path))
                       .Append(Element("bExcOverride", Bool(file.Flags[0])))
                       .Append(Element("bIsInBuiltInExclusion", Bool(file.Flags[1])))
                       .Append(Element("bReconciled", Bool(file.Flags[2])))
                       .Append("</File>");
                }
                Reply(9615, xml.Append("</IFAAST>").ToString());
            });

            // 9618: save the IFAAST files (a list with three flags: override, built-in exclusion,
            // reconciled).
            KeptCommand(9618, args => ReadItems(_ifaastFiles, args[0], 3));
        }
    }
}
