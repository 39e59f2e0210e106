/*
 * Works through the MP4 videos held in Global.Videos, measuring frames with Global.Data.Measure.
 * It shows the drawn frame, its results, a progress bar and a floor map that marks the position
 * for the frame's time. Loading, the navigation buttons, the progress bar and a double-click on an
 * error each move Global.Videos to a frame and then call ProcessCurrentFrame. Start resets the
 * graphs and errors and runs timerInspection. On every tick the timer measures the current frame,
 * adds each result to its video's graph series and failed results to the error lists, then steps
 * ahead by SampleInterval of video time until the last video ends.
 */
using System;
using System.Collections.Generic;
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
        Abeo.Controls.FlatButton btStart;
        Abeo.Controls.FlatButton btStop;
        Abeo.Controls.FlatPanel flatPanel2;
        Abeo.Controls.FlatLabel flatLabel1;
        Abeo.Controls.FlatListBox lbResults;
        Abeo.Controls.FlatLabel flatLabel2;
        Abeo.Controls.FlatListBox lbErrors;
        Abeo.Controls.Roundable.RoundImageView imgFloor;
        System.Windows.Forms.Timer timerInspection;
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
                // The files are sorted by path so that videos play in name order.
                LoadVideos(Directory.GetFiles(dlg.SelectedPath, "*.mp4").OrderBy(x => x).ToArray());
            }
        }

        void LoadVideos(string[] files)
        {
            // The timer is stopped first so that a running inspection does not tick over the new
            // file list.
            timerInspection.Stop();
            Global.Videos.SetFiles(files);
            Global.Videos.InitGraphs();
            lbErrors.Items.Clear();
            Global.Videos.GotoFirstVideo();
            ProcessCurrentFrame();
        }

        /// <summary>Measures the current frame, which becomes Global.SampleImage, and shows the result.</summary>
        public void ProcessCurrentFrame()
        {
            try
            {
                MeasureCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        List<MeasurementResult> MeasureCurrentFrame()
        {
            var img = Global.Videos.CaptureCurrentFrame();
            // When no frame is captured the result is an empty list, so a tick adds nothing and
            // the views keep their last content.
            if (img == null) return new List<MeasurementResult>();
            Global.SampleImage = img.Clone() as Image;
            Image gray = null;
            // viz starts as a copy of the sample and is passed by ref, so Measure can draw on it
            // or replace it; whatever it holds afterwards is shown.
            Image viz = Global.SampleImage.Clone() as Image;
            var results = Global.Data.Measure(Global.SampleImage, ref gray, ref viz);
            // Every result of this frame gets the video time in seconds (12500 ms becomes 12.5)
            // and the frame index, which lbErrors_DoubleClick uses later to jump back to it.
            double time = Global.Videos.CurrentTimeMs / 1000.0;
            results.ForEach(x =>
            {
                x.Time = time;
                x.FrameIndex = Global.Videos.CurrentFrameIndex;
            });
            imgView.SetImage(viz);
            lbResults.Items.Clear();
            lbResults.Items.AddRange(results.ToArray());
            lbVideo.Text = $"[{Global.Videos.CrrVideoIdx + 1}/{Global.Videos.Count}] {Global.Videos.CurrentVideo.FileName}  {Global.Videos.CurrentTimeString}";
            // The progress value is the frame index as a percentage of the frame count: frame 150
            // of 600 gives 25. Math.Max keeps a zero frame count from dividing by zero.
            vidProgress.Value = Global.Videos.CurrentVideoCap.FrameIndex * 100m / Math.Max(Global.Videos.CurrentVideo.FrameCount, 1);
            DrawFloor(time);
            return results;
        }

        /// <summary>The floor with its path and a mark where the check points put the time.</summary>
        void DrawFloor(double time)
        {
            // Without a floor image or at least one check point, the floor view is cleared.
            if (Global.Floor.Image == null || Global.CheckPoints.Count == 0)
            {
                imgFloor.SetImage(null);
                return;
            }
            var floor = Global.Floor.Image.ToBGR();
            Global.Floor.Draw(floor);
            // A lime circle of radius Setting.CircleRadius marks the position FindPos gives for
            // the frame time shifted by Setting.TimeOffset.
            floor.DrawCircle(Global.Floor.FindPos(time + Global.Setting.TimeOffset), Global.Setting.CircleRadius, System.Drawing.Color.Lime, -1);
            imgFloor.SetImage(floor);
        }

        /// <summary>Runs through every video from the start, one frame every SampleInterval ms of video time.</summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            try
            {
                // With no videos loaded, Start does nothing.
                if (Global.Videos.Count == 0) return;
                Global.Videos.InitGraphs();
                lbErrors.Items.Clear();
                Global.Videos.GotoFirstVideo();
                timerInspection.Start();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            timerInspection.Stop();
        }

        private void timerInspection_Tick(object sender, EventArgs e)
        {
            try
            {
                var video = Global.Videos.CurrentVideo;
                var cap = Global.Videos.CurrentVideoCap;
                // A failure while measuring one frame is logged with the video and frame index and
                // does not stop the run; the frame still advances below.
                try
                {
                    foreach (var r in MeasureCurrentFrame())
                    {
                        var point = new System.Drawing.PointF((float)r.Time, (float)r.Value);
                        // Each result adds a (time, value) point to the series named after its
                        // measurement; if no such series exists, the point is skipped.
                        video.GraphSeries.Find(x => x.Name == r.Measurement.Name)?.Points.Add(point);
                        if (r.OK) continue;
                        // Failed results also go to the series named with an _Error suffix, to the
                        // video's ErrorList and to the Errors list.
                        video.GraphSeries.Find(x => x.Name == r.Measurement.Name + "_Error")?.Points.Add(point);
                        video.ErrorList.Add(r);
                        lbErrors.Items.Add(r);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error($"[{Global.Videos.CrrVideoIdx}, {cap.FrameIndex}] " + ex.Message);
                }
                // The step turns SampleInterval milliseconds into a whole number of frames, at
                // least 1. For example, 100 ms at a DtMs of 40 gives 2.5, which Math.Round rounds
                // to even, so the step is 2 frames.
                int step = Math.Max(1, (int)Math.Round(Global.Setting.SampleInterval / video.DtMs));
                // When the step would pass the last frame, the run moves on to the next video, or
                // it stops after the last one.
                if (cap.FrameIndex + step < cap.FrameCount) cap.FrameIndex += step;
                else if (Global.Videos.CrrVideoIdx < Global.Videos.Count - 1) Global.Videos.GotoNextVideo();
                else timerInspection.Stop();
            }
            catch (Exception ex)
            {
                // A failure outside the measuring stops the timer so that it does not fail again
                // on every 10 ms tick.
                timerInspection.Stop();
                Logger.Error(ex.Message);
            }
        }

        private void lbErrors_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lbErrors.SelectedItem == null) return;
                // The timer is stopped so that the run does not move away from the chosen error
                // frame.
                timerInspection.Stop();
                // Jumps to the frame index stored in the result and measures that frame again.
                Global.Videos.SetFrameIndex(((MeasurementResult)lbErrors.SelectedItem).FrameIndex);
                ProcessCurrentFrame();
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
                // Without an open capture, moving the bar does nothing.
                if (Global.Videos.CurrentVideoCap == null) return;
                // The bar value, from 0 to 100, is passed on as the frame position of the current
                // video.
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
            // Disposing components also disposes timerInspection, which was created inside that
            // container.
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
            this.components = new System.ComponentModel.Container();
            this.btStart = new Abeo.Controls.FlatButton();
            this.btStop = new Abeo.Controls.FlatButton();
            this.flatPanel2 = new Abeo.Controls.FlatPanel();
            this.flatLabel1 = new Abeo.Controls.FlatLabel();
            this.lbResults = new Abeo.Controls.FlatListBox();
            this.flatLabel2 = new Abeo.Controls.FlatLabel();
            this.lbErrors = new Abeo.Controls.FlatListBox();
            this.imgFloor = new Abeo.Controls.Roundable.RoundImageView();
            this.timerInspection = new System.Windows.Forms.Timer(this.components);
            this.flatPanel1.SuspendLayout();
            this.flatPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatPanel1
            // 
            this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatPanel1.Controls.Add(this.lbVideo);
            this.flatPanel1.Controls.Add(this.btStop);
            this.flatPanel1.Controls.Add(this.btStart);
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
            // btStart
            // 
            this.btStart.BackColor = System.Drawing.Color.Transparent;
            this.btStart.BorderSize = 0;
            this.btStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.btStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btStart.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btStart.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(40, 35);
            this.btStart.TabIndex = 3;
            this.btStart.Text = "▶";
            this.btStart.UseVisualStyleBackColor = false;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btStop
            // 
            this.btStop.BackColor = System.Drawing.Color.Transparent;
            this.btStop.BorderSize = 0;
            this.btStop.Dock = System.Windows.Forms.DockStyle.Left;
            this.btStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btStop.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btStop.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(40, 35);
            this.btStop.TabIndex = 4;
            this.btStop.Text = "⏹";
            this.btStop.UseVisualStyleBackColor = false;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // flatPanel2
            // 
            this.flatPanel2.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatPanel2.Controls.Add(this.imgFloor);
            this.flatPanel2.Controls.Add(this.lbErrors);
            this.flatPanel2.Controls.Add(this.flatLabel2);
            this.flatPanel2.Controls.Add(this.lbResults);
            this.flatPanel2.Controls.Add(this.flatLabel1);
            this.flatPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatPanel2.Name = "flatPanel2";
            this.flatPanel2.Size = new System.Drawing.Size(320, 682);
            this.flatPanel2.TabIndex = 3;
            // 
            // flatLabel1
            // 
            this.flatLabel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatLabel1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatLabel1.Name = "flatLabel1";
            this.flatLabel1.Size = new System.Drawing.Size(320, 32);
            this.flatLabel1.TabIndex = 0;
            this.flatLabel1.Text = "Results";
            this.flatLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbResults
            // 
            this.lbResults.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbResults.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbResults.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbResults.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbResults.IntegralHeight = false;
            this.lbResults.Name = "lbResults";
            this.lbResults.Size = new System.Drawing.Size(320, 120);
            this.lbResults.TabIndex = 1;
            // 
            // flatLabel2
            // 
            this.flatLabel2.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flatLabel2.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatLabel2.Name = "flatLabel2";
            this.flatLabel2.Size = new System.Drawing.Size(320, 32);
            this.flatLabel2.TabIndex = 2;
            this.flatLabel2.Text = "Errors";
            this.flatLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbErrors
            // 
            this.lbErrors.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lbErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbErrors.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbErrors.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbErrors.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.lbErrors.IntegralHeight = false;
            this.lbErrors.Name = "lbErrors";
            this.lbErrors.Size = new System.Drawing.Size(320, 200);
            this.lbErrors.TabIndex = 3;
            this.lbErrors.DoubleClick += new System.EventHandler(this.lbErrors_DoubleClick);
            // 
            // imgFloor
            // 
            this.imgFloor.BackColor = System.Drawing.Color.Transparent;
            this.imgFloor.ContentBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.imgFloor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgFloor.ImageSizeMode = Abeo.Controls.Roundable.SizeMode.Original;
            this.imgFloor.Name = "imgFloor";
            this.imgFloor.TabIndex = 4;
            // 
            // timerInspection
            // 
            this.timerInspection.Interval = 10;
            this.timerInspection.Tick += new System.EventHandler(this.timerInspection_Tick);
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
            this.Controls.Add(this.flatPanel2);
            this.Controls.Add(this.vidProgress);
            this.Controls.Add(this.flatPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Name = "HomeUI";
            this.Size = new System.Drawing.Size(1007, 729);
            this.flatPanel1.ResumeLayout(false);
            this.flatPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
