/*
 * Layout helpers for a WinForms main form. Two methods hide the trailing columns of a grid and
 * size and wrap the first eight columns of a log grid, and two apply fonts and a dark or light
 * colour scheme to the top two levels of a TreeView. The class keeps no state, so the methods can
 * be called in any order once the controls are filled.
 */
using FentaTec.Properties;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Security;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Security.AccessControl;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Data.Common;
using System.Security.Cryptography;
using System.Xml.XPath;
using Microsoft.Win32;


namespace FentaTec
{
    public static class CLoadMainForm
    {

        // تنظیم نمایش دیتادید جدید
        public static void LblTelDesign(DataGridView oDataGrid1)
        {
            //Hide Column with Tag=Key 
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 8].Visible = false;
            // Indexes are counted from the end, so the grid needs at least eight columns or a
            // negative index throws; with 12 columns, this hides column 5.
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 7].Visible = false;

            // Hide Column with Tag= <access Denied>
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 4].Visible = false;
            // Hide Column with Tag= background colorActivity
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 3].Visible = false;
            // Hide Column with Tag= tooltip
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 2].Visible = false;

            // Hide Column with Tag= I
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 1].Visible = false;
            // Hide  Column with Tag= Pict
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 6].Visible = false;
            // Hide Column with Tag= TableName
            oDataGrid1.Columns[oDataGrid1.Columns.Count - 5].Visible = false;
        }

        public static void changefontTree(TreeView MyTree)
        {
            // i tracks the position of the current root node, so MyTree.Nodes[i] is the same node
            // as node.
            int i = 0;
            foreach (TreeNode node in (MyTree).Nodes)
            {
                // Only roots and their direct children get fonts; deeper levels keep whatever font
                // they already had.
                node.NodeFont = new Font("B Yekan", 12, FontStyle.Bold);
                foreach (TreeNode node2 in MyTree.Nodes[i].Nodes)
                {
                    // Children get a smaller, regular face than their bold parent.
                    node2.NodeFont = new Font("B Yekan", 11, FontStyle.Regular);
                }
                i = i + 1;
            }
        }

        public static void RangiKardan(TreeView MyTree, string _mode)
        {
            int i = 0;
            // Gold-like text colour used for every node in dark mode.
            Color c = Color.FromArgb(214, 183, 53);

            foreach (TreeNode node in (MyTree).Nodes)
            {
                // The comparison is exact and case-sensitive; any other value, including null,
                // takes the light branch.
                if (_mode == "Dark")
                {
                    node.ForeColor = c;
                    node.BackColor = Color.Black;
                }
                else
                {
                    node.ForeColor = Color.Black;
                    node.BackColor = Color.White;
                }
                // Unlike changefontTree, children here also use size 12, so calling both leaves
                // the sizes from whichever ran last.
                node.NodeFont = new Font("B Yekan", 12, FontStyle.Bold);
                foreach (TreeNode node2 in MyTree.Nodes[i].Nodes)
                {
                    if (_mode == "Dark")
                    {
                        node2.ForeColor = c;
                        node2.BackColor = Color.Black;
                    }
                    else
                    {
                        node2.ForeColor = Color.Black;
                        node2.BackColor = Color.White;
                    }
                    node2.NodeFont = new Font("B Yekan", 12, FontStyle.Regular);
                }
                i = i + 1;
            }
        }

        // ایجاد اندازه خطوط برای لیست لاگ پارامترها
        public static void AndazeDataGrid(DataGridView oDataGrid1)
        {
            string i = (Settings.Default.Parameter);
            // The setting "0" selects the built-in layout; any other value must be a list of at
            // least eight comma-separated integers, such as "40, 40, 60, 40, 40, 40, 40, 500".
            if (i == "0")
            {
                int x = oDataGrid1.Width - 120;
                oDataGrid1.Columns[0].Width = 40;
                oDataGrid1.Columns[1].Width = 40;
                oDataGrid1.Columns[2].Width = 40;
                oDataGrid1.Columns[3].Width = 40;
                oDataGrid1.Columns[4].Width = 40;
                oDataGrid1.Columns[5].Width = 40;
                oDataGrid1.Columns[6].Width = 40;
                // Seven 40-pixel columns plus the last one sized from the grid width: an 800-pixel
                // grid gives x = 680 and a last column of 660.
                oDataGrid1.Columns[7].Width = x - 20;

            }
            else
            {
                // Fewer than eight parts throws IndexOutOfRangeException, and a non-numeric part
                // makes Convert.ToInt32 throw FormatException.
                var h = i.Split(',');
                oDataGrid1.Columns[0].Width = Convert.ToInt32(h[0].Trim());
                oDataGrid1.Columns[1].Width = Convert.ToInt32(h[1].Trim());
                oDataGrid1.Columns[2].Width = Convert.ToInt32(h[2].Trim());
                oDataGrid1.Columns[3].Width = Convert.ToInt32(h[3].Trim());
                oDataGrid1.Columns[4].Width = Convert.ToInt32(h[4].Trim());
                oDataGrid1.Columns[5].Width = Convert.ToInt32(h[5].Trim());
                oDataGrid1.Columns[6].Width = Convert.ToInt32(h[6].Trim());
                oDataGrid1.Columns[7].Width = Convert.ToInt32(h[7].Trim());
            }
            // Wrapping lets long cell text break onto several lines within these fixed widths.
            oDataGrid1.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[3].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[4].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[5].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[6].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            oDataGrid1.Columns[7].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

    }
}
