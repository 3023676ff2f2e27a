/*
 * xUnit tests that call CLoadMainForm's static helpers on bare grids and trees. They check which
 * columns LblTelDesign hides, the fonts and colours given to each tree level, and the column
 * widths taken from Settings.Default.Parameter. The assembly attribute here turns off parallel
 * runs for every test class, since they share static state such as Settings, Cdb.DbPath and the
 * current directory.
 */
using FentaTec;
using FentaTec.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CLoadMainFormTests
{
    private static DataGridView Grid(int columns)
    {
        var grid = new DataGridView { Width = 600 };
        for (int i = 0; i < columns; i++) grid.Columns.Add("c" + i, "c" + i);
        return grid;
    }

    [Fact]
    public void LblTelDesignHidesTheLastEightColumns()
    {
        var grid = Grid(10);
        CLoadMainForm.LblTelDesign(grid);
        Assert.Equal(new[] { true, true, false, false, false, false, false, false, false, false },
            grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
    }

    private static TreeView Tree()
    {
        var tree = new TreeView();
        // Three levels, a > a1 > a11 and b > b1, so each test can tell levels 0, 1 and 2 apart.
        tree.Nodes.Add("a").Nodes.Add("a1").Nodes.Add("a11");
        tree.Nodes.Add("b").Nodes.Add("b1");
        return tree;
    }

    [Fact]
    public void ChangefontTreeStylesTheTopTwoLevels()
    {
        var tree = Tree();
        CLoadMainForm.changefontTree(tree);
        Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.Equal(new Font("B Yekan", 12, FontStyle.Bold), n.NodeFont));
        Assert.Equal(new Font("B Yekan", 11, FontStyle.Regular), tree.Nodes[1].Nodes[0].NodeFont);
        // Third-level nodes keep the tree's font, whether NodeFont is left null or set to that
        // font.
        Assert.Equal(tree.Font, tree.Nodes[0].Nodes[0].Nodes[0].NodeFont ?? tree.Font);
    }

    [Theory]
    [InlineData("Dark", 214, 183, 53, "Black")]
    [InlineData("dark", 0, 0, 0, "White")]
    public void RangiKardanColoursByMode(string mode, int r, int g, int b, string back)
    {
        var tree = Tree();
        CLoadMainForm.RangiKardan(tree, mode);
        var child = tree.Nodes[1].Nodes[0];
        Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), child.ForeColor.ToArgb());
        Assert.Equal(Color.FromName(back).ToArgb(), tree.Nodes[0].BackColor.ToArgb());
        Assert.Equal(new Font("B Yekan", 12, FontStyle.Regular), child.NodeFont);
        Assert.Equal(Color.Empty, tree.Nodes[0].Nodes[0].Nodes[0].BackColor);
    }

    private static DataGridView Sized(string parameter)
    {
        Settings.Default.Parameter = parameter;
        try
        {
            var grid = Grid(8);
            CLoadMainForm.AndazeDataGrid(grid);
            return grid;
        }
        finally
        {
            // Restored in finally, so a case that throws does not leave its list behind for the
            // next test.
            Settings.Default.Parameter = "0";
        }
    }

    [Fact]
    public void AndazeDataGridSetsDefaultOrSavedWidths()
    {
        var grid = Sized("0");
        // "0" gives the defaults: seven 40-pixel columns, then one of 460 that wraps.
        Assert.Equal(new[] { 40, 40, 40, 40, 40, 40, 40, 460 }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width));
        Assert.Equal(DataGridViewTriState.True, grid.Columns[7].DefaultCellStyle.WrapMode);

        // Spaces after commas are tolerated, and with a saved list column 0 wraps as well.
        grid = Sized("50, 60,70,80,90,100,110,120");
        Assert.Equal(new[] { 50, 60, 70, 80, 90, 100, 110, 120 }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Width));
        Assert.Equal(DataGridViewTriState.True, grid.Columns[0].DefaultCellStyle.WrapMode);
    }

    [Fact]
    public void AndazeDataGridRejectsABadList()
    {
        // Exactly eight numbers are needed: fewer throws IndexOutOfRangeException, and a word
        // throws FormatException.
        Assert.Throws<IndexOutOfRangeException>(() => Sized("50,60,70"));
        Assert.Throws<FormatException>(() => Sized("50,60,70,80,90,100,110,wide"));
    }
}
