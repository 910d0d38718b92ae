// Stand-in for the engine service "Zalvodor": the volume map of the display data. The volume is cut
// into MapBlocks equal blocks; the files the walk saw are laid out from the start in the order it
// saw them, then their folders, the rest of the used space and the free space. A block takes the
// status of the seen files or folders that fill most of it, or else of the space that does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalvodorService
{
    public static partial class Service
    {
        /// <summary>
        /// Blocks in the map, as many as the UI's map control draws.
        /// </summary>
        private const int MapBlocks = 4096;

        // Map statuses, numbered as the UI's MAP_STATUS.
        private const byte MapUnused = 0;
        private const byte MapUsed = 1;
        private const byte MapSystemFile = 2;
        private const byte MapFragmentedSystemFile = 3;
        private const byte MapFragmented = 4;
        private const byte MapDefragmentedFile = 5;
        private const byte MapDefragmentedFolder = 6;

        /// <summary>
        /// One status per block. Each folder holding a file seen takes a cluster; the files count
        /// as defragmented when the volume has no excess fragments left.
        /// </summary>
        private static byte[] VolumeMap(Volume volume, List<SeenFile> files, bool defragmented)
        {
            long blockSize = Math.Max(1, volume.Size / MapBlocks);
            long[,] filled = new long[MapBlocks, MapDefragmentedFolder + 1];
            long offset = 0;
            Action<long, byte> lay = (size, status) =>
            {
                for (long end = Math.Min(offset + size, blockSize * MapBlocks); offset < end;)
                {
                    long next = Math.Min(end, (offset / blockSize + 1) * blockSize);
                    filled[offset / blockSize, status] += next - offset;
                    offset = next;
                }
            };

            foreach (SeenFile file in files)
            {
                bool fragmented = file.Fragments > 0 && !defragmented;
                lay(file.Size, file.IsSystem ? (fragmented ? MapFragmentedSystemFile : MapSystemFile) : fragmented ? MapFragmented : MapDefragmentedFile);
            }
            lay(files.Select(f => Path.GetDirectoryName(f.Path)).Distinct().Count() * ClusterSize, MapDefragmentedFolder);
            lay(volume.Size - volume.FreeSpace - offset, MapUsed);
            lay(volume.FreeSpace, MapUnused);

            byte[] map = new byte[MapBlocks];
            for (int block = 0; block < MapBlocks; block++)
            {
                map[block] = Enumerable.Range(0, MapDefragmentedFolder + 1).Select(status => (byte)status)
                    .OrderByDescending(status => status > MapUsed && filled[block, status] > 0).ThenByDescending(status => filled[block, status]).First();
            }
            return map;
        }
    }
}
