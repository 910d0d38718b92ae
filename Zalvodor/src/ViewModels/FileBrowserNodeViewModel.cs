/*
 * Wraps one drive, folder or file description as a tree node and passes its name, image and kind
 * through to the view. The base constructor gets true for drives and folders and false for files.
 * When the base asks for children, LoadChildren hands this node to the browser's listing call. If
 * that call throws, the error is shown with the node's name and is not rethrown. ToString builds
 * accessibility text from a format string picked by node kind.
 */
using System;
using System.Windows.Media.Imaging;
using Zalvodor.Properties;
using Zalvodor.Utils;

namespace Zalvodor.ViewModels
{
    public class FileBrowserNodeViewModel : BaseTreeViewItemViewModel
    {
        private FileBrowser _api;
        private readonly FileSystemObject _fileSystemObject;
        
		/// <summary>
		/// The selection model that created this node; drive roots pass themselves here from
		/// FileSelectionViewModel.
		/// </summary>
		public FileSelectionViewModel FileSelection { get; private set; }

        public string DisplayName
        {
            get { return _fileSystemObject.DisplayName; }
        }

        public FileSystemObject FileSystemObject 
        { 
            get { return _fileSystemObject; } 
        }

        public bool IsFile
        {
            get
            {
                return (_fileSystemObject.NodeType == FileSystemObjectType.File);
            }
        }

        private bool IsDrive
        {
            get
            {
                return _fileSystemObject.NodeType == FileSystemObjectType.Drive;
            }
        }

        private bool IsFolder
        {
            get
            {
                return _fileSystemObject.NodeType == FileSystemObjectType.Folder;
            }
        }

        /// <summary>
        /// Drive roots are built with parent left null, so they are the top of the tree.
        /// </summary>
        public FileBrowserNodeViewModel(FileSelectionViewModel fileSelection, FileBrowser api, FileSystemObject item, FileBrowserNodeViewModel parent = null)
            : base(parent, item.NodeType != FileSystemObjectType.File)
        {
            FileSelection = fileSelection;
            _api = api;
            _fileSystemObject = item;
        }

        public BitmapSource NodeImage
        {
            get
            {
                return _fileSystemObject.NodeImage;
            }
        }

        protected override void LoadChildren()
        {
            try
            {
                // The node itself is passed in. Only an exception thrown by this call reaches the
                // catch below.
                _api.GetDirListingAsync(this);
            }
            catch (Exception ex)
            {
                // The message names the node by DisplayName, so a drive reads as "(C:)".
                ErrorHandler.ShowError(string.Format(Resources.Error_FailedToExpandDriveOrFolder, DisplayName, ex.Message), null);
            }
        }

        public override string ToString()
        {
            // Drive and folder are tested first. Any other node type falls through to the file
            // text.
            string text = IsDrive ? Resources.FileBrowserNodeAccessibilityText_Drive :
                IsFolder ? Resources.FileBrowserNodeAccessibilityText_Folder : Resources.FileBrowserNodeAccessibilityText_File;

            return string.Format(text, DisplayName);
        }
    }
}
