/*
 * Builds a full-size log screen and registers a logger that writes into its LogView, so later log
 * calls show on this screen.
 */
using System;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Controls;

namespace WELDEFEN.App.RailInspection.UI
{
    /// <summary>The LOG screen: every line the program logs.</summary>
    public class LogUI : UserControl
    {
        private LotusAPI.Controls.LogView logView;

        public LogUI()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // Must come after InitializeComponent, because logView is null until that call creates
            // it.
            Logger.Add(new LogViewLogger(logView));
        }

        private void InitializeComponent()
        {
            this.logView = new LotusAPI.Controls.LogView();
            this.SuspendLayout();
            // 
            // logView
            // 
            this.logView.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.logView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logView.ColorDateTime = System.Drawing.Color.FromArgb(85, 110, 118);
            this.logView.ColorDebug = System.Drawing.Color.FromArgb(98, 123, 131);
            this.logView.ColorError = System.Drawing.Color.FromArgb(229, 59, 39);
            this.logView.ColorFatal = System.Drawing.Color.FromArgb(218, 66, 129);
            this.logView.ColorInfo = System.Drawing.Color.FromArgb(0, 142, 212);
            this.logView.ColorNormal = System.Drawing.Color.FromArgb(239, 231, 212);
            this.logView.ColorWarning = System.Drawing.Color.FromArgb(186, 135, 0);
            this.logView.DateTimeFormat = LotusAPI.Controls.LogDateTimeFormat.DateAndTime;
            this.logView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logView.Font = new System.Drawing.Font("Consolas", 10F);
            this.logView.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.logView.LineBuffer = 1000;
            this.logView.Name = "logView";
            this.logView.ReadOnly = true;
            this.logView.ShowDateTime = true;
            this.logView.TabIndex = 0;
            this.logView.Text = "";
            // 
            // LogUI
            // 
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.Controls.Add(this.logView);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Name = "LogUI";
            this.Size = new System.Drawing.Size(1007, 729);
            this.ResumeLayout(false);
        }
    }
}
