/*
 * Clips a Button to a rounded rectangle whose corner radius is Radius. The Region is rebuilt
 * whenever Radius is set or the size changes, and a Radius of zero or less leaves the region as it
 * was.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FentaTec
{
    // A button whose corners are rounded by Radius.
    public class ImageButton : Button
    {
        private int radius;

        public int Radius
        {
            get { return radius; }
            set
            {
                radius = value;
                RoundCorners();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RoundCorners();
        }

        private void RoundCorners()
        {
            if (radius <= 0) return;
            // Example: Radius 10 on a 100x36 button gives d 20 and quarter arcs at (0,0), (80,0),
            // (80,16) and (0,16).
            int d = radius * 2;
            var path = new GraphicsPath();
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(Width - d, 0, d, d, 270, 90);
            path.AddArc(Width - d, Height - d, d, d, 0, 90);
            path.AddArc(0, Height - d, d, d, 90, 90);
            path.CloseFigure();
            Region = new Region(path);
        }
    }
}
