/*
 * Keeps the drive roots of a file browser tree and the files and folders chosen for one usage
 * type. Chosen items live in an observable list for the view and in a dictionary keyed by full
 * path that blocks duplicates. Every add and remove touches both, and Load rebuilds both. Drive
 * roots come sorted from the FileBrowser at construction. AddDrive and RemoveDrive insert or
 * remove at the index the browser returns, so both drive lists stay in the same order. IsModified
 * is raised by the selection add and remove methods, not by Load or RemoveDrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using Zalvodor.Utils;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    public class FileSelectionViewModel
    {
        /// <summary>
        /// Root nodes in the same order as the browser's drive list; AddDrive and RemoveDrive rely
        /// on that shared indexing.
        /// </summary>
        private readonly ObservableCollection<FileBrowserNodeViewModel> _drives;
        private readonly ObservableCollection<FileSystemObject> _selectedItems;
        /// <summary>
        /// Holds the same objects as _selectedItems, keyed by FullPath; lookups here decide
        /// duplicates and removals.
        /// </summary>
        private readonly Dictionary<string, FileSystemObject> _fileSelectionMap;
        private readonly FileBrowser _browserAPI;


        public bool IsActive { get; set; }

		public bool IsModified { get; set; }

        public ObservableCollection<FileBrowserNodeViewModel> Drives
        {
            get { return _drives; }
        }

        public ObservableCollection<FileSystemObject> FileSelections
        {
            get
            {
                return _selectedItems;
            }
        }

        public FileSelectionType UsageType { get; private set; }

        public bool CanDoManualEntry
        {
            // Typed-in paths are offered only for the Exclude usage.
            get { return UsageType == FileSelectionType.Exclude; }
        }

        public FileSelectionViewModel(FileSelectionType usageType, FileBrowser browser)
        {
            _browserAPI = browser;
            UsageType = usageType;

            List<string> tempDriveList = _browserAPI.GetDrives();
            var tempDriveViewModels = new List<FileBrowserNodeViewModel>(tempDriveList.Count);

            // Sorted with the default string comparer, so a "C:" entry comes before "D:" and root
            // order follows drive letter.
            tempDriveList.Sort();

            foreach (string drive in tempDriveList)
            {
                tempDriveViewModels.Add(new FileBrowserNodeViewModel(this, _browserAPI, new FileSystemObject(FileSystemObjectType.Drive, drive)));
            }

            _drives = new ObservableCollection<FileBrowserNodeViewModel>(tempDriveViewModels);

            _fileSelectionMap = new Dictionary<string, FileSystemObject>();
            _selectedItems = new ObservableCollection<FileSystemObject>();
        }

        public void AddDrive(string drive)
        {
            // The browser reports where the drive belongs. A negative index means it was not
            // added, and the tree is left as it is.
            int positionIndex = _browserAPI.AddDrive(drive);
            if (positionIndex >= 0)
            {
                _drives.Insert(positionIndex, new FileBrowserNodeViewModel(this, _browserAPI, new FileSystemObject(FileSystemObjectType.Drive, drive)));
            }
        }

        public void RemoveDrive(VolumeViewModel volume)
        {
            // A negative index means the browser had no such drive, so neither the tree nor the
            // selections change.
            int index = _browserAPI.RemoveDrive(volume.Drive);
            if (index >= 0)
            {
                _drives.RemoveAt(index);

                // The loop runs backwards so RemoveAt does not shift entries that have not been
                // checked yet. Each entry leaves _fileSelectionMap too, so its path can be chosen
                // again once the drive is back.
                for (int fileSelectionIndex = FileSelections.Count - 1; fileSelectionIndex >= 0; fileSelectionIndex--)
                {
                    FileSystemObject fileSelection = FileSelections[fileSelectionIndex];
                    // A plain StartsWith prefix test against the volume's drive letter id decides
                    // which selections belong to the removed drive.
                    if (fileSelection.FullPath.StartsWith(volume.GetVolumeDriveLetterId()))
                    {
                        FileSelections.RemoveAt(fileSelectionIndex);
                        _fileSelectionMap.Remove(fileSelection.FullPath);
                    }
                }
            }
        }

        public void AddFileSelection(FileBrowserNodeViewModel nodeItem)
        {
            // For the IFAAST usage only files may be chosen; drives and folders get a warning and
            // nothing is added.
            if (!nodeItem.IsFile && UsageType == FileSelectionType.IFAAST)
            {
                ErrorHandler.ShowWarning(Resources.IFAASTFolderSelectedMessage);
                return;
            }

			// A path already chosen is ignored silently and leaves IsModified untouched.
			if (!_fileSelectionMap.ContainsKey(nodeItem.FileSystemObject.FullPath))
			{
				IsModified = true;
				_selectedItems.Add(nodeItem.FileSystemObject);
				_fileSelectionMap.Add(nodeItem.FileSystemObject.FullPath, nodeItem.FileSystemObject);
			}
        }

        /// <summary>
        /// Returns the deepest loaded node that path starts with the FullPath of. It returns null
        /// when no drive matches. The first matching child at each level is taken and the search
        /// goes no further.
        /// </summary>
        public FileBrowserNodeViewModel Find(string path)
        {
            FileBrowserNodeViewModel node = null;

            foreach (var driveNode in _drives)
            {
                // The first drive whose FullPath prefixes the path wins. For example
                // "C:\Users\a.txt" matches a "C:\" root, and the search then descends from it.
                if (path.StartsWith(driveNode.FileSystemObject.FullPath))
                {
                    node = driveNode;
                    Find(driveNode, path, ref node);
                    break;
                }
            }

            return node;

        }

        /// <summary>
        /// Recursive step of Find: at each level the first loaded child whose FullPath prefixes
        /// path replaces foundNode, and the search goes down into it. Only children already in
        /// Children are searched. Each child is cast to FileBrowserNodeViewModel, so Children must
        /// hold only that type.
        /// </summary>
        public void Find(FileBrowserNodeViewModel parent, string path, ref FileBrowserNodeViewModel foundNode)
        {
            foreach (var child in parent.Children)
            {
                var nodeVM = (FileBrowserNodeViewModel)child;
                if (path.StartsWith(nodeVM.FileSystemObject.FullPath))
                {
                    foundNode = nodeVM;
                    Find(nodeVM, path, ref foundNode);
                    break;
                }
            }
        }

        public void AddManualFileSelection(string path)
        {
            // An empty path is rejected before validation, with its own warning text.
            if (path.Length == 0)
            {
                ErrorHandler.ShowWarning(Resources.NoPathMessage, Resources.InvalidPathHeading);
                return;
            }

            if (!ErrorHandler.IsValidFileExclusionPath(path))
            {
                ErrorHandler.ShowWarning(Resources.InvalidPathMessage, Resources.InvalidPathHeading);
                return;
            }

            // Set once the path passes validation, before the folder and duplicate checks below.
            IsModified = true;

            // A bare drive such as "D:" becomes "D:\", so the trailing-separator tests below treat
            // it as a folder.
            if (path.Length == 2 && path[1] == ':')
            {
                path += Path.DirectorySeparatorChar;
            }

            // For the IFAAST usage a trailing separator marks a folder, which is refused.
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)) && UsageType == FileSelectionType.IFAAST)
            {
                ErrorHandler.ShowWarning(Resources.IFAASTFolderSelectedMessage);
                return;
            }
            
            if (!_fileSelectionMap.ContainsKey(path))
            {
                // The trailing separator alone decides the kind: "C:\Temp\" becomes a Folder and
                // "C:\Temp\a.log" becomes a File.
                var objectType = path.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)) ? FileSystemObjectType.Folder : FileSystemObjectType.File;
                var nodeItem = new FileSystemObject(objectType, path);
                _selectedItems.Add(nodeItem);
                _fileSelectionMap.Add(path, nodeItem);
            }
        }

        /// <summary>
        /// Items are matched by FullPath through the map, and the stored object is removed from the
        /// list. A different instance with the same path still removes the right entry. Paths not
        /// in the map are skipped, but IsModified is set regardless.
        /// </summary>
        public void RemoveFileSelections(IEnumerable removeList)
        {
            IsModified = true;

            FileSystemObject find;
            // Each element must be a FileSystemObject or the cast in foreach throws.
            foreach (FileSystemObject nodeItem in removeList)
            {
                if (_fileSelectionMap.TryGetValue(nodeItem.FullPath, out find))
                {
                    _fileSelectionMap.Remove(find.FullPath);
                    _selectedItems.Remove(find);
                }
            }
        }

        /// <summary>
        /// Replaces all selections without touching IsModified.
        /// </summary>
        public void Load(IEnumerable list)
        {
            _selectedItems.Clear();
            _fileSelectionMap.Clear();

            foreach (FileSystemObject fileSelection in list)
            {
                _selectedItems.Add(fileSelection);
				// The indexer overwrites: if two items share a FullPath, both go into the list but
				// the map keeps only the later one.
				_fileSelectionMap[fileSelection.FullPath] = fileSelection;
            }
        }
    }
}
