// Stand-in for the maker's LotusAPI library (no registry serves it): the log pane, only the members the programs call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LotusAPI.Controls
{
    public enum LogDateTimeFormat { None, TimeOnly, DateAndTime }

    /// <summary>Log lines coloured by level.</summary>
    public class LogView : RichTextBox
    {
        public Color ColorDateTime { get; set; } = Color.Gray;
        public Color ColorTrace { get; set; } = Color.Gray;
        public Color ColorDebug { get; set; } = Color.Gray;
        public Color ColorInfo { get; set; } = Color.DodgerBlue;
        public Color ColorWarning { get; set; } = Color.Orange;
        public Color ColorError { get; set; } = Color.Red;
        public Color ColorFatal { get; set; } = Color.Magenta;
        public Color ColorNormal { get; set; } = Color.White;
        public LogDateTimeFormat DateTimeFormat { get; set; } = LogDateTimeFormat.DateAndTime;
        public bool ShowDateTime { get; set; } = true;
        public int LineBuffer { get; set; } = 1000;
        public int UpdateInterval { get; set; } = 100;

        public void AppendLog(LogLevel level, string message)
        {
            if (ShowDateTime && DateTimeFormat != LogDateTimeFormat.None)
                AppendColored(DateTime.Now.ToString(DateTimeFormat == LogDateTimeFormat.TimeOnly ? "HH:mm:ss.fff " : "yyyy-MM-dd HH:mm:ss.fff "), ColorDateTime);
            var color = level == LogLevel.Trace ? ColorTrace : level == LogLevel.Debug ? ColorDebug : level == LogLevel.Info ? ColorInfo
                : level == LogLevel.Warning ? ColorWarning : level == LogLevel.Error ? ColorError : ColorFatal;
            AppendColored(message + "\n", color);
            if (Lines.Length > LineBuffer)
            {
                Select(0, GetFirstCharIndexFromLine(Lines.Length - LineBuffer));
                SelectedText = "";
            }
            SelectionStart = TextLength;
            ScrollToCaret();
        }

        void AppendColored(string text, Color color)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionColor = color;
            AppendText(text);
        }
    }

    public class LogViewLogger : Logger
    {
        readonly LogView _view;
        readonly int _thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
        public LogViewLogger(LogView view) { _view = view; }

        /// <summary>On the view's thread; from another thread once the view has its window.</summary>
        public override void Write(LogLevel level, string message)
        {
            if (_view.IsDisposed) return;
            if (_view.IsHandleCreated && _view.InvokeRequired) _view.BeginInvoke(new Action(() => _view.AppendLog(level, message)));
            else if (System.Threading.Thread.CurrentThread.ManagedThreadId == _thread) _view.AppendLog(level, message);
        }
    }
}
