using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using Image = LotusAPI.MV.Image;

namespace WELDEFEN.App.RailInspection.UI
{
    /// <summary>The Home screen: the videos' frames.</summary>
    public class HomeUI : UserControl
    {
        Abeo.Controls.FlatPanel flatPanel1;
        Abeo.Controls.FlatLabel lbVideo;
        Abeo.Controls.FlatButton btPrevVideo;
        Abeo.Controls.FlatButton btNextVideo;
        Abeo.Controls.FlatProgressBar vidProgress;
        Abeo.Controls.AdvancedImageView imgView;
        private System.ComponentModel.IContainer components = null;

        public HomeUI()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        public void OpenVideoFile()
        {
            var path = DialogUtils.ShowOpenFileDialog("Open video file", "MP4|*.mp4");
            if (path == "") return;
            LoadVideos(new string[] { path });
        }

        public void OpenVideoFileDir()
        {
            using (var dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                LoadVideos(Directory.GetFiles(dlg.SelectedPath, "*.mp4").OrderBy(x => x).ToArray());
            }
        }

        void LoadVideos(string[] files)
        {
            Global.Videos.SetFiles(files);
            Global.Videos.GotoFirstVideo();
            ProcessCurrentFrame();
        }

        /// <summary>Shows the current frame, which becomes Global.SampleImage.</summary>
        public void ProcessCurrentFrame()
        {
            try
            {
                var img = Global.Videos.CaptureCurrentFrame();
                if (img == null) return;
                Global.SampleImage = img.Clone() as Image;
                imgView.SetImage(Global.SampleImage);
                lbVideo.Text = $"[{Global.Videos.CrrVideoIdx + 1}/{Global.Videos.Count}] {Global.Videos.CurrentVideo.FileName}  {Global.Videos.CurrentTimeString}";
                vidProgress.Value = Global.Videos.CurrentVideoCap.FrameIndex * 100m / Math.Max(Global.Videos.CurrentVideo.FrameCount, 1);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btPrevVideo_Click(object sender, EventArgs e)
        {
            try
            {
                Global.Videos.GotoPrevVideo();
                ProcessCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btNextVideo_Click(object sender, EventArgs e)
        {
            try
            {
                Global.Videos.GotoNextVideo();
                ProcessCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void vidProgress_ValueChangedEvent(decimal new_value)
        {
            try
            {
                if (Global.Videos.CurrentVideoCap == null) return;
                Global.Videos.SetCurrentVideoFramePos((double)new_value);
                ProcessCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flatPanel1 = new Abeo.Controls.FlatPanel();
            this.lbVideo = new Abeo.Controls.FlatLabel();
            this.btPrevVideo = new Abeo.Controls.FlatButton();
            this.btNextVideo = new Abeo.Controls.FlatButton();
            this.vidProgress = new Abeo.Controls.FlatProgressBar();
            this.imgView = new Abeo.Controls.AdvancedImageView();
            this.flatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.lbVideo);
            this.flatPanel1.Controls.Add(this.btNextVideo);
            this.flatPanel1.Controls.Add(this.btPrevVideo);
            this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flatPanel1.Name = "flatPanel1";
            this.flatPanel1.Size = new System.Drawing.Size(1007, 35);
            this.flatPanel1.TabIndex = 2;
            // 
            // lbVideo
            // 
            this.lbVideo.BackColor = System.Drawing.Color.Transparent;
            this.lbVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbVideo.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbVideo.Name = "lbVideo";
            this.lbVideo.TabIndex = 2;
            this.lbVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btPrevVideo
            // 
            this.btPrevVideo.BackColor = System.Drawing.Color.Transparent;
            this.btPrevVideo.BorderSize = 0;
            this.btPrevVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btPrevVideo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrevVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btPrevVideo.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btPrevVideo.Name = "btPrevVideo";
            this.btPrevVideo.Size = new System.Drawing.Size(40, 35);
            this.btPrevVideo.TabIndex = 0;
            this.btPrevVideo.Text = "⏪";
            this.btPrevVideo.UseVisualStyleBackColor = false;
            this.btPrevVideo.Click += new System.EventHandler(this.btPrevVideo_Click);
            // 
            // btNextVideo
            // 
            this.btNextVideo.BackColor = System.Drawing.Color.Transparent;
            this.btNextVideo.BorderSize = 0;
            this.btNextVideo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btNextVideo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNextVideo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btNextVideo.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btNextVideo.Name = "btNextVideo";
            this.btNextVideo.Size = new System.Drawing.Size(40, 35);
            this.btNextVideo.TabIndex = 1;
            this.btNextVideo.Text = "⏩";
            this.btNextVideo.UseVisualStyleBackColor = false;
            this.btNextVideo.Click += new System.EventHandler(this.btNextVideo_Click);
            // 
            // vidProgress
            // 
            this.vidProgress.BackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.vidProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vidProgress.EnableManualMouse = true;
            this.vidProgress.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.vidProgress.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vidProgress.Name = "vidProgress";
            this.vidProgress.Size = new System.Drawing.Size(1007, 12);
            this.vidProgress.TabIndex = 1;
            this.vidProgress.ValueChangedEvent += new Abeo.Controls.FlatProgressBar.ValueChangedEventHandler(this.vidProgress_ValueChangedEvent);
            // 
            // imgView
            // 
            this.imgView.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.imgView.DefaultInterpolation = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.imgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgView.EnableZoomPan = false;
            this.imgView.Name = "imgView";
            this.imgView.TabIndex = 0;
            // 
            // HomeUI
            // 
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.Controls.Add(this.imgView);
            this.Controls.Add(this.vidProgress);
            this.Controls.Add(this.flatPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Name = "HomeUI";
            this.Size = new System.Drawing.Size(1007, 729);
            this.flatPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
