using System;
using System.IO;
using System.Linq;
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
                JsonUtils.ToJson(Global.Prj).Save(path);
                var text = File.ReadAllText(path);
                Assert.DoesNotContain("CamModel", text);
                Assert.DoesNotContain("VideoFileNames", text);
                Global.Prj = JsonUtils.Read<ProjectData>(Json.ReadFromFile(path));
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
    }
}
