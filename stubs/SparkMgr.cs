using System.IO;

/*==============================================================================
@file 
    SparkMgr.cs

@brief
    Stand-in for the AR launcher's content manager (not the launcher
    itself). The launcher downloads each video into its content folder under
    the video's key; the host sets that folder.

==============================================================================*/
public class SparkMgr
{
    public static string ContentFolder;

    // The full path of the file whose name without its extension is the key; null while there
    // is none.
    public static string ARVideoPath(string key)
    {
        if (ContentFolder == null || !Directory.Exists(ContentFolder))
        {
            return null;
        }
        foreach (string file in Directory.GetFiles(ContentFolder))
        {
            if (Path.GetFileNameWithoutExtension(file) == key)
            {
                return Path.GetFullPath(file);
            }
        }
        return null;
    }
}
