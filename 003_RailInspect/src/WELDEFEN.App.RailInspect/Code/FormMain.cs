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
using Abeo.Time;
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
