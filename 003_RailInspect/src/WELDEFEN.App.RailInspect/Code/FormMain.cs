using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Controls;
using LotusAPI.Math;
using LotusAPI.Utils;
using LotusAPI.MV;
using LotusAPI.HW;
using Abeo.Controls;
using Abeo.Controls.Common;
using Abeo.Controls.Dialogs;
using LotusAPI.Controls.Editors;
using Image = LotusAPI.MV.Image;

namespace WELDEFEN.App.RailInspect
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var fm = SplashWindow.CreateForm_<FormMain>(null, "레일 검사 시스템\nv2.0", true, 2000);
            Registry.SetApplicationName(Application.ProductName);
            Application.Run(fm);
        }
    }
    [JsonSerializable]
    public class ProjectData
    {
        public enum MeasurementUnit { Millimeter = 0, Inch = 1 }
        public enum PlaybackSpeed { Realtime = 0, Maximum = 1 };

        [Category("CALIBRATION"), Editor(typeof(JsonFileLocationEditor), typeof(UITypeEditor))]
        public string CameraCalibrationDataFile { get; set; } = "";
        [Category("DATA"), Editor(typeof(DirectoryLocationEditor), typeof(UITypeEditor))]
        public string VideoDirectory { get; set; } = "";
        [Category("INFO"), JsonSkip, Browsable(true), ReadOnly(true)]
        public Image FloorImage { get; set; } = null;
        [Category("DATA"), Editor(typeof(ImageFileLocationEditor), typeof(UITypeEditor))]
        public string FloorImageFile { get; set; } = "";
        [Category("INFO"), JsonSkip, Browsable(true), ReadOnly(true)]
        public string[] VideoFileNames { get; set; } = null;
        [Category("INFO"), JsonSkip, Browsable(true), ReadOnly(true)]
        public CameraModel CamModel { get; set; } = null;
        [Category("INFO"), JsonSkip, Browsable(true), ReadOnly(true)]
        public Plane3f LaserPlane { get; set; } = null;
        [JsonSkip, Browsable(false)]
        public bool Calibrated => CamModel != null && CamModel.IsCalibrated && LaserPlane != null;
        [Category("PARAMETERS")]
        public MeasurementUnit Unit { get; set; } = MeasurementUnit.Millimeter;
        [Browsable(false)]
        public List<MeasureRegion> ROIs { get; set; }
        [Browsable(false)]
        public List<Measure> Measures { get; set; }
        [Browsable(false)]
        public List<FloorSegment> FloorSegments { get; set; }
        [Browsable(false)]
        public List<SimpleFrameResult> Results { get; set; }
        [Browsable(false)]
        public List<ErrorSegment> ErrorResults { get; set; }
        [Category("PARAMETERS")]
        public int InspectionFrameSkip { get; set; } = 5;
        [Category("PARAMETERS")]
        public double ErrorFragmentMergeTimeMs { get; set; } = 1000.0;
        [Category("STATISTICS")]
        public int BinCount { get; set; } = 32;
        [JsonSkip, Browsable(false)]
        public VideoList Videos { get; set; } = new VideoList();
        [JsonSkip, Browsable(false)]
        public bool ShouldReinitVideo = true;
        public void Init()
        {
            try
            {
                if (ROIs == null) ROIs = new List<MeasureRegion>();
                if (Measures == null) Measures = new List<Measure>();
                if (FloorSegments == null) FloorSegments = new List<FloorSegment>();
                if (Results == null) Results = new List<SimpleFrameResult>();
                if (ErrorResults == null) ErrorResults = new List<ErrorSegment>();
                ROIs.RemoveAll(x => x == null);
                Measures.RemoveAll(x => x == null);
                FloorSegments.RemoveAll(x => x == null);
                if (ErrorFragmentMergeTimeMs <= 0) ErrorFragmentMergeTimeMs = 500;
                if (InspectionFrameSkip <= 0) InspectionFrameSkip = 3;
                if (BinCount < 16) BinCount = 16;
                Logger.Debug($"Initialize project...");
                if (FloorImageFile != "")
                {
                    Logger.Debug($"Loading floor image @{FloorImageFile}...");
                    FloorImage = Image.FromFile(FloorImageFile);
                }
                if(ShouldReinitVideo && VideoDirectory != "")
                {
                    Logger.Debug($"Loading Video files @{VideoDirectory}...");
                    VideoFileNames = Directory.GetFiles(VideoDirectory, "*.mp4");
                    Logger.Debug($"Video count: {VideoFileNames.Length}");
                    if (Videos == null) Videos = new VideoList();
                    FormWorkingProgress.DoWork("Loading videos", () => 
                    {
                        Videos.SetFiles(VideoFileNames);
                    });
                    ShouldReinitVideo = false;
                }
                if (CameraCalibrationDataFile != "")
                {
                    Logger.Debug($"Loading camera calibration data @{CameraCalibrationDataFile}...");
                    var json = Json.ReadFromFile(CameraCalibrationDataFile);
                    CamModel = JsonUtils.Read<CameraModel>(json["CameraModel"]);
                    LaserPlane = JsonUtils.Read<Plane3f>(json["LaserPlane"]);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
    }
    public class VideoInfo
    {
        public string FilePath { get; set; } = "";
        public double FPS { get; set; } = 30.0f;
        public Size Resolution { get; set; } = new Size(0, 0);
        public VideoInfo(string file_path)
        {
            this.FilePath = file_path;
            using (var capture = new VideoCapture(FilePath))
            {
                this.FrameCount = capture.FrameCount;
                this.Resolution = (Size)capture.Resolution;
                this.FPS = capture.FPS;
            }
        }
        public VideoCapture CreateCapture()
        {
            if (FilePath == "") throw new Exception($"Invalid file path ({FilePath})");
            if (!File.Exists(FilePath)) throw new Exception($"File does not exist! ({FilePath})");
            return new VideoCapture(FilePath);
        }
        public string FileName => new FileInfo(FilePath).Name;
        public int FrameCount { get; set; }
        public double TimeMs => FrameCount * DtMs;
        public double DtMs => 1000.0 / FPS;
        public double AbsStartTimeMs { get; private set; }
        public double AbsEndTimeMs { get; private set; }
        public int AbsStartFrameId { get; private set; }
        public int AbsEndFrameId { get; private set; }
        public void SetAbsStartTimeMs(double time)
        {
            AbsStartTimeMs = time;
            AbsEndTimeMs = time + (FrameCount - 1) * DtMs;
        }
        public void SetAbsStartFrameId(int id)
        {
            AbsStartFrameId = id;
            AbsEndFrameId = id + (FrameCount - 1);
        }
    }
}

namespace WELDEFEN.App.RailInspect
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            Logger.Add(new LogViewLogger(logView1));
            Library.InitializeNoPlugin();
            Global.Prj = new ProjectData();
            Global.Prj.Init();

            FormClosing += delegate (object o, FormClosingEventArgs e)
            {
                if (!DialogUtils.AskForConfirmation("Do you want to close this application?"))
                {
                    e.Cancel = true;
                    return;
                }
                Library.Terminate();
            };
        }

        private void ShowFirstFrame()
        {
            Global.Prj.Videos.GotoFirstVideo();
            ShowCurrentFrame();
        }

        private void ShowCurrentFrame()
        {
            var videos = Global.Prj.Videos;
            Global.CurrentImg = videos.CaptureCurrentFrame()?.Clone() as Image;
            lbVideo.Text = "";
            if (videos.CurrentVideoCap != null)
            {
                lbVideo.Text = $"[{videos.CrrVideoIdx + 1}/{videos.Count}] {videos.CurrentVideo.FileName}  {videos.CurrentTimeString}";
                vidProgress.Value = videos.CurrentVideoCap.FrameIndex * 100m / Math.Max(videos.CurrentVideo.FrameCount, 1);
            }
            ShowResult();
        }

        private void ShowResult()
        {
            if (Global.CurrentImg == null)
            {
                imgView.SetImage(null);
                return;
            }
            var viz = Global.CurrentImg.Clone() as Image;
            var result = Processing.Inspect(Global.CurrentImg, true);
            foreach (var s in result.Stripes)
            {
                s.ROI.Draw(viz, Color.Lime, 2, true);
                viz.Plot(s.Stripe, Color.Lime);
                viz.DrawText(s.Name, 16, s.ROI.P1, Color.Lime);
            }
            foreach (var m in result.Measures)
            {
                var color = m.OK ? Color.Lime : Color.Red;
                viz.DrawLine(m.P0, m.P1, color, 2);
                viz.DrawText($"{m.Name}: {m.Value:0.00}{m.Unit}", 16, (m.P0 + m.P1) / 2, color);
            }
            imgView.SetImage(viz);
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            try
            {
                Global.Prj = new ProjectData();
                Global.Prj.Init();
                ShowFirstFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btOpen_Click(object sender, EventArgs e)
        {
            try
            {
                var path = DialogUtils.ShowOpenJsonFileDialog("Open project");
                if (path == "") return;
                Global.Prj = JsonUtils.Read<ProjectData>(Json.ReadFromFile(path));
                Global.Prj.Init();
                Logger.Info("Project loaded: " + path);
                ShowFirstFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                var path = DialogUtils.ShowSaveJsonFileDialog("Save project");
                if (path == "") return;
                JsonUtils.ToJson(Global.Prj).Save(path);
                Logger.Info("Project saved: " + path);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btSettings_Click(object sender, EventArgs e)
        {
            try
            {
                var dir = Global.Prj.VideoDirectory;
                if (!DialogUtils.ShowObjectPropertyDialog(Global.Prj, "Project settings")) return;
                if (dir != Global.Prj.VideoDirectory) Global.Prj.ShouldReinitVideo = true;
                var reinit = Global.Prj.ShouldReinitVideo;
                Global.Prj.Init();
                if (reinit) ShowFirstFrame();
                else ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btFirstVideo_Click(object sender, EventArgs e)
        {
            try
            {
                Global.Prj.Videos.GotoFirstVideo();
                ShowCurrentFrame();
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
                Global.Prj.Videos.GotoPrevVideo();
                ShowCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btNextFrame_Click(object sender, EventArgs e)
        {
            try
            {
                var cap = Global.Prj.Videos.CurrentVideoCap;
                if (cap == null) return;
                if (cap.FrameIndex < cap.FrameCount - 1) cap.FrameIndex++;
                else Global.Prj.Videos.GotoNextVideo();
                ShowCurrentFrame();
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
                Global.Prj.Videos.GotoNextVideo();
                ShowCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btLastVideo_Click(object sender, EventArgs e)
        {
            try
            {
                Global.Prj.Videos.GotoLastVideo();
                ShowCurrentFrame();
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
                if (Global.Prj.Videos.CurrentVideoCap == null) return;
                Global.Prj.Videos.SetCurrentVideoFramePos((double)new_value);
                ShowCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
    }
}
