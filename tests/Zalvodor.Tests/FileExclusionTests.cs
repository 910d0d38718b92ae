/*
 * Exercises the file exclusion manager against the service. It lists a folder created under the
 * state folder and round-trips a saved exclusion list. Names containing &, < and > check that the
 * escaping and unescaping on the way through give back the exact names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxtaNex;
using Xunit;

namespace Zalvodor.Tests
{
    [Collection("Service")]
    public class FileExclusionTests
    {
        private readonly FileExclusionManager _manager = FileExclusionManager.GetInstance();

        [Fact]
        public void DirContentListsTheFoldersSubfoldersAndFiles()
        {
            string folder = Path.Combine(ServiceFixture.StateFolder, "browse");
            Directory.CreateDirectory(Path.Combine(folder, "sub & co"));
            File.WriteAllText(Path.Combine(folder, "a & b.txt"), "a");

            Assert.True(ServiceFixture.WaitFor(h => FileExclusionManager.OnUpdatedDirContentData += h, h => FileExclusionManager.OnUpdatedDirContentData -= h,
                () => _manager.RequestDirContent(folder)));

            // Subfolders are expected before files. Each is shown as Name:bDir with its name
            // unescaped.
            Assert.Equal(new[] { "sub & co:True", "a & b.txt:False" }, _manager.dirList.Select(d => d.Name + ":" + d.bDir));
        }

        [Fact]
        public void ExclusionsSavedComeBack()
        {
            _manager.excList = new List<ExcData>
            {
                new ExcData { Name = @"C:\Temp & more", IsDirectory = true },
                new ExcData { Name = @"C:\a <b>.txt", IsDirectory = false }
            };
            _manager.SendExclusionData();
            // The list is emptied so that only the service's reply can refill it.
            _manager.excList = new List<ExcData>();

            Assert.True(ServiceFixture.WaitFor(h => FileExclusionManager.OnUpdatedExclData += h, h => FileExclusionManager.OnUpdatedExclData -= h, _manager.RequestExclusionData));

            // Order, names and the directory flag must all come back as saved.
            Assert.Equal(new[] { @"C:\Temp & more:True", @"C:\a <b>.txt:False" }, _manager.excList.Select(e => e.Name + ":" + e.IsDirectory));
        }
    }
}
