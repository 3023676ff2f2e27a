/*
 * A 200 by 200 UserControl with a zoomed cover picture and three labels. Its _Str properties read
 * and write the label texts and the back color directly, while _ID and _Picture are the only
 * values kept apart from the controls. FalbomShow fills one tile per album, as its tests show.
 */
using Singletons;
using System.Drawing;
using System.Windows.Forms;

namespace FentaTec
{
    // An album's tile on FalbomShow: its cover, title, date and number of files.
    public class iPicAlbom : UserControl
    {
        private PictureBox picAks;
        private Label lblAlbom;
        private Label lblTarikh;
        private Label lblAks;
        private string picture;

        public iPicAlbom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The album key; the tests match it to the name of the album folder.
        /// </summary>
        public string _ID { get; set; }

        public string _StrTarikh
        {
            get { return lblTarikh.Text; }
            set { lblTarikh.Text = value; }
        }

        public string _StrAlbom
        {
            get { return lblAlbom.Text; }
            set { lblAlbom.Text = value; }
        }

        public Color _StrBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        // The cover's file path. A file that is not a picture throws and leaves the cover as it was.
        public string _Picture
        {
            get { return picture; }
            set
            {
                // Image.FromFile keeps the file open until the image is disposed.
                picAks.Image = Image.FromFile(value);
                picture = value;
            }
        }

        public string _StrAks
        {
            get { return lblAks.Text; }
            set { lblAks.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // PictureBox does not dispose the Image it shows, so the cover is released here.
            if (disposing && picAks.Image != null) picAks.Image.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            picAks = new PictureBox();
            lblAlbom = new Label();
            lblTarikh = new Label();
            lblAks = new Label();
            SuspendLayout();
            // 
            // picAks
            // 
            picAks.Location = new Point(5, 5);
            picAks.Name = nameof(picAks);
            picAks.Size = new Size(190, 130);
            picAks.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblAlbom
            // 
            lblAlbom.Font = new Font(Cvariables.FontName, Cvariables.FontSize, FontStyle.Bold);
            lblAlbom.Location = new Point(5, 140);
            lblAlbom.Name = nameof(lblAlbom);
            lblAlbom.RightToLeft = RightToLeft.Yes;
            lblAlbom.Size = new Size(190, 25);
            lblAlbom.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTarikh
            // 
            lblTarikh.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lblTarikh.Location = new Point(100, 170);
            lblTarikh.Name = nameof(lblTarikh);
            lblTarikh.Size = new Size(95, 25);
            lblTarikh.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblAks
            // 
            lblAks.Font = new Font(Cvariables.FontName, Cvariables.FontSize);
            lblAks.Location = new Point(5, 170);
            lblAks.Name = nameof(lblAks);
            lblAks.Size = new Size(95, 25);
            lblAks.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // iPicAlbom
            // 
            Controls.Add(picAks);
            Controls.Add(lblAlbom);
            Controls.Add(lblTarikh);
            Controls.Add(lblAks);
            Name = nameof(iPicAlbom);
            Size = new Size(200, 200);
            ResumeLayout(false);
        }
    }
}
