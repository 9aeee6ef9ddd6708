// Stand-in for the lzma (7-Zip) native plug-in (not to be had here): doDecompress7zip unpacks a .7z archive into
// outPath with SharpCompress, counting the files in progress[0]; it returns 1 on success and -1 on failure.
using System;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

public static class lzma
{
    public static int doDecompress7zip(string sevenZipArchive, string outPath, int[] progress, bool largeFiles, bool fullPaths)
    {
        try
        {
            using (IArchive archive = SevenZipArchive.OpenArchive(sevenZipArchive, null))
            {
                foreach (IArchiveEntry entry in archive.Entries)
                {
                    if (!entry.IsDirectory)
                    {
                        entry.WriteToDirectory(outPath, new ExtractionOptions { ExtractFullPath = fullPaths, Overwrite = true });
                        progress[0]++;
                    }
                }
            }
            return 1;
        }
        catch (Exception)
        {
            return -1;
        }
    }
}
