// Stand-in for the maker's Abeo.Controls library (no registry serves it): the image view, splash window and object
// editor, with the properties the designers set and the behaviour the programs rely on.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Math;

namespace Abeo.Controls
{
    /// <summary>Shows a LotusAPI image fitted to the view; its mouse events carry image coordinates.</summary>
    public class AdvancedImageView : Control
    {
        public new class MouseEventArgs : EventArgs
        {
            public MouseButtons Button { get; set; }
            public float X { get; set; }
            public float Y { get; set; }
            public int Delta { get; set; }
            public Point2f LocationF { get { return new Point2f(X, Y); } }
        }

        public new delegate void MouseEventHandler(AdvancedImageView sender, MouseEventArgs e);
        public new event MouseEventHandler MouseDown, MouseMove, MouseUp, MouseWheel, MouseDoubleClick;

        public InterpolationMode DefaultInterpolation { get; set; } = InterpolationMode.NearestNeighbor;
        public bool EnableZoomPan { get; set; }
        public bool ShowPixelColor { get; set; }
        public Keys ZoomPanModifierKey { get; set; }

        Bitmap _bmp = null;
        float _scale = 1;
        PointF _offset = PointF.Empty;

        public AdvancedImageView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public void SetImage(LotusAPI.MV.Image img)
        {
            var old = _bmp;
            _bmp = img == null || img.IsEmpty ? null : img.ToBitmap();
            if (old == null || _bmp == null || old.Size != _bmp.Size) AutoScale();
            old?.Dispose();
            Invalidate();
        }

        /// <summary>Fits the image to the view, centred.</summary>
        public void AutoScale()
        {
            if (_bmp == null || Width <= 0 || Height <= 0) return;
            _scale = Math.Min((float)Width / _bmp.Width, (float)Height / _bmp.Height);
            _offset = new PointF((Width - _bmp.Width * _scale) / 2, (Height - _bmp.Height * _scale) / 2);
            Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); AutoScale(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_bmp == null) return;
            e.Graphics.InterpolationMode = DefaultInterpolation;
            e.Graphics.DrawImage(_bmp, _offset.X, _offset.Y, _bmp.Width * _scale, _bmp.Height * _scale);
        }

        MouseEventArgs ImageArgs(System.Windows.Forms.MouseEventArgs e)
        {
            return new MouseEventArgs { Button = e.Button, Delta = e.Delta, X = (e.X - _offset.X) / _scale, Y = (e.Y - _offset.Y) / _scale };
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) { base.OnMouseDown(e); Focus(); MouseDown?.Invoke(this, ImageArgs(e)); }
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) { base.OnMouseMove(e); MouseMove?.Invoke(this, ImageArgs(e)); }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) { base.OnMouseUp(e); MouseUp?.Invoke(this, ImageArgs(e)); }
        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e) { base.OnMouseWheel(e); MouseWheel?.Invoke(this, ImageArgs(e)); }
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e) { base.OnMouseDoubleClick(e); MouseDoubleClick?.Invoke(this, ImageArgs(e)); }
    }
}

namespace Abeo.Controls.Dialogs
{
    public static class SplashWindow
    {
        /// <summary>Shows the text while T is made, for at least min_time_ms.</summary>
        public static T CreateForm_<T>(System.Drawing.Image logo, string text, bool top_most, int min_time_ms) where T : Form, new()
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            using (var splash = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, Size = new Size(480, 240), TopMost = top_most, BackColor = Color.FromArgb(0, 33, 44), ShowInTaskbar = false })
            {
                splash.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.FromArgb(239, 231, 212), Font = new Font("Segoe UI", 20F), Image = logo, ImageAlign = ContentAlignment.TopCenter });
                splash.Show();
                Application.DoEvents();
                var form = new T();
                while (watch.ElapsedMilliseconds < min_time_ms)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                splash.Close();
                return form;
            }
        }
    }
}

namespace Abeo.Controls.Common
{
    /// <summary>Opens a property dialog on the value.</summary>
    public class ObjectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value != null) DialogUtils.ShowObjectPropertyDialog(value, context?.PropertyDescriptor?.DisplayName ?? value.GetType().Name);
            return value;
        }
    }
}
