/*
 * Lists drives and folder contents for the file browser tree. GetDirListingAsync records one node
 * and asks FileExclusionManager for its contents; the manager's static event is moved to the UI
 * thread, where that node's children are rebuilt from the returned listing. Only the most recently
 * requested node is kept, so each reply is applied to that node. AddDrive and RemoveDrive edit the
 * shared drive list and return the affected index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Zalvodor.Contracts;
using IxtaNex;
using Zalvodor.Framework;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    public class FileBrowser : IFileSystemBrowser
    {
        public FileBrowser(List<string> drives)
        {
            _drives = drives;
            FileExclusionManager.OnUpdatedDirContentData += (sender, args) => Execute.OnUIThread(FileExclusionManager_OnUpdatedDirContentData);
        }

        private void FileExclusionManager_OnUpdatedDirContentData()
        {
            // Replies are ignored until a node has been requested and while its file selection
            // screen is inactive.
            if (_viewModel == null || !_viewModel.FileSelection.IsActive)
            {
                return;
            }

            var dirListing = FileExclusionManager.GetInstance().dirList;
            // The children are replaced in full, so each reply gives the complete listing rather
            // than additions.
            _viewModel.Children.Clear();
            foreach (DIRFILEDATA dfd in dirListing)
            {
                // Each entry's path is the parent node's full path joined with the returned name.
                var fso = new FileSystemObject(dfd.bDir ? FileSystemObjectType.Folder : FileSystemObjectType.File, Path.Combine(_viewModel.FileSystemObject.FullPath, dfd.Name));
                _viewModel.Children.Add(new FileBrowserNodeViewModel(_viewModel.FileSelection, this, fso, _viewModel));
            }
        }

        private List<string> _drives;
        private FileBrowserNodeViewModel _viewModel;

        #region Implementation of IFileSystemBrowser

        public List<string> GetDrives()
        {
            return _drives;
        }

        public void GetDirListingAsync(FileBrowserNodeViewModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }

            _viewModel = viewModel;

            ApiHelper.FileExclusionManager_RequestDirContent(_viewModel.FileSystemObject.FullPath);
        }

        /// <summary>
        /// Keeps the list in case-insensitive ordinal order; ["C:\", "E:\"] plus "d:\" inserts at
        /// index 1 and returns 1, and a duplicate in any case returns -1.
        /// </summary>
        internal int AddDrive(string drive)
        {
            int i;
            for(i = 0; i < _drives.Count; i++)
            {
                if (String.Compare(_drives[i], drive, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return -1;
                }
                if (String.Compare(_drives[i], drive, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    _drives.Insert(i, drive);
                    break;
                }
            }
            // No larger entry was found, so the drive goes at the end and the returned index is
            // the old count.
            if (i == _drives.Count)
            {
                _drives.Add(drive);
            }

            return i;
        }

        internal int RemoveDrive(string drive)
        {
            // Unlike AddDrive, this match is case-sensitive; it returns the removed index or -1.
            int i = _drives.IndexOf(drive);
            if(i >= 0)
            {
                _drives.RemoveAt(i);
            }
            return i;
        }
        #endregion
    }
}
