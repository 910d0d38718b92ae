/*
 * Describes one drive, folder or file by kind and full path. It derives a display name once at
 * construction and an icon on every read. Drive, folder and blank-document icons are built once
 * into static fields. File icons are fetched per extension through WinApiNativeMethods and stored
 * in a static dictionary that all instances share, so each distinct extension is fetched once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using Zalvodor.Interop;
using Zalvodor.Properties;

namespace Zalvodor.ViewModels
{
    public class FileSystemObject
    {
        /// <summary>
        /// Keyed by extension including its dot, such as ".txt". The default comparer is
        /// case-sensitive, so ".TXT" gets its own entry.
        /// </summary>
        private static Dictionary<string, BitmapSource> imageCache = new Dictionary<string, BitmapSource>(20); 

        public static readonly BitmapSource DriveImageSource = WinApiNativeMethods.ConvertToBitmapSource(Resources.Drive_16x16);
        public static readonly BitmapSource FolderImageSource = WinApiNativeMethods.ConvertToBitmapSource(Resources.FolderOpen_16x16);
        public static readonly BitmapSource BlankDocumentImageSource = WinApiNativeMethods.ConvertToBitmapSource(Resources.BlankDocument_16x16);

        public FileSystemObjectType NodeType { get; set; }
        public string DisplayName { get; set; }
        public string FullPath { get; set; }

        /// <summary>
        /// Starts empty and is not filled by this class.
        /// </summary>
        private List<FileSystemObject> _children = new List<FileSystemObject>(); 
        public IList<FileSystemObject> Children 
        {
	        get { return _children; }
        } 

        public FileSystemObject(FileSystemObjectType type, string path)
        {
            NodeType = type;
            FullPath = path;

            if (type == FileSystemObjectType.Drive)
            {
                // Keeps the first two characters in parentheses, so "C:\" shows as "(C:)". The
                // path must be at least two characters long.
                DisplayName = '(' + path.Substring(0, 2) + ')';
            }
            else if (type == FileSystemObjectType.Folder)
            {
                // Text after the last separator: "C:\Temp\Logs" gives "Logs". A path with no
                // separator is kept whole, because LastIndexOf returns -1 and +1 makes 0.
                DisplayName = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            }
            else
            {
                DisplayName = Path.GetFileName(path);
            }
        }

        public override string ToString()
        {
            return FullPath;
        }

        public BitmapSource NodeImage
        {
            get
            {
                BitmapSource source = null;
                if (NodeType == FileSystemObjectType.Drive)
                {
                    source = DriveImageSource;
                }
                else if (NodeType == FileSystemObjectType.Folder)
                {
                    source = FolderImageSource;
                }
                else
                {
                    // GetExtension includes the dot. A file with no extension gets the blank
                    // document icon.
                    string extension = Path.GetExtension(FullPath);
                    if (string.IsNullOrEmpty(extension))
                    {
                        source = BlankDocumentImageSource;
                    }
                    else
                    {
                        // On a cache miss the icon is fetched and stored, so later files with the
                        // same extension reuse it.
                        if (!imageCache.TryGetValue(extension, out source))
                        {
                            source = WinApiNativeMethods.GetSmallImageSourceForExtension(extension);
                            imageCache.Add(extension, source);
                        }
                    }
                }
                return source;
            }
        }
    }
}
