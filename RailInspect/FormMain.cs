/*
 * Starts the application and provides the editor around one project held in Global.Prj.
 * ProjectData stores paths and settings as JSON, and its Init rebuilds what isn't saved: lists,
 * the floor image, the video list and the camera calibration. Init runs after each new, opened or
 * edited project. FormMain lets the user step through the videos, draw rectangles that become
 * MeasureRegions, define Measures and store reference points. It also runs the inspection over
 * every video and merges failing frames into error segments. Edits to regions or measures
 * re-inspect the shown frame through ShowResult, which also draws the current position on the
 * floor image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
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
            // Both settings must be made before the first window is created, and the splash form
            // is created right after them.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var fm = SplashWindow.CreateForm_<FormMain>(null, "레일 검사 시스템\nv2.0", true, 2000);
            Registry.SetApplicationName(Application.ProductName);
            Application.Run(fm);
        }
    }
    /// <summary>
    /// Project settings and data; properties marked JsonSkip are rebuilt by Init rather than saved.
    /// </summary>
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
        /// <summary>
        /// Measurements come out in real units only with a calibrated camera model and a laser
        /// plane.
        /// </summary>
        [JsonSkip, Browsable(false)]
        public bool Calibrated => CamModel != null && CamModel.IsCalibrated && LaserPlane != null;
        [Category("PARAMETERS")]
        public MeasurementUnit Unit { get; set; } = MeasurementUnit.Millimeter;
        /// <summary>
        /// Null on a new object until Init creates it.
        /// </summary>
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
        /// <summary>
        /// Set when the video directory may have changed. Init loads videos only while it is set,
        /// then clears it.
        /// </summary>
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
                // Null entries are removed so loops over these lists need no null test.
                ROIs.RemoveAll(x => x == null);
                Measures.RemoveAll(x => x == null);
                FloorSegments.RemoveAll(x => x == null);
                // Out-of-range parameters are reset: merge time to 500 ms, frame skip to 3, and
                // bin count to at least 16.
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
                    // Only .mp4 files in the directory itself are listed, sorted by path, so video
                    // indices follow name order.
                    VideoFileNames = Directory.GetFiles(VideoDirectory, "*.mp4").OrderBy(x => x).ToArray();
                    Logger.Debug($"Video count: {VideoFileNames.Length}");
                    if (Videos == null) Videos = new VideoList();
                    // Files are opened behind a progress dialog. The flag is cleared afterwards,
                    // so later Init calls keep the loaded list.
                    FormWorkingProgress.DoWork("Loading videos", () => 
                    {
                        Videos.SetFiles(VideoFileNames);
                    });
                    ShouldReinitVideo = false;
                }
                if (CameraCalibrationDataFile != "")
                {
                    Logger.Debug($"Loading camera calibration data @{CameraCalibrationDataFile}...");
                    // The calibration file must hold CameraModel and LaserPlane entries.
                    var json = Json.ReadFromFile(CameraCalibrationDataFile);
                    CamModel = JsonUtils.Read<CameraModel>(json["CameraModel"]);
                    LaserPlane = JsonUtils.Read<Plane3f>(json["LaserPlane"]);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and ends Init, so the steps after it don't run. For
                // example, a bad floor image path leaves videos and calibration unloaded.
                Logger.Error(ex.Message);
            }
        }
    }
    /// <summary>
    /// Metadata of one video file, read once when constructed; CreateCapture opens a new reader on
    /// each call.
    /// </summary>
    public class VideoInfo
    {
        public string FilePath { get; set; } = "";
        public double FPS { get; set; } = 30.0f;
        public Size Resolution { get; set; } = new Size(0, 0);
        public VideoInfo(string file_path)
        {
            this.FilePath = file_path;
            // The capture is disposed right after reading frame count, resolution and FPS.
            using (var capture = new VideoCapture(FilePath))
            {
                this.FrameCount = capture.FrameCount;
                this.Resolution = capture.Resolution;
                this.FPS = capture.FPS;
            }
        }
        public VideoCapture CreateCapture()
        {
            // Checks the path before opening, so the message names the file that is missing.
            if (FilePath == "") throw new Exception($"Invalid file path ({FilePath})");
            if (!File.Exists(FilePath)) throw new Exception($"File does not exist! ({FilePath})");
            return new VideoCapture(FilePath);
        }
        public string FileName => new FileInfo(FilePath).Name;
        public int FrameCount { get; set; }
        /// <summary>
        /// Length in ms: 300 frames at 30 FPS give 10000.
        /// </summary>
        public double TimeMs => FrameCount * DtMs;
        public double DtMs => 1000.0 / FPS;
        public double AbsStartTimeMs { get; private set; }
        public double AbsEndTimeMs { get; private set; }
        public int AbsStartFrameId { get; private set; }
        public int AbsEndFrameId { get; private set; }
        /// <summary>
        /// The end time is the start of the last frame: 300 frames at 30 FPS starting at 0 end at
        /// 9966.67 ms.
        /// </summary>
        public void SetAbsStartTimeMs(double time)
        {
            AbsStartTimeMs = time;
            AbsEndTimeMs = time + (FrameCount - 1) * DtMs;
        }
        /// <summary>
        /// The ids span FrameCount values: start 300 with 300 frames ends at 599.
        /// </summary>
        public void SetAbsStartFrameId(int id)
        {
            AbsStartFrameId = id;
            AbsEndFrameId = id + (FrameCount - 1);
        }
    }

    public partial class FormMain : Form
    {
        /// <summary>
        /// Inspection of the shown frame, redrawn by Redraw.
        /// </summary>
        FrameResult _result = null;
        /// <summary>
        /// Rectangle being drawn with the mouse, later turned into a region by btAddROI.
        /// </summary>
        RectangleRegion _crrRegion = null;
        /// <summary>
        /// Width for new rectangles, changed by the mouse wheel.
        /// </summary>
        int _roiWidth = 100;

        public FormMain()
        {
            InitializeComponent();
            // Log output goes to the form's log view.
            Logger.Add(new LogViewLogger(logView1));
            Library.InitializeNoPlugin();
            // A blank project exists from the start, so handlers can use Global.Prj at once.
            Global.Prj = new ProjectData();
            Global.Prj.Init();

            // Closing needs confirmation, and the library is terminated only when closing goes
            // ahead.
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
            // A null capture leaves CurrentImg null, which blanks the view and skips inspection.
            Global.CurrentImg = videos.CaptureCurrentFrame()?.Clone() as Image;
            lbVideo.Text = "";
            if (videos.CurrentVideoCap != null)
            {
                lbVideo.Text = $"[{videos.CrrVideoIdx + 1}/{videos.Count}] {videos.CurrentVideo.FileName}  {videos.CurrentTimeString}";
                // Percentage of frames reached; Math.Max keeps a zero frame count from dividing by
                // zero. For example, frame 150 of 300 gives 50.
                vidProgress.Value = videos.CurrentVideoCap.FrameIndex * 100m / Math.Max(videos.CurrentVideo.FrameCount, 1);
            }
            ShowResult();
        }

        private void ShowResult()
        {
            // Inspects the shown frame with shifts applied, then redraws the frame and the floor.
            _result = null;
            if (Global.CurrentImg != null) _result = Processing.Inspect(Global.CurrentImg, true);
            Redraw();
            DrawFloor();
        }

        /// <summary>The frame with the last result: each ROI (shifted where it shifts), its stripe and each measure; the region being drawn.</summary>
        private void Redraw()
        {
            if (Global.CurrentImg == null)
            {
                imgView.SetImage(null);
                return;
            }
            var viz = Global.CurrentImg.Clone() as Image;
            // A missing result draws the plain frame.
            var result = _result ?? new FrameResult();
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
            // A click without a drag gives a tiny rectangle, which isn't drawn.
            if (_crrRegion != null && _crrRegion.Area > 10) _crrRegion.Draw(viz, Color.Magenta, 1, true);
            imgView.SetImage(viz);
        }

        /// <summary>The floor image with its segments and a mark where the segment that holds the current time puts it.</summary>
        private void DrawFloor()
        {
            if (Global.Prj.FloorImage == null)
            {
                imgFloor.SetImage(null);
                return;
            }
            var floor = Global.Prj.FloorImage.ToBGR();
            foreach (var seg in Global.Prj.FloorSegments) floor.DrawLine(seg.P0, seg.P1, Color.Magenta, 2);
            if (Global.Prj.Videos.CurrentVideoCap != null)
            {
                // Floor segments are timed in seconds, while the video position is in ms.
                var time = Global.Prj.Videos.CurrentTimeMs / 1000.0;
                // Both ends are inclusive, so at a shared boundary the earlier segment in the list
                // is used.
                var seg = Global.Prj.FloorSegments.Find(x => x.StartTime <= time && time <= x.EndTime);
                if (seg != null) floor.DrawCircle(seg.CalcPos(time), 8, Color.Lime, -1);
            }
            imgFloor.SetImage(floor);
        }

        private void ReinitLists()
        {
            // The lists are rebuilt from the project so their indices match the project lists,
            // which the remove and double-click handlers rely on.
            lbROI.Items.Clear();
            lbROI.Items.AddRange(Global.Prj.ROIs.ToArray());
            lbMeasure.Items.Clear();
            lbMeasure.Items.AddRange(Global.Prj.Measures.ToArray());
            lbError.Items.Clear();
            lbError.Items.AddRange(Global.Prj.ErrorResults.ToArray());
        }

        /// <summary>Failing results joined into segments while each follows the segment's last one by no more than merge_ms.</summary>
        private static List<ErrorSegment> MergeErrors(List<SimpleFrameResult> results, double merge_ms)
        {
            var segments = new List<ErrorSegment>();
            ErrorSegment open = null;
            // Expects rows in time order, as InspectVideo returns them for one video.
            foreach (var r in results.FindAll(x => !x.OK))
            {
                // Example: with a merge time of 1000 ms and failures at 0, 500 and 2000 ms, the
                // result is [0, 500] plus a new segment at 2000, since 2000 - 500 exceeds 1000.
                if (open == null || r.T - open.ET > merge_ms)
                {
                    open = new ErrorSegment() { V = r.V, SF = r.F, EF = r.F, ST = r.T, ET = r.T };
                    segments.Add(open);
                }
                else
                {
                    open.EF = r.F;
                    open.ET = r.T;
                }
            }
            return segments;
        }

        private void btNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Init on an empty project only creates the lists; no files are loaded.
                Global.Prj = new ProjectData();
                Global.Prj.Init();
                ReinitLists();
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
                // Init rebuilds the unsaved parts: floor image, videos and calibration.
                Global.Prj.Init();
                ReinitLists();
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
                // The directory is kept so a change made in the dialog can be detected.
                var dir = Global.Prj.VideoDirectory;
                if (!DialogUtils.ShowObjectPropertyDialog(Global.Prj, "Project settings")) return;
                if (dir != Global.Prj.VideoDirectory) Global.Prj.ShouldReinitVideo = true;
                // Read before Init, which clears the flag.
                var reinit = Global.Prj.ShouldReinitVideo;
                Global.Prj.Init();
                // Reloaded videos start at the first frame; otherwise the current frame is
                // re-inspected with the new settings.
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
                // Advances within the video, and at its last frame moves to the next video.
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

        private void imgView_MouseDown(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            if (Global.CurrentImg == null || e.Button != MouseButtons.Left) return;
            // A new rectangle starts with both points at the click and the current width; dragging
            // moves P2.
            _crrRegion = new RectangleRegion(e.LocationF, e.LocationF, _roiWidth);
        }

        private void imgView_MouseMove(Abeo.Controls.AdvancedImageView sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                if (_crrRegion == null || e.Button != MouseButtons.Left) return;
                _crrRegion.P2 = e.LocationF;
                Redraw();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void imgView_MouseWheel(object sender, Abeo.Controls.AdvancedImageView.MouseEventArgs e)
        {
            try
            {
                // Each notch changes the width by 5 within 10 to 500, so 498 becomes 500. The
                // width is kept even when no rectangle is in progress.
                _roiWidth = Math.Max(10, Math.Min(500, _roiWidth + (e.Delta > 0 ? 5 : -5)));
                if (_crrRegion == null) return;
                _crrRegion.Width = _roiWidth;
                Redraw();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btAddROI_Click(object sender, EventArgs e)
        {
            try
            {
                // Rectangles with an area under 100 are ignored.
                if (_crrRegion == null || _crrRegion.Area < 100) return;
                var region = new MeasureRegion(_crrRegion);
                if (!DialogUtils.ShowObjectPropertyDialog(region, "ROI")) return;
                var name = region.Name;
                // A duplicate name gets a suffix on the entered name: with ROI and ROI_0 taken, a
                // new ROI becomes ROI_1.
                int i = 0;
                while (Global.Prj.ROIs.Find(x => x.Name == region.Name) != null)
                {
                    region.Name = string.Format("{0}_{1}", name, i++);
                }
                Global.Prj.ROIs.Add(region);
                lbROI.Items.Add(region);
                // Clearing the drawn rectangle ends drawing and removes it from the view.
                _crrRegion = null;
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btRemoveROI_Click(object sender, EventArgs e)
        {
            try
            {
                int idx = lbROI.SelectedIndex;
                if (idx < 0 || !DialogUtils.AskForConfirmation("Are you sure you want to remove the selected ROI?")) return;
                // Both lists use the same index. Measures naming the removed ROI add no result,
                // and regions shifting by it are detected unshifted.
                Global.Prj.ROIs.RemoveAt(idx);
                lbROI.Items.RemoveAt(idx);
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbROI_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int idx = lbROI.SelectedIndex;
                if (idx < 0) return;
                var region = Global.Prj.ROIs[idx];
                var old_name = region.Name;
                // The dialog edits the region in place, so its return value isn't checked; a
                // duplicate name is undone afterwards.
                DialogUtils.ShowObjectPropertyDialog(region, "ROI");
                if (Global.Prj.ROIs.FindAll(x => x.Name == region.Name).Count > 1)
                {
                    region.Name = old_name;
                    DialogUtils.ShowErrMsg("Duplicated name.");
                }
                // A rename is carried into measures and shift sources so the name links keep
                // working.
                if (region.Name != old_name) ChangeROIName(old_name, region.Name);
                // Reassigning the item makes the list show the updated ToString.
                lbROI.Items[idx] = region;
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>Carries a ROI's new name into the measures and the other ROIs' shift sources that name it.</summary>
        private void ChangeROIName(string old_name, string new_name)
        {
            Global.Prj.Measures.ForEach(x =>
            {
                if (x.Source == old_name) x.Source = new_name;
                if (x.Target == old_name) x.Target = new_name;
            });
            Global.Prj.ROIs.ForEach(x =>
            {
                if (x.X_ShiftSource == old_name) x.X_ShiftSource = new_name;
                if (x.Y_ShiftSource == old_name) x.Y_ShiftSource = new_name;
            });
            // Both list texts include these names, so the lists are rebuilt.
            ReinitLists();
        }

        private void btReference_Click(object sender, EventArgs e)
        {
            try
            {
                if (Global.CurrentImg == null) return;
                // Inspecting without shifts stores each region's stripe midpoint as its RefPoint,
                // so the returned result isn't needed. ShowResult then re-inspects with shifts
                // against the new references.
                Processing.Inspect(Global.CurrentImg, false);
                Logger.Info("Reference: " + string.Join(", ", Global.Prj.ROIs.Select(x => $"{x.Name} {x.RefPoint}")));
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btAddMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // A new measure keeps limits of 0 and 0 unless the dialog changes them.
                var m = new Measure();
                if (!DialogUtils.ShowObjectPropertyDialog(m, "Measure")) return;
                Global.Prj.Measures.Add(m);
                lbMeasure.Items.Add(m);
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btRemoveMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                int idx = lbMeasure.SelectedIndex;
                if (idx < 0 || !DialogUtils.AskForConfirmation("Are you sure you want to remove the selected measure?")) return;
                Global.Prj.Measures.RemoveAt(idx);
                lbMeasure.Items.RemoveAt(idx);
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbMeasure_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int idx = lbMeasure.SelectedIndex;
                if (idx < 0) return;
                DialogUtils.ShowObjectPropertyDialog(Global.Prj.Measures[idx], "Measure");
                lbMeasure.Items[idx] = Global.Prj.Measures[idx];
                ShowResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btInspect_Click(object sender, EventArgs e)
        {
            try
            {
                var prj = Global.Prj;
                var results = new List<SimpleFrameResult>();
                var errors = new List<ErrorSegment>();
                // All videos are inspected in order with no cancellation. A video that fails adds
                // no rows and no segments.
                FormWorkingProgress.DoWork("Inspecting videos", () =>
                {
                    for (int i = 0; i < prj.Videos.Count; i++)
                    {
                        var video_results = Processing.InspectVideo(i, System.Threading.CancellationToken.None) ?? new List<SimpleFrameResult>();
                        results.AddRange(video_results);
                        // Merging per video keeps a segment from spanning two videos.
                        errors.AddRange(MergeErrors(video_results, prj.ErrorFragmentMergeTimeMs));
                    }
                });
                // The new lists replace the project's earlier results, and the error list shows
                // the new segments.
                prj.Results = results;
                prj.ErrorResults = errors;
                ReinitLists();
                Logger.Info($"Inspection done: {results.Count} frames, {errors.Count} error segments");
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbError_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int idx = lbError.SelectedIndex;
                if (idx < 0) return;
                var seg = Global.Prj.ErrorResults[idx];
                // Jumps to the segment's video and its first failing frame.
                Global.Prj.Videos.Goto(seg.V, seg.SF);
                ShowCurrentFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btAddFloorSegment_Click(object sender, EventArgs e)
        {
            try
            {
                var last = Global.Prj.FloorSegments.LastOrDefault();
                var seg = new FloorSegment();
                // A new segment continues the last one, starting at its end point and end time.
                if (last != null)
                {
                    seg.P0 = last.P1;
                    seg.StartTime = last.EndTime;
                }
                if (!DialogUtils.ShowObjectPropertyDialog(seg, "Floor segment")) return;
                Global.Prj.FloorSegments.Add(seg);
                DrawFloor();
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
                // Passes on the bar's value, which ShowCurrentFrame sets as a percentage of
                // frames, as the new position.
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
