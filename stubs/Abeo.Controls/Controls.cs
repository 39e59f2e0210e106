// Stand-in for the maker's Abeo.Controls library (no registry serves it): flat WinForms controls with the properties
// the designers set and the behaviour the programs rely on.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Abeo.Controls
{
    public class FlatPanel : Panel
    {
        public FlatPanel() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }

    public class FlatListBox : ListBox { }

    public class FlatLabel : Label { }

    public class FlatButton : Button
    {
        public FlatButton() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        public Color BorderColor { get { return FlatAppearance.BorderColor; } set { FlatAppearance.BorderColor = value; } }
        public int BorderSize { get { return FlatAppearance.BorderSize; } set { FlatAppearance.BorderSize = value; } }
        public Color MouseDownBackColor { get { return FlatAppearance.MouseDownBackColor; } set { FlatAppearance.MouseDownBackColor = value; } }
        public Color MouseOverBackColor { get { return FlatAppearance.MouseOverBackColor; } set { FlatAppearance.MouseOverBackColor = value; } }
    }

    /// <summary>A flat bar over a decimal range; a click or drag sets Value and raises ValueChangedEvent.</summary>
    public class FlatProgressBar : Control
    {
        public delegate void ValueChangedEventHandler(decimal new_value);
        public event ValueChangedEventHandler ValueChangedEvent;

        decimal _min = 0, _max = 100, _value = 0;

        public bool EnableManualMouse { get; set; } = true;
        public decimal Minimum { get { return _min; } set { _min = value; Invalidate(); } }
        public decimal Maximum { get { return _max; } set { _max = value; Invalidate(); } }
        public decimal Value { get { return _value; } set { _value = System.Math.Min(System.Math.Max(value, _min), _max); Invalidate(); } }

        public FlatProgressBar() { SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float portion = _max > _min ? (float)((_value - _min) / (_max - _min)) : 0;
            using (var brush = new SolidBrush(ForeColor)) e.Graphics.FillRectangle(brush, 0, 0, Width * portion, Height);
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); SetFromMouse(e); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) SetFromMouse(e);
        }

        void SetFromMouse(MouseEventArgs e)
        {
            if (!EnableManualMouse || Width <= 0) return;
            var v = System.Math.Round(_min + (_max - _min) * (decimal)System.Math.Min(System.Math.Max(e.X / (double)Width, 0), 1));
            if (v == _value) return;
            Value = v;
            ValueChangedEvent?.Invoke(_value);
        }
    }

    /// <summary>A switch with its text; a click toggles Checked and raises CheckedChangedEvent.</summary>
    public class FlatCheckBox : Control
    {
        public delegate void CheckedChanagedEventHandler(FlatCheckBox sender, bool isChecked);
        public event CheckedChanagedEventHandler CheckedChangedEvent;

        bool _checked = false;
        public bool Checked
        {
            get { return _checked; }
            set { if (_checked == value) return; _checked = value; Invalidate(); CheckedChangedEvent?.Invoke(this, value); }
        }
        public Color ColorOFF { get; set; } = Color.DimGray;
        public Color ColorON { get; set; } = Color.OliveDrab;
        public Color ColorSwitch { get; set; } = Color.White;
        public Color ColorSwitchText { get; set; } = Color.White;
        public int SwitchHeight { get; set; } = 16;
        public InterpolationMode InterpolationMode { get; set; }
        public SmoothingMode SmoothingMode { get; set; }

        public FlatCheckBox() { SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true); }

        protected override void OnClick(EventArgs e) { Checked = !Checked; base.OnClick(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode;
            int h = SwitchHeight, w = 2 * h, y = (Height - h) / 2;
            using (var back = new SolidBrush(_checked ? ColorON : ColorOFF)) g.FillRectangle(back, 4, y, w, h);
            using (var knob = new SolidBrush(ColorSwitch)) g.FillEllipse(knob, _checked ? 4 + w - h : 4, y, h, h);
            TextRenderer.DrawText(g, Text, Font, new Rectangle(w + 8, 0, Width - w - 8, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
