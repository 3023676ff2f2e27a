using System.Drawing;
using System.IO;

namespace Singletons
{
    // The program's shared values.
    public static class Cvariables
    {
        public static int FormHeight = 500;

        // The folder that holds the album folders. It ends with the separator, because
        // FalbomShow.LoadAlbums cuts it off the folder names; "Albom" keeps the album folders
        // beside the Albom\<key>.txt files in the working folder.
        public static string AlbumPath = "Albom" + Path.DirectorySeparatorChar;

        public static Color _MoveColor = Color.White;

        // "1" makes FalbomShow reload its albums when it is activated again.
        public static string ReloadForm = "0";

        public static string FontName = "Tahoma";
        public static float FontSize = 9F;

        public static string AlbumsTitle = "آلبوم‌ها";
        public static Color OrangeColor = Color.FromArgb(204, 85, 0);
        public static string ERavishName;
    }
}
