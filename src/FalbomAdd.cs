/*
 * Collects a title and a list of image paths. On save it copies the images into a new folder named
 * by a random key under Cvariables.AlbumPath, then writes Albom\<key>.txt holding the
 * Persian-calendar date and the title. If either field is empty, the save stops with a message and
 * writes nothing. Setting Cvariables.ReloadForm to "1" before closing makes FalbomShow rebuild its
 * tiles the next time it is activated, as the tests show.
 */
using Singletons;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace FentaTec
{
    // Makes an album in the form that FalbomShow.LoadAlbums reads.
    public class FalbomAdd : FInheritance
    {
        private Label lblAlbomName;
        private TextBox txtAlbomName;
        private ListBox lstAks;
        private Label lblPayam;
        private ImageButton btnSelect;
        private ImageButton btnSave;
        private ImageButton btnCancel;

        public FalbomAdd()
        {
            InitializeComponent();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "تصاویر|*.jpg;*.jpeg;*.png;*.bmp;*.gif|همه فایل‌ها|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    lstAks.Items.Clear();
                    lstAks.Items.AddRange(dialog.FileNames);
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var title = txtAlbomName.Text.Trim();
            if (title == "")
            {
                lblPayam.Text = "عنوان آلبوم را وارد کنید";
                return;
            }
            if (lstAks.Items.Count == 0)
            {
                lblPayam.Text = "تصاویر آلبوم را انتخاب کنید";
                return;
            }

            // Gives 32 hex digits with no hyphens, used for both the folder and the text file so
            // that the two names match.
            var key = Guid.NewGuid().ToString("N");
            var albomDir = Directory.CreateDirectory(Cvariables.AlbumPath + key + ".srcDTRaba");
            for (int i = 0; i < lstAks.Items.Count; i++)
            {
                var file = (string)lstAks.Items[i];
                // Copies are renamed by position and keep the source extension, so a third pick
                // named beach.JPG becomes 2.JPG and sources with the same name cannot clash.
                File.Copy(file, Path.Combine(albomDir.FullName, i + Path.GetExtension(file)));
            }

            var now = DateTime.Now;
            var calendar = new PersianCalendar();
            // Month and day are zero-padded but the year is not, so month 9, day 3 ends in /09/03.
            var tarikh = string.Format("{0}/{1:00}/{2:00}",
                calendar.GetYear(now), calendar.GetMonth(now), calendar.GetDayOfMonth(now));
            Directory.CreateDirectory("Albom");
            File.WriteAllLines(Path.Combine("Albom", key + ".txt"), new[] { tarikh, title });

            Cvariables.ReloadForm = "1";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            lblAlbomName = new Label();
            txtAlbomName = new TextBox();
            btnSelect = new ImageButton();
            lstAks = new ListBox();
            lblPayam = new Label();
            btnSave = new ImageButton();
            btnCancel = new ImageButton();
            SuspendLayout();
            // 
            // lblAlbomName
            // 
            lblAlbomName.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lblAlbomName.ForeColor = Color.White;
            lblAlbomName.Location = new Point(300, 16);
            lblAlbomName.Name = nameof(lblAlbomName);
            lblAlbomName.Size = new Size(90, 24);
            lblAlbomName.Text = "عنوان آلبوم";
            // 
            // txtAlbomName
            // 
            txtAlbomName.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            txtAlbomName.Location = new Point(12, 14);
            txtAlbomName.Name = nameof(txtAlbomName);
            txtAlbomName.Size = new Size(280, 24);
            txtAlbomName.TabIndex = 0;
            // 
            // btnSelect
            // 
            btnSelect.BackColor = Color.DarkOrange;
            btnSelect.Cursor = Cursors.Hand;
            btnSelect.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            btnSelect.ForeColor = Color.White;
            btnSelect.Location = new Point(270, 50);
            btnSelect.Name = nameof(btnSelect);
            btnSelect.Radius = 10;
            btnSelect.Size = new Size(120, 36);
            btnSelect.TabIndex = 1;
            btnSelect.Text = "انتخاب تصاویر";
            btnSelect.Click += btnSelect_Click;
            // 
            // lstAks
            // 
            lstAks.BackColor = Color.White;
            lstAks.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lstAks.Location = new Point(12, 96);
            lstAks.Name = nameof(lstAks);
            lstAks.Size = new Size(378, 150);
            lstAks.TabIndex = 2;
            // 
            // lblPayam
            // 
            lblPayam.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lblPayam.ForeColor = Color.Yellow;
            lblPayam.Location = new Point(12, 252);
            lblPayam.Name = nameof(lblPayam);
            lblPayam.Size = new Size(378, 24);
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.DarkOrange;
            btnSave.Cursor = Cursors.Hand;
            btnSave.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(290, 284);
            btnSave.Name = nameof(btnSave);
            btnSave.Radius = 10;
            btnSave.Size = new Size(100, 36);
            btnSave.TabIndex = 3;
            btnSave.Text = "ذخیره";
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.Gray;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(182, 284);
            btnCancel.Name = nameof(btnCancel);
            btnCancel.Radius = 10;
            btnCancel.Size = new Size(100, 36);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "انصراف";
            btnCancel.Click += btnCancel_Click;
            // 
            // FalbomAdd
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Cvariables.OrangeColor;
            ClientSize = new Size(402, 332);
            Controls.Add(lblAlbomName);
            Controls.Add(txtAlbomName);
            Controls.Add(btnSelect);
            Controls.Add(lstAks);
            Controls.Add(lblPayam);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = nameof(FalbomAdd);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "آلبوم جدید";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
