/*
 * Contract that lists drives and fills a browser node view model's directory listing
 * asynchronously.
 */
using System.Collections.Generic;
using Zalvodor.ViewModels;

namespace Zalvodor.Contracts
{
    public interface IFileSystemBrowser
    {
        List<string> GetDrives();
        void GetDirListingAsync(FileBrowserNodeViewModel viewModel);
    }
}
