/*
 * Shows each album folder under the configured album path as a tile in a panel. Each tile reads
 * its metadata from a matching text file and uses a file from its folder as the cover. Load, and
 * Activated when Cvariables.ReloadForm is "1", rebuild the tiles through LoadAlbums. LoadAlbums
 * and Resize both call ArrangeControls to place the tiles in a grid of 200-pixel cells.
 */
using FentaTec;
using Singletons;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FentaTec
{
    public class FalbomShow : FInheritance
    {
        private Panel clsPictureView;
        private Panel PnlAlbomView;
        private Label lblAlbomName;
        private Label lblHedAlbom;

        private ImageButton btnAddAlbom;
        
         private System.ComponentModel.IContainer components = null;

        public FalbomShow()
        {
            InitializeComponent();
            // Applied after InitializeComponent, so it replaces the height that ClientSize set
            // there.
            Height = Cvariables.FormHeight;
        }

        private void FalbomShow_Load(object sender, EventArgs e)
        {
            CheckAlbumPath();
            LoadAlbums();
        }

        #region Method

        private void CheckAlbumPath()
        {
            if (!string.IsNullOrEmpty(Cvariables.AlbumPath))
            {
                var albumDir = new System.IO.DirectoryInfo(Cvariables.AlbumPath);
            }
        }

        private void LoadAlbums()
        {
            // The old tiles are disposed, which frees their handles and covers.
            foreach (Control tile in PnlAlbomView.Controls.Cast<Control>().ToList()) tile.Dispose();
            PnlAlbomView.Controls.Clear();

            try
            {
                // An empty path makes GetDirectories throw; the outer catch then leaves the panel
                // empty and skips arranging.
                var albomPath = Cvariables.AlbumPath ?? "";
                var listAlbPath = System.IO.Directory.GetDirectories(albomPath);

                foreach (string dir in listAlbPath)
                {
                    // With albomPath "C:\A\" and dir "C:\A\trip.srcDTRaba", this gives "trip",
                    // which is both the tile ID and the metadata file name.
                    var fileName =
                        dir.Replace(albomPath, "").Replace(
                            ".srcDTRaba", "");


                    var imgView = new iPicAlbom();
                    // Every tile gets the same Name, so tiles cannot be told apart by Name.
                    imgView.Name = nameof(imgView);
                    try
                    {
                        // The path is relative to the working directory. A missing file, or one
                        // with fewer than two lines, throws here, and that album is skipped
                        // without a tile.
                        var fileArr = System.IO.File.ReadAllLines(string.Concat("Albom\\", fileName, ".txt"));
                        imgView._ID = fileName;
                        imgView._StrTarikh = fileArr[0].Trim();
                        imgView._StrAlbom = fileArr[1].Trim();
                        imgView._StrBackColor = Cvariables._MoveColor;

                        var lineArr = System.IO.Directory.GetFiles(dir);

                        #region Image

                        var img = 0;
                        // A tile is added only when its folder holds more than two files.
                        if (lineArr.Length > 2)
                        {
                            foreach (var item in lineArr)
                            {
                                try
                                {
                                    if (img == 0)
                                    {
                                        // The first path GetFiles returns becomes the cover;
                                        // GetFiles does not promise any order.
                                        imgView._Picture = item;
                                        img = 1;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // The count includes every file in the folder, the cover among them.
                            imgView._StrAks = lineArr.Count().ToString();
                            PnlAlbomView.Controls.Add(imgView);
                        }

                        #endregion
                    }
                    catch
                    {
                    }
                }

                ArrangeControls(200, 200);
            }
            catch
            {
            }
        }

        private void ArrangeControls(int SpacingWidth, int SpacingHeight)
        {
            try
            {
                Point controlpoint = new Point();
                controlpoint.X = 0;
                controlpoint.Y = 0;
                int i = 0;
                int MaxWidth = this.Width;
                // A width of 600 gives 3 columns: tiles at X 0, 201 and 402, then a new row at Y
                // 201. A form narrower than 200 gives 0 columns, and the modulo then throws, so
                // the catch leaves later tiles unplaced.
                int MaxCols = MaxWidth / SpacingWidth;
                foreach (Control control in PnlAlbomView.Controls)
                {
                    if (control is iPicAlbom)
                    {
                        i = i + 1;
                        control.Location = controlpoint;
                        controlpoint.X = controlpoint.X + SpacingWidth + 1;
                        if (i % MaxCols == 0)
                        {
                            controlpoint.Y = controlpoint.Y + SpacingHeight + 1;
                            controlpoint.X = 0;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        private void FalbomShow_Resize(object sender, EventArgs e)
        {
            ArrangeControls(200, 200);
        }

        private void FalbomShow_Activated(object sender, EventArgs e)
        {
            // The flag is reset on every activation, so one request causes at most one reload.
            if (Cvariables.ReloadForm == "1") LoadAlbums();
            Cvariables.ReloadForm = "0";
        }

        private void btnAddAlbom_Click(object sender, EventArgs e)
        {
            FBlakUi frm = new FBlakUi();
            frm.Show();
            // The FBlakUi form stays open for as long as the modal add dialog runs, and is closed
            // once the dialog returns.
            using (var frmAdd = new FalbomAdd()) frmAdd.ShowDialog();
            frm.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Index 0 puts PnlAlbomView in front, so it docks last and fills the space below the
        /// 60-pixel header docked at the top.
        /// </summary>
        private void InitializeComponent()
        {
            lblHedAlbom = new Label();
            lblAlbomName = new Label();
            clsPictureView = new Panel();
            btnAddAlbom = new ImageButton();
            PnlAlbomView = new Panel();
            clsPictureView.SuspendLayout();
            SuspendLayout();
            // 
            // lblHedAlbom
            // 
            lblHedAlbom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblHedAlbom.AutoSize = false;
            lblHedAlbom.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lblHedAlbom.ForeColor = Color.White;
            lblHedAlbom.ImageAlign = ContentAlignment.MiddleLeft;
            lblHedAlbom.Location = new Point(114, 16);
            lblHedAlbom.Name = nameof(lblHedAlbom);
            lblHedAlbom.Size = new Size(72, 30);
            lblHedAlbom.TabIndex = 2;
            lblHedAlbom.Text = Cvariables.AlbumsTitle;
            // 
            // lblAlbomName
            // 
            lblAlbomName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblAlbomName.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lblAlbomName.ForeColor = Color.Black;
            lblAlbomName.Location = new Point(32, 188);
            lblAlbomName.Name = nameof(lblAlbomName);
            lblAlbomName.Size = new Size(208, 15);
            lblAlbomName.TabIndex = 5;
            lblAlbomName.Text = (nameof(lblAlbomName));
            lblAlbomName.Visible = false;
            // 
            // clsPictureView
            // 
            clsPictureView.BackColor = Color.Transparent;
            clsPictureView.Controls.Add(btnAddAlbom);
            clsPictureView.Controls.Add(lblAlbomName);
            clsPictureView.Controls.Add(lblHedAlbom);
            clsPictureView.Dock = DockStyle.Top;
            clsPictureView.Location = new Point(0, 0);
            clsPictureView.Name = nameof(clsPictureView);
            clsPictureView.Size = new Size(600, 60);
            clsPictureView.TabIndex = 4;
            // 
            // btnAddAlbom
            // 
            btnAddAlbom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            btnAddAlbom.BackColor = Color.DarkOrange;
            btnAddAlbom.Cursor = Cursors.Hand;
            btnAddAlbom.Font = new Font("Tahoma", Cvariables.FontSize);
            btnAddAlbom.ForeColor = Color.White;
            btnAddAlbom.ImageAlign = ContentAlignment.MiddleLeft;
            btnAddAlbom.Location = new Point(8, 12);
            btnAddAlbom.Name = nameof(btnAddAlbom);
            btnAddAlbom.Radius = 10;
            btnAddAlbom.Size = new Size(100, 36);
            btnAddAlbom.TabIndex = 6;
            btnAddAlbom.Text = nameof(btnAddAlbom);
            btnAddAlbom.TextAlign = ContentAlignment.MiddleRight;
            btnAddAlbom.Click += btnAddAlbom_Click;
            // 
            // PnlAlbomView
            // 
            PnlAlbomView.BackColor = Color.WhiteSmoke;
            PnlAlbomView.Dock = DockStyle.Fill;
            PnlAlbomView.Location = new Point(0, 60);
            PnlAlbomView.Name = nameof(PnlAlbomView);
            PnlAlbomView.Size = new Size(600, 440);
            PnlAlbomView.TabIndex = 2;
            // 
            // FalbomShow
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Cvariables.OrangeColor;
            ClientSize = new Size(600, 500);
            Controls.Add(PnlAlbomView);
            Controls.Add(clsPictureView);
            Name = (nameof(Cvariables.ERavishName));
            Text = Cvariables.AlbumsTitle;
            Activated += FalbomShow_Activated;
            Load += FalbomShow_Load;
            Resize += FalbomShow_Resize;
            Controls.SetChildIndex(clsPictureView, 1);
            Controls.SetChildIndex(PnlAlbomView, 0);
            clsPictureView.ResumeLayout(false);
            clsPictureView.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
