using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Math;
using LotusAPI.MV;
using WELDEFEN.App.RailInspect;
using Xunit;

namespace RailInspection.Tests
{
    /// <summary>Rail inspection v2 (003): project, videos and the measures drawn on the frame.</summary>
    public class RailInspectTests
    {
        static readonly Lazy<Image> Ok = new Lazy<Image>(() => Render.Rail(100));
        static readonly Lazy<Image> Low = new Lazy<Image>(() => Render.Rail(60));

        /// <summary>a.mp4: 20 frames, the head low in frames 8 to 12; b.mp4: 10 frames.</summary>
        internal static readonly Lazy<string> VideoDir = new Lazy<string>(() =>
        {
            Render.Video("v2/a.mp4", Enumerable.Range(0, 20).Select(i => i >= 8 && i <= 12 ? Low.Value : Ok.Value));
            Render.Video("v2/b.mp4", Enumerable.Range(0, 10).Select(i => Ok.Value));
            return Path.Combine(Render.Folder, "v2");
        });

        internal static readonly Lazy<string> CalibFile = new Lazy<string>(() =>
        {
            var json = new Json();
            new CameraModel { Fx = Render.Fx, Fy = Render.Fy, Cx = Render.Cx, Cy = Render.Cy, K1 = Render.K1 }.Write(json["CameraModel"]);
            new Plane3f { A = Render.LaserN[0], B = Render.LaserN[1], C = Render.LaserN[2], D = Render.LaserD }.Write(json["LaserPlane"]);
            var path = Path.Combine(Render.Folder, "calib.json");
            Json.WriteToFile(path, json);
            return path;
        });

        static MeasureRegion Roi(string name, float x1, float y1, float x2, float y2)
        {
            return new MeasureRegion(new RectangleRegion(new Point2f(x1, y1), new Point2f(x2, y2), 40)) { Name = name };
        }

        /// <summary>The program's project after Settings: videos, calibration, the two head edges and the head width measure.</summary>
        internal static WELDEFEN.App.RailInspect.FormMain OpenProject(bool calibrated)
        {
            GC.KeepAlive(LogCapture.Instance);
            var form = new WELDEFEN.App.RailInspect.FormMain();
            Global.Prj.VideoDirectory = VideoDir.Value;
            Global.Prj.CameraCalibrationDataFile = calibrated ? CalibFile.Value : "";
            Global.Prj.ROIs.Add(Roi("L", 252, 320, 268, 240));
            Global.Prj.ROIs.Add(Roi("R", 372, 240, 388, 320));
            Global.Prj.Measures.Add(new Measure { Name = "W", Source = "L", Target = "R", Direction = Direction.X, MinValue = 110, MaxValue = 130 });
            Global.Prj.Init();
            Priv.Call(form, "ReinitLists");
            Priv.Call(form, "ShowFirstFrame");
            return form;
        }

        static string Label(WELDEFEN.App.RailInspect.FormMain form) { return Priv.Get<Abeo.Controls.FlatLabel>(form, "lbVideo").Text; }
        static void Click(object form, string handler) { Priv.Call(form, handler, null, EventArgs.Empty); }

        [Fact]
        public void SettingsLoadTheVideosAndCalibrationAndShowTheFirstFrame()
        {
            using (var form = OpenProject(true))
            {
                Assert.Equal(new[] { "a.mp4", "b.mp4" }, Global.Prj.VideoFileNames.Select(Path.GetFileName).OrderBy(x => x));
                Assert.True(Global.Prj.Calibrated);
                Assert.Equal(640, Global.CurrentImg.Width);
                Assert.Contains("[1/2]", Label(form));
                Assert.EndsWith("00:00:00.000", Label(form));
            }
        }

        [Fact]
        public void VideoButtonsAndSliderMoveThroughVideosAndFrames()
        {
            using (var form = OpenProject(false))
            {
                var videos = Global.Prj.Videos;
                Click(form, "btNextFrame_Click");
                Assert.Equal(1, videos.CurrentVideoCap.FrameIndex);
                Click(form, "btNextVideo_Click");
                Assert.Equal(1, videos.CrrVideoIdx);
                Priv.Call(form, "vidProgress_ValueChangedEvent", 50m);
                Assert.Equal(videos.CurrentVideo.FrameCount / 2, videos.CurrentVideoCap.FrameIndex);
                Assert.Contains("[2/2] " + videos.CurrentVideo.FileName, Label(form));
                Assert.EndsWith(videos.CurrentTimeString, Label(form));
                Click(form, "btPrevVideo_Click");
                Assert.Equal(0, videos.CrrVideoIdx);
                Click(form, "btLastVideo_Click");
                Assert.Equal(1, videos.CrrVideoIdx);
                Click(form, "btFirstVideo_Click");
                Assert.Contains("[1/2]", Label(form));
            }
        }

        [Fact]
        public void ASavedProjectOpensWithItsSettingsAndFrame()
        {
            using (var form = OpenProject(true))
            {
                var path = Path.Combine(Render.Folder, "project.json");
                Global.Prj.ROIs[0].RefPoint = new Point2f(260, 280);
                Global.Prj.FloorSegments.Add(new FloorSegment { StartTime = 10, Duration = 2.5 });
                Global.Prj.Results.Add(new SimpleFrameResult { F = 4, Vals = new List<MeasureValue> { new MeasureValue { K = "W", V = 8 } } });
                Global.Prj.ErrorResults.Add(new ErrorSegment { SF = 8, ET = 1200 });
                JsonUtils.ToJson(Global.Prj).Save(path);
                var text = File.ReadAllText(path);
                Assert.DoesNotContain("CamModel", text);
                Assert.DoesNotContain("VideoFileNames", text);
                Global.Prj = JsonUtils.Read<ProjectData>(Json.ReadFromFile(path));
                Assert.Equal(new Point2f(260, 280), Global.Prj.ROIs[0].RefPoint);
                Assert.Equal(12.5, Global.Prj.FloorSegments.Single().EndTime);
                Assert.Equal(8, Global.Prj.Results.Single().Vals.Single().V);
                Assert.Equal(1200, Global.Prj.ErrorResults.Single().ET);
                Global.Prj.Init();
                Priv.Call(form, "ShowFirstFrame");
                Assert.Equal(VideoDir.Value, Global.Prj.VideoDirectory);
                Assert.True(Global.Prj.Calibrated);
                Assert.Equal(new[] { "L", "R" }, Global.Prj.ROIs.Select(x => x.Name));
                Assert.Equal(new Point2f(388, 320), Global.Prj.ROIs[1].ROI.P2);
                Assert.Equal(130, Global.Prj.Measures.Single().MaxValue);
                Assert.Equal(2, Global.Prj.Videos.Count);
                Assert.NotNull(Global.CurrentImg);
            }
        }

        [Fact]
        public void MeasuresAreInPixelsWithoutCalibrationAndInMillimetresOrInchesWithIt()
        {
            using (OpenProject(false))
            {
                var ok = Processing.Inspect(Ok.Value, true).Measures.Single();
                Assert.Equal("px", ok.Unit);
                Assert.InRange(ok.Value, 118, 122);
                Assert.True(ok.OK);
                var low = Processing.Inspect(Low.Value, true).Measures.Single();
                Assert.InRange(low.Value, 104, 109);
                Assert.False(low.OK);

                Global.Prj.CameraCalibrationDataFile = CalibFile.Value;
                Global.Prj.Init();
                var mm = Processing.Inspect(Ok.Value, true).Measures.Single();
                Assert.Equal("mm", mm.Unit);
                var truth = new CameraModel { Fx = Render.Fx, Fy = Render.Fy, Cx = Render.Cx, Cy = Render.Cy, K1 = Render.K1 }.Triangulate(new[] { mm.P0, mm.P1 }, Global.Prj.LaserPlane);
                Assert.Equal(truth[0].Distance(truth[1]), mm.Value, 3);
                Global.Prj.Unit = ProjectData.MeasurementUnit.Inch;
                var inch = Processing.Inspect(Ok.Value, true).Measures.Single();
                Assert.Equal("in", inch.Unit);
                Assert.Equal(mm.Value * 0.0393701, inch.Value, 4);
            }
        }

        [Fact]
        public void AWrongPathInTheSettingsIsLogged()
        {
            using (OpenProject(false))
            {
                Global.Prj.FloorImageFile = Path.Combine(Render.Folder, "missing.png");
                Global.Prj.Init();
                Assert.StartsWith("Error: File does not exist!", LogCapture.Instance.Lines.Last());
            }
        }

        [Fact]
        public void TheRoiNameDialogListsTheProjectRois()
        {
            using (OpenProject(false))
            using (var dlg = new WELDEFEN.App.RailInspection.UI.DialogROINameSelector())
            {
                var list = Priv.Get<Abeo.Controls.FlatListBox>(dlg, "lbNames");
                Assert.Equal(new object[] { "L", "R" }, list.Items.Cast<object>());
                list.SelectedIndex = 1;
                Click(dlg, "btOK_Click");
                Assert.Equal("R", dlg.SelectedROIName);
            }
        }
    
        static Abeo.Controls.AdvancedImageView.MouseEventArgs At(float x, float y, int delta = 0)
        {
            return new Abeo.Controls.AdvancedImageView.MouseEventArgs { Button = MouseButtons.Left, X = x, Y = y, Delta = delta };
        }

        [Fact]
        public void ADrawnRoiIsAddedAfterItsDialogAndRemovedAfterAConfirmation()
        {
            using (var form = OpenProject(false))
            {
                var list = Priv.Get<Abeo.Controls.FlatListBox>(form, "lbROI");
                Priv.Call(form, "imgView_MouseDown", null, At(100, 330));
                Priv.Call(form, "imgView_MouseMove", null, At(200, 330));
                for (int i = 0; i < 12; i++) Priv.Call(form, "imgView_MouseWheel", null, At(200, 330, -120));
                Priv.Answer(DialogResult.OK, () => Click(form, "btAddROI_Click"), o => ((MeasureRegion)o).Name = "Base");
                var roi = Global.Prj.ROIs.Last();
                Assert.Equal("Base", roi.Name);
                Assert.Equal(new Point2f(200, 330), roi.ROI.P2);
                Assert.Equal(40, roi.ROI.Width);
                Assert.Equal(new object[] { "L", "R", "Base" }, list.Items.Cast<object>().Select(x => x.ToString()));
                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.No, () => Click(form, "btRemoveROI_Click"));
                Assert.Equal(3, Global.Prj.ROIs.Count);
                Priv.Answer(DialogResult.Yes, () => Click(form, "btRemoveROI_Click"));
                Assert.Equal(new[] { "R", "Base" }, Global.Prj.ROIs.Select(x => x.Name));
            }
        }

        [Fact]
        public void TheReferenceShiftsTheRoisThatNameAShiftSource()
        {
            using (var form = OpenProject(false))
            {
                Global.Prj.ROIs[1].X_ShiftSource = "L";
                Global.CurrentImg = Ok.Value;
                Click(form, "btReference_Click");
                Assert.InRange(Global.Prj.ROIs[0].RefPoint.X, 259, 261);
                var moved = Processing.Inspect(Render.Rail(100, 15), true);
                Assert.InRange(moved.Stripes[1].ROI.P1.X - 372, 14, 16);
                Assert.InRange(moved.Measures.Single().Value, 118, 122);
            }
        }

        [Fact]
        public void MeasuresAreAddedEditedAndRemovedThroughTheirDialogs()
        {
            using (var form = OpenProject(false))
            {
                var list = Priv.Get<Abeo.Controls.FlatListBox>(form, "lbMeasure");
                Priv.Answer(DialogResult.OK, () => Click(form, "btAddMeasure_Click"), o => { var m = (Measure)o; m.Name = "H"; m.Source = "R"; m.Target = "L"; m.MaxValue = 200; });
                Assert.Equal("H (R <-X-> L)", list.Items[1].ToString());
                list.SelectedIndex = 1;
                Priv.Answer(DialogResult.OK, () => Click(form, "lbMeasure_DoubleClick"), o => ((Measure)o).Direction = Direction.Y);
                Assert.Equal("H (R <-Y-> L)", list.Items[1].ToString());
                Priv.Answer(DialogResult.Yes, () => Click(form, "btRemoveMeasure_Click"));
                Assert.Equal("W", Global.Prj.Measures.Single().Name);
                Priv.Answer(DialogResult.Cancel, () => Click(form, "btAddMeasure_Click"));
                Assert.Single(Global.Prj.Measures);
            }
        }

        [Fact]
        public void InspectionMergesTheFailingFramesIntoErrorSegmentsAndGoesToThem()
        {
            using (var form = OpenProject(false))
            {
                Global.Prj.InspectionFrameSkip = 1;
                Click(form, "btInspect_Click");
                int a = Global.Prj.Videos.GetFileNames().ToList().IndexOf("a.mp4");
                Assert.Equal(15, Global.Prj.Results.Count);
                var seg = Global.Prj.ErrorResults.Single();
                Assert.Equal(new[] { a, 8, 12 }, new[] { seg.V, seg.SF, seg.EF });
                Assert.Equal(400, seg.ET - seg.ST);
                var errors = Priv.Get<Abeo.Controls.FlatListBox>(form, "lbError");
                errors.SelectedIndex = 0;
                Click(form, "lbError_DoubleClick");
                Assert.Equal(a, Global.Prj.Videos.CrrVideoIdx);
                Assert.Equal(8, Global.Prj.Videos.CurrentVideoCap.FrameIndex);

                Global.Prj.ErrorFragmentMergeTimeMs = 150;
                Click(form, "btInspect_Click");
                Assert.Equal(new[] { 8, 10, 12 }, Global.Prj.ErrorResults.Select(x => x.SF));
            }
        }

        [Fact]
        public void AFrameThatFailsIsLoggedAndTheInspectionGoesOn()
        {
            using (var form = OpenProject(false))
            {
                Global.Prj.ROIs.Add(new MeasureRegion { Name = "Broken" });
                Click(form, "btInspect_Click");
                Assert.Contains(LogCapture.Instance.Lines, l => l.StartsWith("Error: [0, 0] "));
                Assert.Contains(LogCapture.Instance.Lines, l => l.StartsWith("Error: [1, 0] "));
            }
        }

        [Fact]
        public void TheFloorShowsTheSegmentsAndTheCurrentPosition()
        {
            using (var form = OpenProject(false))
            {
                var floor = Path.Combine(Render.Folder, "floor.png");
                new Image(200, 150, 3).ToBitmap().Save(floor);
                Global.Prj.FloorImageFile = floor;
                Global.Prj.Init();
                Priv.Answer(DialogResult.OK, () => Click(form, "btAddFloorSegment_Click"), o => { var s = (FloorSegment)o; s.P0 = new Point2f(20, 20); s.P1 = new Point2f(120, 20); s.Duration = 2; });
                Priv.Answer(DialogResult.OK, () => Click(form, "btAddFloorSegment_Click"), o =>
                {
                    var s = (FloorSegment)o;
                    Assert.Equal(new Point2f(120, 20), s.P0);
                    Assert.Equal(2, s.StartTime);
                    s.P1 = new Point2f(120, 120);
                    s.Duration = 2;
                });
                Global.Prj.Videos.Goto(0, 5);
                Priv.Call(form, "ShowCurrentFrame");
                var view = (System.Drawing.Bitmap)Priv.Get<Abeo.Controls.Roundable.RoundImageView>(form, "imgFloor").Image;
                Assert.Equal(System.Drawing.Color.Lime.ToArgb(), view.GetPixel(45, 20).ToArgb());
                Assert.Equal(System.Drawing.Color.Magenta.ToArgb(), view.GetPixel(120, 60).ToArgb());
            }
        }
    }
}
