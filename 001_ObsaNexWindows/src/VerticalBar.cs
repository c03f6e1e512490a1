/*
 * User control painting a bar that rises from the bottom in proportion to Value over MaxValue,
 * with the value written inside it. Setting Value triggers the Paint handler wired in the designer
 * file.
 */
using System.Drawing;
using System.Windows.Forms;
namespace ObsaNex.Windows
{
    public partial class VerticalBar : UserControl
    {
        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; }
        }
        private Color barColor = Color.BlueViolet;

        public int MaxValue
        {
            get { return m_max; }
            set { m_max = value; }
        }
        private int m_max = 100;

        public int Value
        {
            get { return m_value; }
            set
            {
                // Repaints only on a real change. BarColor and MaxValue never invalidate, so their
                // new values appear at the next repaint.
                if (value != m_value)
                {
                    m_value = value;
                    this.Invalidate();
                }
            }
        }
        private int m_value;
        public VerticalBar()
        {
            InitializeComponent();
        }
        private void VerticalBar_Paint(object sender, PaintEventArgs e)
        {
            using (System.Drawing.Font mFt = new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Regular))
            using (SolidBrush mFtColBrush = new SolidBrush(Color.Black))
            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
            using (SolidBrush colBrush = new SolidBrush(barColor))
            using (Pen border = new Pen(Color.Black))
            {
                Rectangle r = this.ClientRectangle;
                // The -1 keeps the border's right and bottom edges inside the client area. Each
                // Inflate then steps in one pixel: first for the background, then for a gap around
                // the bar.
                e.Graphics.DrawRectangle(border, r.X, r.Y, r.Width-1, r.Height-1);
                r.Inflate(-1, -1);
                e.Graphics.FillRectangle(backBrush, r);
                r.Inflate(-1, -1);
                // With client height 104, r.Height is 100. Value 25 of 100 gives height 25 and v.Y
                // = 100 - 25 + 2 = 77, so the bar ends at r's bottom.
                int height = (r.Height * this.Value / this.MaxValue);
                Rectangle v = r;
                v.Height = height;
                v.Y = (r.Height - v.Height) + 2;
                e.Graphics.FillRectangle(colBrush, v);
                Rectangle txtR = v;
                txtR.Y = txtR.Y + (height/2);
                txtR.X = txtR.X + 2;
                // Stops the text from starting lower than 10 pixels above r.Height.
                if(txtR.Y>(r.Height-10))
                    txtR.Y = r.Height-10;
                e.Graphics.DrawString(this.Value.ToString(), mFt,mFtColBrush,txtR);
            }
        }
    }
}
