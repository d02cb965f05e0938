/*
 * Paints a picture box through which the sibling controls behind it show, as with the loading
 * image laid over the invoice grid. This happens only while a parent exists and the back colour is
 * Transparent.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Konverter.Bank.Views.Controls
{
    public class TransparentPictureBox : System.Windows.Forms.PictureBox
    {
        public TransparentPictureBox()
        {
            this.BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Parent != null && this.BackColor == Color.Transparent)
            {
                using (Bitmap bmp = new Bitmap(this.Parent.Width, this.Parent.Height))
                {
                    // Siblings with a higher child index lie behind this control. Those that
                    // overlap it are drawn into a parent-sized bitmap, back-most first, each
                    // clipped to the bitmap. Drawing the bitmap at (-Left, -Top) lines parent
                    // coordinates up with this control's, and base.OnPaint then paints the image
                    // on top.
                    this.Parent.Controls.Cast<Control>()
                        .Where(c => this.Parent.Controls.GetChildIndex(c) > this.Parent.Controls.GetChildIndex(this))
                        .Where(c => c.Bounds.IntersectsWith(this.Bounds))
                        .OrderByDescending(c => this.Parent.Controls.GetChildIndex(c))
                        .ToList()
                        .ForEach(c =>
                        {
                            var rect = c.Bounds;
                            rect.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
                            if (rect.Width > 0 && rect.Height > 0)
                            {
                                c.DrawToBitmap(bmp, rect);
                            }
                        });

                    e.Graphics.DrawImage(bmp, -this.Left, -this.Top);
                }
            }

            base.OnPaint(e);
        }
    }
}
