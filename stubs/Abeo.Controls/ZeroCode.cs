// Stand-in for the maker's Abeo.Controls library (no registry serves it): the exclusive screen buttons, theme, and the
// ZeroCode title bar, status bar, form buttons and resize animator of the borderless v1 window.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LotusAPI;

namespace Abeo.Controls
{
    /// <summary>One checked in its container; checking brings ControlToBringToFront to the front.</summary>
    public class FlatExclusiveCheckedButton : RadioButton
    {
        public Control ControlToBringToFront { get; set; }

        bool _over;

        protected override void OnMouseEnter(EventArgs e) { _over = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _over = false; Invalidate(); base.OnMouseLeave(e); }

        /// <summary>Flat: the state's colour, the image above the text.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var back = Checked ? FlatAppearance.CheckedBackColor : _over ? FlatAppearance.MouseOverBackColor : Parent?.BackColor ?? BackColor;
            using (var brush = new SolidBrush(back)) g.FillRectangle(brush, ClientRectangle);
            var img = ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count ? ImageList.Images[ImageIndex] : Image;
            var text = ClientRectangle;
            if (img != null)
            {
                g.DrawImage(img, (Width - img.Width) / 2, 2);
                text = new Rectangle(0, img.Height + 2, Width, Height - img.Height - 2);
            }
            TextRenderer.DrawText(g, Text, Font, text, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked) ControlToBringToFront?.BringToFront();
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>The colours a window's flat controls share.</summary>
    public class FlatTheme : Component
    {
        public FlatTheme(IContainer container) { container?.Add(this); }

        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        public Color ContentBackColor { get; set; }
        public Color ContentBackColorChecked { get; set; }
        public Color ContentBackColorMouseDown { get; set; }
        public Color ContentBackColorMouseOver { get; set; }
        public Color ForeColor { get; set; }
        public Color ForeColorChecked { get; set; }
        public Color ForeColorMouseDown { get; set; }
        public Color ForeColorMouseOver { get; set; }
        public Color ProgressBackColor { get; set; }
        public Color ProgressForeColor { get; set; }
    }
}

namespace Abeo.Controls.ZeroCode
{
    /// <summary>A left drag on the control moves its window.</summary>
    static class WindowDrag
    {
        public static void Attach(Control c)
        {
            Point start = Point.Empty;
            c.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) start = e.Location; };
            c.MouseMove += (s, e) =>
            {
                var form = c.FindForm();
                if (e.Button != MouseButtons.Left || form == null || form.WindowState != FormWindowState.Normal) return;
                form.Location = new Point(form.Left + e.X - start.X, form.Top + e.Y - start.Y);
            };
        }
    }

    /// <summary>The title bar: dragging it moves the window.</summary>
    public class FlatTitlePanel : FlatPanel
    {
        public int FixedHeight { get; set; } = 32;
        public FlatTitlePanel() { WindowDrag.Attach(this); }
    }

    public class FlatTitle : Label
    {
        public FlatTitle() { WindowDrag.Attach(this); }
    }

    public class FlatStatusBar : FlatPanel
    {
        public int FixedHeight { get; set; } = 24;
    }

    public class FlatCloseButton : FlatButton
    {
        /// <summary>None: no question; Button: asked when the close button is clicked; Both: also when the window closes otherwise.</summary>
        public enum CloseConfirmTypeEnum { None, Button, Both }
    }

    /// <summary>Minimise, maximise and close buttons of a borderless window.</summary>
    public class FlatFormButtonsHorizontal : FlatPanel
    {
        public FlatCloseButton.CloseConfirmTypeEnum CloseConfirmType { get; set; } = FlatCloseButton.CloseConfirmTypeEnum.Both;

        bool _confirmed = false;
        Rectangle? _normalBounds = null;

        public FlatFormButtonsHorizontal()
        {
            AddButton("✕", Close);
            AddButton("☐", ToggleMaximized);
            AddButton("—", () => FindForm().WindowState = FormWindowState.Minimized);
        }

        void AddButton(string text, Action action)
        {
            var bt = new FlatButton { Text = text, Dock = DockStyle.Left, Width = 45, FlatStyle = FlatStyle.Flat, BorderSize = 0, ForeColor = Color.FromArgb(145, 161, 161), MouseOverBackColor = Color.FromArgb(0, 66, 77) };
            bt.Click += delegate { action(); };
            Controls.Add(bt);
        }

        void ToggleMaximized()
        {
            var form = FindForm();
            if (_normalBounds == null)
            {
                _normalBounds = form.Bounds;
                form.Bounds = Screen.FromControl(form).WorkingArea;
                return;
            }
            form.Bounds = _normalBounds.Value;
            _normalBounds = null;
        }

        void Close()
        {
            if (CloseConfirmType != FlatCloseButton.CloseConfirmTypeEnum.None && !DialogUtils.AskForConfirmation("Do you want to close this application?")) return;
            _confirmed = true;
            FindForm().Close();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            var form = FindForm();
            if (form == null) return;
            form.FormClosing -= Form_FormClosing;
            form.FormClosing += Form_FormClosing;
        }

        void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseConfirmType != FlatCloseButton.CloseConfirmTypeEnum.Both || _confirmed) return;
            e.Cancel = !DialogUtils.AskForConfirmation("Do you want to close this application?");
        }
    }

    /// <summary>Grow and Shrink animate the target's width or height between MinSize and MaxSize.</summary>
    public class ResizeAnimator : Component
    {
        public enum ActivationType { Manual, Auto }
        public enum ResizeType { Width, Height }

        public ActivationType Activation { get; set; }
        public Control ActivationSource { get; set; }
        public Control ActivationTarget { get; set; }
        public int GrowDelay { get; set; }
        public int ShrinkDelay { get; set; }
        public int Interval { get { return _timer.Interval; } set { _timer.Interval = Math.Max(value, 1); } }
        public int MaxSize { get; set; } = 200;
        public int MinSize { get; set; }
        public ResizeType Orientation { get; set; }
        public int Speed { get; set; } = 10;

        readonly Timer _timer = new Timer { Interval = 20 };
        int _goal;

        public ResizeAnimator() { _timer.Tick += Step; }
        public ResizeAnimator(IContainer container) : this() { container?.Add(this); }

        public bool Busy { get { return _timer.Enabled; } }

        public void Grow() { Start(MaxSize); }
        public void Shrink() { Start(MinSize); }

        void Start(int goal)
        {
            _goal = goal;
            _timer.Start();
        }

        int Size
        {
            get { return Orientation == ResizeType.Width ? ActivationTarget.Width : ActivationTarget.Height; }
            set { if (Orientation == ResizeType.Width) ActivationTarget.Width = value; else ActivationTarget.Height = value; }
        }

        void Step(object sender, EventArgs e)
        {
            if (ActivationTarget == null) { _timer.Stop(); return; }
            int size = Size;
            Size = size < _goal ? Math.Min(size + Speed, _goal) : Math.Max(size - Speed, _goal);
            if (Size == _goal) _timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
