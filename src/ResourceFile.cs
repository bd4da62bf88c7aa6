/*
 * Writes a file embedded in the program (src/Resources, named MineVan.<name>) to disk.
 */
using System.IO;
using System.Reflection;

public static class ResourceFile
{
    public static bool write(string source, string resource_name)
    {
        try
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("MineVan." + resource_name))
            using (FileStream fstream = new FileStream(source, FileMode.Create))
                stream.CopyTo(fstream);
        }
        catch
        {
            return false;
        }
        return true;
    }
}
