/*
 * xUnit tests that drive FalbomShow and FalbomAdd against real files. Album lays out an album the
 * way FalbomAdd would, Show opens the main form and pumps messages so it loads its tiles, and
 * Tiles finds the tiles by the control name imgView. The tests cover which folders become tiles,
 * how tiles sit on a grid, a save followed by activation, and the checks that stop an empty save.
 * Because they change the current directory and Cvariables, they depend on the assembly-wide ban
 * on parallel tests.
 */
using FentaTec;
using Singletons;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Runs in a temp working folder, so that AlbumPath "Albom" and the Albom\<key>.txt files are its own.
public class AlbomTests : IDisposable
{
    /// <summary>
    /// Field initialisers run before the constructor body, so this holds the directory from before
    /// the test changed it.
    /// </summary>
    private readonly string oldDir = Environment.CurrentDirectory;
    private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public AlbomTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "Albom"));
        Environment.CurrentDirectory = dir;
        Cvariables.ReloadForm = "0";
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = oldDir;
        // The working directory is restored first, since Windows will not delete a directory that
        // a process is using as its current directory.
        Directory.Delete(dir, true);
    }

    private static string Picture(string path)
    {
        // A blank 4x4 PNG, which is enough for Image.FromFile to load. The path is returned so
        // calls can be inlined.
        using (var bitmap = new Bitmap(4, 4)) bitmap.Save(path, ImageFormat.Png);
        return path;
    }

    private static void Album(string key, string title, int files, bool cover = true)
    {
        var folder = Directory.CreateDirectory(Cvariables.AlbumPath + key + ".srcDTRaba").FullName;
        File.WriteAllLines(Path.Combine("Albom", key + ".txt"), new[] { " 1405/09/23 ", title });
        if (cover) Picture(Path.Combine(folder, "cover.png"));
        // files counts the cover. With a cover, 3 gives cover.png, 1.txt and 2.txt; without one it
        // gives 0.txt to 2.txt, none of them a picture. The date line is padded with spaces, and
        // the tile shows it trimmed.
        for (int i = cover ? 1 : 0; i < files; i++) File.WriteAllText(Path.Combine(folder, i + ".txt"), "not a picture");
    }

    private static FalbomShow Show()
    {
        var form = new FalbomShow();
        form.Show();
        Application.DoEvents();
        return form;
    }

    private static iPicAlbom[] Tiles(Form form)
    {
        return form.Controls.Find("imgView", true).Cast<iPicAlbom>().ToArray();
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void FoldersWithMoreThanTwoFilesBecomeTiles()
    {
        Album("trip", "سفر", 3);
        Album("two", "دو", 2);
        Album("notes", "یادداشت", 3, false);
        using (var form = Show())
        {
            // notes still gets a tile, but with no cover. two, with only two files, gets no tile
            // at all, which Single on the remaining tiles proves.
            Assert.Null(Tiles(form).Single(t => t._ID == "notes")._Picture);
            var tile = Tiles(form).Single(t => t._ID != "notes");
            Assert.Equal("trip", tile._ID);
            Assert.Equal("سفر", tile._StrAlbom);
            Assert.Equal("1405/09/23", tile._StrTarikh);
            Assert.Equal("3", tile._StrAks);
            Assert.Equal("cover.png", Path.GetFileName(tile._Picture));
        }
    }

    [Fact]
    public void TilesAreLaidOnTheGridByWidth()
    {
        for (int i = 0; i < 4; i++) Album("a" + i, "آلبوم " + i, 3);
        using (var form = Show())
        {
            form.Width = 650;
            Application.DoEvents();
            // Tiles are 200 wide and placed 201 apart. At this width three fit in a row, so the
            // fourth wraps to y 201. Sorting the strings makes the check independent of control
            // order.
            Assert.Equal(new[] { "0,0", "0,201", "201,0", "402,0" },
                Tiles(form).Select(t => t.Location.X + "," + t.Location.Y).OrderBy(p => p));
        }
    }

    [Fact]
    public void SavedAlbumAppearsAfterActivated()
    {
        using (var form = Show())
        {
            var add = new FalbomAdd();
            add.Show();
            Find<TextBox>(add, "txtAlbomName").Text = " سفر شمال ";
            Find<ListBox>(add, "lstAks").Items.AddRange(new object[] { Picture("p1.png"), Picture("p2.png"), Picture("p3.png") });
            Find<Button>(add, "btnSave").PerformClick();

            Assert.True(add.IsDisposed);
            Assert.Equal("1", Cvariables.ReloadForm);
            var txt = Directory.GetFiles("Albom", "*.txt").Single();
            var calendar = new PersianCalendar();
            var now = DateTime.Now;
            Assert.Equal(new[] { string.Format("{0}/{1:00}/{2:00}", calendar.GetYear(now), calendar.GetMonth(now), calendar.GetDayOfMonth(now)), "سفر شمال" },
                File.ReadAllLines(txt));
            var key = Path.GetFileNameWithoutExtension(txt);
            Assert.Equal(3, Directory.GetFiles(Cvariables.AlbumPath + key + ".srcDTRaba").Length);

            // OnActivated is protected, so it is called through reflection to raise Activated
            // without moving focus.
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
            var tile = Tiles(form).Single();
            Assert.Equal(key, tile._ID);
            Assert.Equal("سفر شمال", tile._StrAlbom);
            Assert.Equal("0", Cvariables.ReloadForm);
        }
    }

    [Fact]
    public void AlbumWithoutTitleOrPicturesIsNotWritten()
    {
        using (var add = new FalbomAdd())
        {
            add.Show();
            var title = Find<TextBox>(add, "txtAlbomName");
            var pictures = Find<ListBox>(add, "lstAks");
            var save = Find<Button>(add, "btnSave");

            pictures.Items.Add(Picture("p1.png"));
            title.Text = "  ";
            save.PerformClick();
            pictures.Items.Clear();
            title.Text = "سفر";
            save.PerformClick();

            Assert.False(add.IsDisposed);
            Assert.Empty(Directory.GetFileSystemEntries("Albom"));
            Assert.Equal("0", Cvariables.ReloadForm);
            // Each failed save sets a message, and only the last one is left to check.
            Assert.NotEqual("", Find<Label>(add, "lblPayam").Text);
        }
    }
}
