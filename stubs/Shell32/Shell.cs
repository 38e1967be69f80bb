// Stand-in for the Windows shell's automation types (Shell32.ShellClass, Folder, FolderItem),
// which exist only on Windows. It holds just the members that FormMain calls and answers as the
// Japanese shell does: the details columns are named in Japanese, and an item's title and artist
// come from the file's own tag, read with TagLibSharp.
using System.IO;

namespace Shell32
{
    public class ShellClass
    {
        public Folder NameSpace(object vDir)
        {
            return new Folder((string)vDir);
        }
    }

    public class Folder
    {
        // Column 0 is the file name, as in the shell.
        private static readonly string[] Columns = { "名前", "タイトル", "アーティスト" };

        private readonly string _path;

        public Folder(string path)
        {
            _path = path;
        }

        public FolderItem ParseName(string bName)
        {
            string path = Path.Combine(_path, bName);
            return File.Exists(path) ? new FolderItem(path) : null;
        }

        /// <summary>
        /// With a null item, the name of column iColumn; with an item, its value in that column.
        /// Columns past the known ones are empty.
        /// </summary>
        public string GetDetailsOf(object vItem, int iColumn)
        {
            if (iColumn < 0 || iColumn >= Columns.Length) return string.Empty;
            if (vItem == null) return Columns[iColumn];

            string path = ((FolderItem)vItem).Path;
            if (iColumn == 0) return System.IO.Path.GetFileName(path);
            using (TagLib.File file = TagLib.File.Create(path))
            {
                string value = iColumn == 1 ? file.Tag.Title : file.Tag.JoinedPerformers;
                return value ?? string.Empty;
            }
        }
    }

    public class FolderItem
    {
        public FolderItem(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
