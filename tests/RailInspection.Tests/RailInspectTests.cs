using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.Math;
using LotusAPI.MV;
using WELDEFEN.App.RailInspect;
using Xunit;
using Image = LotusAPI.MV.Image;

namespace RailInspection.Tests
{
    /// <summary>Rail inspection v2 (003): project, videos and the measures drawn on the frame.</summary>
    public class RailInspectTests
    {
        static readonly Lazy<Image> Ok = new Lazy<Image>(() => Render.Rail(100));
        /// <summary>
        /// Low frames measure 104 to 109 px against about 120 for Ok ones.
        /// </summary>
        static readonly Lazy<Image> Low = new Lazy<Image>(() => Render.Rail(60));
        static LogCapture Log { get { return LogCapture.Instance; } }

        /// <summary>a.mp4: 20 frames, the head low in frames 8 to 12; b.mp4: 10 frames.</summary>
        internal static readonly Lazy<string> VideoDir = new Lazy<string>(() =>
        {
            // Frames 8 to 12 of a are low; b has no low frames.
            Render.Video("v2/a.mp4", Enumerable.Range(0, 20).Select(i => i >= 8 && i <= 12 ? Low.Value : Ok.Value));
            Render.Video("v2/b.mp4", Enumerable.Range(0, 10).Select(i => Ok.Value));
            return Path.Combine(Render.Folder, "v2");
        });

        /// <summary>⚙ with the edit, answered as given.</summary>
        static void Settings(FormMain form, Action<ProjectData> edit, DialogResult answer = DialogResult.OK)
        {
            // The edit is applied to the ProjectData that the settings dialog receives.
            Priv.Answer(answer, () => Priv.Click(form, "btSettings_Click"), o => edit((ProjectData)o));
        }

        /// <summary>A left drag on the frame, the wheel down to the least width and up to 40, then ➕ under the name.</summary>
        static void AddRoi(FormMain form, string name, float x1, float y1, float x2, float y2)
        {
            Priv.Call(form, "imgView_MouseDown", null, RailInpsectionTests.At(x1, y1));
            Priv.Call(form, "imgView_MouseMove", null, RailInpsectionTests.At(x2, y2));
            for (int i = 0; i < 26; i++) Priv.Call(form, "imgView_MouseWheel", null, RailInpsectionTests.At(x2, y2, MouseButtons.Left, i < 20 ? -120 : 120));
            Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btAddROI_Click"), o => ((MeasureRegion)o).Name = name);
        }

        /// <summary>The program after ⚙ (videos, calibration), the two head edges and the head width measure.</summary>
        internal static FormMain OpenProject(bool calibrated)
        {
            GC.KeepAlive(LogCapture.Instance);
            string dir = VideoDir.Value, calib = calibrated ? CalibrationTests.CalibFile.Value : "";
            var form = new FormMain();
            Settings(form, p => { p.VideoDirectory = dir; p.CameraCalibrationDataFile = calib; });
            AddRoi(form, "L", 252, 320, 268, 240);
            AddRoi(form, "R", 372, 240, 388, 320);
            // Bounds of 110 to 130 pass Ok frames and fail the low ones.
            Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btAddMeasure_Click"), o => { var m = (Measure)o; m.Name = "W"; m.Source = "L"; m.Target = "R"; m.MinValue = 110; m.MaxValue = 130; });
            return form;
        }

        static string Label(FormMain form) { return Priv.Get<Abeo.Controls.FlatLabel>(form, "lbVideo").Text; }
        static Abeo.Controls.FlatListBox List(FormMain form, string name) { return Priv.Get<Abeo.Controls.FlatListBox>(form, name); }
        static MeasureResult Measured(FormMain form) { return Priv.Get<FrameResult>(form, "_result").Measures.Single(); }
        static Bitmap View(FormMain form) { return Priv.Get<Bitmap>(Priv.Get<Abeo.Controls.AdvancedImageView>(form, "imgView"), "_bmp"); }

        [Fact]
        public void SettingsLoadTheVideosInOrderAndTheCalibrationAndCancelLeavesThem()
        {
            using (var form = OpenProject(true))
            {
                // Videos load sorted by file name.
                Assert.Equal(new[] { "a.mp4", "b.mp4" }, Global.Prj.VideoFileNames.Select(Path.GetFileName));
                Assert.True(Global.Prj.Calibrated);
                Assert.Equal("[1/2] a.mp4  00:00:00.000", Label(form));
                Assert.InRange(Priv.Pixels(View(form), Priv.Lime), 100, int.MaxValue);
                // A cancelled dialog must leave the unit and the video folder as they were.
                Settings(form, p => { p.Unit = ProjectData.MeasurementUnit.Inch; p.VideoDirectory = Render.Folder; }, DialogResult.Cancel);
                // Moving to the next frame measures again, showing that the unit is still mm.
                Priv.Click(form, "btNextFrame_Click");
                Assert.Equal("mm", Measured(form).Unit);
                Assert.Equal(VideoDir.Value, Global.Prj.VideoDirectory);
            }
        }

        [Fact]
        public void VideoButtonsAndSliderMoveThroughVideosAndFrames()
        {
            using (var form = OpenProject(false))
            {
                var videos = Global.Prj.Videos;
                Priv.Click(form, "btNextFrame_Click");
                Assert.Equal(1, videos.CurrentVideoCap.FrameIndex);
                Priv.Click(form, "btNextVideo_Click");
                Assert.Equal(1, videos.CrrVideoIdx);
                Priv.Call(form, "vidProgress_ValueChangedEvent", 50m);
                // 50% of b is frame FrameCount / 2; the label time 2.5 s adds a's 2 s.
                Assert.Equal(videos.CurrentVideo.FrameCount / 2, videos.CurrentVideoCap.FrameIndex);
                Assert.Equal("[2/2] b.mp4  00:00:02.500", Label(form));
                Priv.Click(form, "btPrevVideo_Click");
                Assert.Equal(0, videos.CrrVideoIdx);
                Priv.Click(form, "btLastVideo_Click");
                Assert.Equal(1, videos.CrrVideoIdx);
                Priv.Click(form, "btFirstVideo_Click");
                Assert.Contains("[1/2]", Label(form));
            }
        }

        [Fact]
        public void ASavedProjectOpensAfterANewOne()
        {
            using (var form = OpenProject(true))
            {
                var path = Path.Combine(Render.Folder, "project.json");
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btSave_Click"), file: path);
                // The camera model is not written into the project, yet after reopening the
                // measures are in mm again.
                Assert.DoesNotContain("CamModel", File.ReadAllText(path));
                Priv.Click(form, "btNew_Click");
                Assert.Empty(List(form, "lbROI").Items);
                Assert.Empty(List(form, "lbMeasure").Items);
                Assert.Null(View(form));
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btOpen_Click"), file: path);
                Assert.Equal(new[] { "L", "R" }, List(form, "lbROI").Items.Cast<object>().Select(x => x.ToString()));
                Assert.Equal(new Point2f(388, 320), Global.Prj.ROIs[1].ROI.P2);
                Assert.Equal("W (L <-X-> R)", List(form, "lbMeasure").Items.Cast<object>().Single().ToString());
                Assert.Equal("mm", Measured(form).Unit);
            }
        }

        [Fact]
        public void MeasuresAreInPixelsWithoutCalibrationAndInMillimetresOrInchesWithIt()
        {
            using (var form = OpenProject(false))
            {
                var ok = Measured(form);
                Assert.Equal("px", ok.Unit);
                Assert.InRange(ok.Value, 118, 122);
                Assert.Equal(0, Priv.Pixels(View(form), Priv.Red));
                // 40% of a's 20 frames is frame 8, a low frame, so it measures short and draws in
                // red.
                Priv.Call(form, "vidProgress_ValueChangedEvent", 40m);
                var low = Measured(form);
                Assert.InRange(low.Value, 104, 109);
                Assert.InRange(Priv.Pixels(View(form), Priv.Red), 50, int.MaxValue);

                var calib = CalibrationTests.CalibFile.Value;
                Settings(form, p => p.CameraCalibrationDataFile = calib);
                var mm = Measured(form);
                Assert.Equal("mm", mm.Unit);
                // With calibration, the value must be within 0.5 of the rendered laser distance
                // between the measured points.
                Assert.InRange(mm.Value - Render.LaserDistance(mm.P0.X, mm.P0.Y, mm.P1.X, mm.P1.Y), -0.5, 0.5);
                Settings(form, p => p.Unit = ProjectData.MeasurementUnit.Inch);
                Assert.Equal("in", Measured(form).Unit);
                // Inches are mm × 0.0393701, compared to 4 decimal places.
                Assert.Equal(mm.Value * 0.0393701, Measured(form).Value, 4);
            }
        }

        [Fact]
        public void TheRoiNameDialogListsTheProjectRois()
        {
            using (OpenProject(false))
            using (var dlg = new WELDEFEN.App.RailInspection.UI.DialogROINameSelector())
            {
                var list = Priv.Get<Abeo.Controls.FlatListBox>(dlg, "lbNames");
                // The dialog lists the ROIs of the open project.
                Assert.Equal(new object[] { "L", "R" }, list.Items.Cast<object>());
                list.SelectedIndex = 1;
                Priv.Click(dlg, "btOK_Click");
                Assert.Equal("R", dlg.SelectedROIName);
            }
        }

        [Fact]
        public void RoisAreDrawnAddedUnderAFreeNameRenamedEverywhereAndRemoved()
        {
            using (var form = OpenProject(false))
            {
                var list = List(form, "lbROI");
                AddRoi(form, "R", 100, 330, 200, 330);
                var roi = Global.Prj.ROIs.Last();
                // "R" is already in use, so the new ROI gets the free name "R_0".
                Assert.Equal("R_0", roi.Name);
                Assert.Equal(new Point2f(200, 330), roi.ROI.P2);
                Assert.Equal(40, roi.ROI.Width);
                list.SelectedIndex = 1;
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "lbROI_DoubleClick"), o => ((MeasureRegion)o).X_ShiftSource = "L");
                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "lbROI_DoubleClick"), o => ((MeasureRegion)o).Name = "Left");
                // Renaming L to Left updates the measure and R's X shift source.
                Assert.Equal("W (Left <-X-> R)", List(form, "lbMeasure").Items[0].ToString());
                Assert.Equal("R<-(Dx: Left,Dy: )", list.Items[1].ToString());
                list.SelectedIndex = 1;
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "lbROI_DoubleClick"), o => ((MeasureRegion)o).Name = "Left");
                // Renaming R to Left, a name already in use, is refused.
                Assert.Equal("R", Global.Prj.ROIs[1].Name);

                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.No, () => Priv.Click(form, "btRemoveROI_Click"));
                // Answering No keeps all three ROIs.
                Assert.Equal(3, Global.Prj.ROIs.Count);
                Priv.Answer(DialogResult.Yes, () => Priv.Click(form, "btRemoveROI_Click"));
                Assert.Equal(new[] { "R", "R_0" }, Global.Prj.ROIs.Select(x => x.Name));
            }
        }

        [Fact]
        public void TheReferenceShiftsTheRoisThatNameAShiftSource()
        {
            using (var form = OpenProject(false))
            {
                List(form, "lbROI").SelectedIndex = 1;
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "lbROI_DoubleClick"), o => ((MeasureRegion)o).X_ShiftSource = "L");
                Priv.Click(form, "btReference_Click");
                // Reference records L's stripe position, near x 260.
                Assert.InRange(Global.Prj.ROIs[0].RefPoint.X, 259, 261);
                var moved = Processing.Inspect(Render.Rail(100, 15), true);
                // R names L as its X shift source, so it follows L's offset in the moved frame by
                // about 15 px; the width stays near 120.
                Assert.InRange(moved.Stripes[1].ROI.P1.X - 372, 14, 16);
                Assert.InRange(moved.Measures.Single().Value, 118, 122);
            }
        }

        [Fact]
        public void MeasuresAreAddedEditedAndRemovedThroughTheirDialogs()
        {
            using (var form = OpenProject(false))
            {
                var list = List(form, "lbMeasure");
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btAddMeasure_Click"), o => { var m = (Measure)o; m.Name = "H"; m.Source = "R"; m.Target = "L"; m.MaxValue = 200; });
                Assert.Equal("H (R <-X-> L)", list.Items[1].ToString());
                list.SelectedIndex = 1;
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "lbMeasure_DoubleClick"), o => ((Measure)o).Direction = Direction.Y);
                Assert.Equal("H (R <-Y-> L)", list.Items[1].ToString());
                Priv.Answer(DialogResult.Yes, () => Priv.Click(form, "btRemoveMeasure_Click"));
                Assert.Equal("W", Global.Prj.Measures.Single().Name);
                Priv.Answer(DialogResult.Cancel, () => Priv.Click(form, "btAddMeasure_Click"));
                Assert.Single(Global.Prj.Measures);
            }
        }

        [Fact]
        public void InspectionMergesTheFailingFramesIntoErrorSegmentsAndGoesToThem()
        {
            using (var form = OpenProject(false))
            {
                // Skip 1 inspects every second frame: 10 of a and 5 of b, 15 results.
                Global.Prj.InspectionFrameSkip = 1;
                Priv.Click(form, "btInspect_Click");
                Assert.Equal(15, Global.Prj.Results.Count);
                var seg = Global.Prj.ErrorResults.Single();
                // The failing frames 8, 10 and 12 of video 0 merge into one segment; 8 to 12 at
                // 100 ms per frame is 400 ms.
                Assert.Equal(new[] { 0, 8, 12 }, new[] { seg.V, seg.SF, seg.EF });
                Assert.Equal(400, seg.ET - seg.ST);
                List(form, "lbError").SelectedIndex = 0;
                Priv.Click(form, "lbError_DoubleClick");
                Assert.Equal(0, Global.Prj.Videos.CrrVideoIdx);
                Assert.Equal(8, Global.Prj.Videos.CurrentVideoCap.FrameIndex);

                // A 150 ms window is shorter than the 200 ms between inspected frames, so the
                // three failures stay separate.
                Global.Prj.ErrorFragmentMergeTimeMs = 150;
                Priv.Click(form, "btInspect_Click");
                Assert.Equal(new[] { 8, 10, 12 }, Global.Prj.ErrorResults.Select(x => x.SF));
            }
        }

        [Fact]
        public void AFrameThatFailsIsLoggedTheInspectionGoesOnAndTheFrameIsDrawnWithoutResults()
        {
            using (var form = OpenProject(false))
            {
                // A region with only a name makes every frame fail.
                Global.Prj.ROIs.Add(new MeasureRegion { Name = "Broken" });
                Priv.Click(form, "btInspect_Click");
                Assert.Contains(Log.Lines, l => l.StartsWith("Error: [0, 0] "));
                // A logged line for the second video shows the run went on after the failures.
                Assert.Contains(Log.Lines, l => l.StartsWith("Error: [1, 0] "));
                Priv.Click(form, "btNextFrame_Click");
                int lines = Log.Lines.Count;
                Priv.Call(form, "imgView_MouseDown", null, RailInpsectionTests.At(100, 100));
                Priv.Call(form, "imgView_MouseMove", null, RailInpsectionTests.At(200, 200));
                // A drag on a failed frame must not log again.
                Assert.Equal(lines, Log.Lines.Count);
                Assert.Equal(0, Priv.Pixels(View(form), Priv.Lime));
                // No results are drawn, but the frame itself still is.
                Assert.InRange(Priv.Pixels(View(form), Priv.Magenta), 100, int.MaxValue);
            }
        }

        [Fact]
        public void TheFloorShowsTheSegmentsAndTheCurrentPosition()
        {
            using (var form = OpenProject(false))
            {
                Settings(form, p => p.FloorImageFile = Path.Combine(Render.Folder, "missing.png"));
                // A missing floor image is logged as an error.
                Assert.StartsWith("Error: File does not exist!", Log.Last("Error: "));
                var floor = Path.Combine(Render.Folder, "floor.png");
                new Image(200, 150, 3).ToBitmap().Save(floor);
                Settings(form, p => p.FloorImageFile = floor);
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btAddFloorSegment_Click"), o => { var s = (FloorSegment)o; s.P0 = new Point2f(20, 20); s.P1 = new Point2f(120, 20); s.Duration = 2; });
                // The second segment starts where the first ends, at (120,20) and 2 s.
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btAddFloorSegment_Click"), o => { var s = (FloorSegment)o; s.P1 = new Point2f(120, 120); s.Duration = 2; });
                Assert.Equal(new Point2f(120, 20), Global.Prj.FloorSegments[1].P0);
                Assert.Equal(2, Global.Prj.FloorSegments[1].StartTime);
                // 25% of a is 0.5 s, a quarter of the first segment's 2 s, so the marker sits 25
                // px along, at (45,20).
                Priv.Call(form, "vidProgress_ValueChangedEvent", 25m);
                var view = (Bitmap)Priv.Get<Abeo.Controls.Roundable.RoundImageView>(form, "imgFloor").Image;
                Assert.Equal(Color.Lime.ToArgb(), view.GetPixel(45, 20).ToArgb());
                Assert.Equal(Color.Magenta.ToArgb(), view.GetPixel(120, 60).ToArgb());
            }
        }
    }
}
