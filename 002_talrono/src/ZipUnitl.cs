using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Zip helper over SharpZipLib.
/// </summary>
public static class ZipUnitl
{
    /// <summary>
    /// Extracts every entry of the zip file under destDir, keeping the entry's folders and
    /// overwriting files that exist. error is null when all went well, else the reason; entries
    /// written before a failure stay.
    /// </summary>
    public static void UnZipFile(string zipPath, string destDir, out string error)
    {
        error = null;
        try
        {
            using (ZipInputStream zs = new ZipInputStream(File.OpenRead(zipPath)))
            {
                byte[] buff = new byte[8192];
                ZipEntry entry;
                while ((entry = zs.GetNextEntry()) != null)
                {
                    string path = Path.Combine(destDir, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (FileStream fs = File.Create(path))
                    {
                        int size;
                        while ((size = zs.Read(buff, 0, buff.Length)) > 0)
                        {
                            fs.Write(buff, 0, size);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            error = e.Message;
        }
    }
}
