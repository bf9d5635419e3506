using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guido.UI
{
    /// <summary>
    /// The ring chart of the current directory of CurrentDriveExplorerInfo: the directory is a
    /// disc in the centre, and each ring holds the children of the segments inside it, with
    /// angles by size.
    /// </summary>
    public class PieView : Control
    {
        /// <summary>
        /// This is the number of rings around the centre disc. The disc's radius and each ring's
        /// width are the same share of the control's size, so a larger window shows more items.
        /// </summary>
        private const int Rings = 6;

        /// <summary>
        /// A segment whose outer arc is shorter than this, in pixels, is too thin to see.
        /// </summary>
        private const double MinArcLength = 2;

        private GuidoDirectoryInfo highlighted;

        /// <summary>
        /// One drawn item: its ring, where 0 is the centre disc, and its angles in degrees.
        /// </summary>
        private class Segment
        {
            public GuidoDirectoryInfo Item;
            public int Ring;
            public float Start;
            public float Sweep;
        }

        public PieView() {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
        }

        /// <summary>
        /// The entry whose CurrentDirectory is charted; nothing is drawn while it is null.
        /// </summary>
        public DriveExplorerInfo CurrentDriveExplorerInfo { get; set; }

        /// <summary>
        /// This lists the segments drawn at the control's present size, the centre disc first.
        /// A segment too thin to see is left out with all below it.
        /// </summary>
        private List<Segment> GetSegments() {
            List<Segment> segments = new List<Segment>();
            if (this.CurrentDriveExplorerInfo != null && this.CurrentDriveExplorerInfo.CurrentDirectory != null) {
                this.AddSegments(segments, this.CurrentDriveExplorerInfo.CurrentDirectory, 0, 0, 360);
            }
            return segments;
        }

        /// <summary>
        /// This is the radius of the centre disc and the width of each ring, in pixels.
        /// </summary>
        private int RingWidth {
            get { return Math.Min(this.Width, this.Height) / 2 / (Rings + 1); }
        }

        private void AddSegments(List<Segment> segments, GuidoDirectoryInfo item, int ring, float start, float sweep) {
            Segment segment = new Segment();
            segment.Item = item;
            segment.Ring = ring;
            segment.Start = start;
            segment.Sweep = sweep;
            segments.Add(segment);
            if (ring < Rings && item.Size > 0) {
                foreach (GuidoDirectoryInfo child in item.Children) {
                    float childSweep = sweep * child.Size / item.Size;
                    if (childSweep * Math.PI / 180 * (ring + 2) * this.RingWidth >= MinArcLength) {
                        this.AddSegments(segments, child, ring + 1, start, childSweep);
                    }
                    start += childSweep;
                }
            }
        }

        private GraphicsPath GetPath(Segment segment) {
            GraphicsPath path = new GraphicsPath();
            int outer = (segment.Ring + 1) * this.RingWidth;
            int inner = segment.Ring * this.RingWidth;
            int x = this.Width / 2;
            int y = this.Height / 2;
            if (segment.Ring == 0) {
                path.AddEllipse(x - outer, y - outer, 2 * outer, 2 * outer);
            } else {
                path.AddArc(x - outer, y - outer, 2 * outer, 2 * outer, segment.Start, segment.Sweep);
                path.AddArc(x - inner, y - inner, 2 * inner, 2 * inner, segment.Start + segment.Sweep, -segment.Sweep);
                path.CloseFigure();
            }
            return path;
        }

        private void Draw(Graphics g) {
            g.Clear(this.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Segment segment in this.GetSegments()) {
                Color color = segment.Item == this.highlighted ? Color.Gold : (segment.Item.IsDirectory ? Color.LightSteelBlue : Color.Beige);
                using (GraphicsPath path = this.GetPath(segment)) {
                    using (SolidBrush brush = new SolidBrush(color)) {
                        g.FillPath(brush, path);
                    }
                    g.DrawPath(Pens.Gray, path);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            this.Draw(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// This returns the item drawn at the point: the current directory for the centre disc,
        /// and null where nothing is drawn.
        /// </summary>
        public GuidoDirectoryInfo FileAt(Point point) {
            double dx = point.X - this.Width / 2;
            double dy = point.Y - this.Height / 2;
            int ring = (int)(Math.Sqrt(dx * dx + dy * dy) / this.RingWidth);
            double angle = Math.Atan2(dy, dx) * 180 / Math.PI;
            if (angle < 0) {
                angle += 360;
            }
            foreach (Segment segment in this.GetSegments()) {
                if (segment.Ring == ring && (ring == 0 || (angle >= segment.Start && angle < segment.Start + segment.Sweep))) {
                    return segment.Item;
                }
            }
            return null;
        }

        /// <summary>
        /// This draws the item's segment highlighted, or plain again; null and items that are not
        /// drawn are ignored.
        /// </summary>
        public void HighlightFile(GuidoDirectoryInfo item, bool highlight) {
            foreach (Segment segment in this.GetSegments()) {
                if (item != null && segment.Item == item) {
                    if (highlight) {
                        this.highlighted = item;
                    } else if (this.highlighted == item) {
                        this.highlighted = null;
                    }
                    this.Invalidate();
                    return;
                }
            }
        }

        /// <summary>
        /// This returns a new bitmap of the control's size holding the chart as shown.
        /// </summary>
        public Bitmap GetAsImage() {
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(bitmap)) {
                this.Draw(g);
            }
            return bitmap;
        }
    }
}
