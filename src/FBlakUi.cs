/*
 * A borderless black form at 60% opacity that fills the primary screen; Manual placement keeps
 * those bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FentaTec
{
    // The dark overlay shown over the screen behind a dialog.
    public class FBlakUi : Form
    {
        public FBlakUi()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // FBlakUi
            // 
            BackColor = Color.Black;
            FormBorderStyle = FormBorderStyle.None;
            Name = nameof(FBlakUi);
            Opacity = 0.6D;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            ResumeLayout(false);
        }
    }
}
