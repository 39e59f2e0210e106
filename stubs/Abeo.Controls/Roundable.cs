// Stand-in for the maker's Abeo.Controls library (no registry serves it): the Roundable button and image view,
// with the properties the designers set and the behaviour the programs rely on.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Abeo.Controls.Roundable
{
    [Flags] public enum Corners { None = 0, TopLeft = 1, TopRight = 2, BottomLeft = 4, BottomRight = 8, All = 15 }
    public enum SizeMode { Normal, Original, AutoFit }
    public enum TagLocation { Up, Down, Left, Right, LeftTop }

    /// <summary>Shared look of the Roundable controls: background by state, border, image and text.</summary>
    public class RoundControl : Control
    {
        public Color BorderColor { get; set; }
        public Corners BorderCorners { get; set; }
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        public Color ContentBackColor { get; set; } = Color.Transparent;
        public Color ContentBackColorChecked { get; set; }
        public Color ContentBackColorMouseDown { get; set; }
        public Color ContentBackColorMouseOver { get; set; }
        public Color ForeColorChecked { get; set; }
        public Color ForeColorMouseDown { get; set; }
        public Color ForeColorMouseOver { get; set; }
        public bool DebugMode { get; set; }
        public Image Icon { get; set; }
        public float IconPortion { get; set; }
        public int IconSize { get; set; }
        public bool IconVisible { get; set; }
        public Image Image { get { return _image; } set { _image = value; Invalidate(); } }
        public SizeMode ImageSizeMode { get; set; }
        public InterpolationMode InterpolationMode { get; set; } = InterpolationMode.High;
        public SmoothingMode SmoothingMode { get; set; }
        public Color TagColor { get; set; }
        public TagLocation TagLocation { get; set; }
        public int TagOffset { get; set; }
        public bool TagVisible { get; set; }
        public int TagWidth { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public TextImageRelation TextIconRelation { get; set; }

        Image _image;
        protected bool _over, _down;

        public RoundControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        protected virtual bool IsChecked { get { return false; } }

        protected override void OnMouseEnter(EventArgs e) { _over = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _over = _down = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { _down = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _down = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode;
            g.InterpolationMode = InterpolationMode;
            var back = Pick(ContentBackColor, ContentBackColorChecked, ContentBackColorMouseDown, ContentBackColorMouseOver);
            using (var brush = new SolidBrush(back)) g.FillRectangle(brush, ClientRectangle);
            if (_image != null) g.DrawImage(_image, ImageBounds(_image.Size));
            if (!string.IsNullOrEmpty(Text))
            {
                var fore = Pick(ForeColor, ForeColorChecked, ForeColorMouseDown, ForeColorMouseOver);
                int a = (int)TextAlignment, h = a >= 256 ? a >> 8 : a >= 16 ? a >> 4 : a;
                using (var brush = new SolidBrush(fore))
                using (var format = new StringFormat { Alignment = Align(h), LineAlignment = Align(a < 16 ? 1 : a < 256 ? 2 : 4) })
                    g.DrawString(Text, Font, brush, ClientRectangle, format);
            }
            if (BorderThickness > 0) using (var pen = new Pen(BorderColor, BorderThickness)) g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        /// <summary>The colour of the state (checked, pressed, hovered); the normal one where that is not set.</summary>
        Color Pick(Color normal, Color is_checked, Color down, Color over)
        {
            var c = IsChecked ? is_checked : _down ? down : _over ? over : normal;
            return c.IsEmpty ? normal : c;
        }

        static StringAlignment Align(int position) { return position == 1 ? StringAlignment.Near : position == 2 ? StringAlignment.Center : StringAlignment.Far; }

        /// <summary>Normal: at 1:1 in the centre; Original: fitted with its aspect ratio; AutoFit: stretched.</summary>
        protected RectangleF ImageBounds(Size size)
        {
            if (ImageSizeMode == SizeMode.AutoFit) return ClientRectangle;
            float s = ImageSizeMode == SizeMode.Normal ? 1 : System.Math.Min((float)Width / size.Width, (float)Height / size.Height);
            return new RectangleF((Width - size.Width * s) / 2, (Height - size.Height * s) / 2, size.Width * s, size.Height * s);
        }
    }

    /// <summary>With CheckEnable a click toggles Checked and raises CheckedChanged.</summary>
    public class RoundButton : RoundControl
    {
        public event EventHandler CheckedChanged;

        bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set { if (_checked == value) return; _checked = value; Invalidate(); CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public bool CheckEnable { get; set; }
        public bool IsExclusive { get; set; }
        public Control ControlToBringToFront { get; set; }

        protected override bool IsChecked { get { return _checked; } }

        protected override void OnClick(EventArgs e)
        {
            if (CheckEnable) Checked = !Checked;
            base.OnClick(e);
        }
    }

    /// <summary>Shows a LotusAPI image.</summary>
    public class RoundImageView : RoundControl
    {
        public delegate void KeyEventHandler(RoundImageView sender, KeyEventArgs e);
        public new event KeyEventHandler KeyDown;

        public int MouseMoveEventPeriod { get; set; } = 100;

        public RoundImageView() { ImageSizeMode = SizeMode.Original; }

        public void SetImage(LotusAPI.MV.Image img)
        {
            var old = Image;
            Image = img == null || img.IsEmpty ? null : img.ToBitmap();
            old?.Dispose();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDown?.Invoke(this, e);
        }
    }
}
