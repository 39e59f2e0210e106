using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI.Math;
using WELDEFEN.App.RailInspection.UI;
using Xunit;
using Image = LotusAPI.MV.Image;
using V1 = WELDEFEN.App.RailInspection;

namespace RailInspection.Tests
{
    /// <summary>Rail inspection v1 (002): the Home screen's measurement, inspection run, floor and report.</summary>
    public class HomeInspectionTests
    {
        public HomeInspectionTests() { RailInpsectionTests.Reset(); }

        static readonly string[] Videos = { RailInspectTests.VideoDir.Value + "/a.mp4", RailInspectTests.VideoDir.Value + "/b.mp4" };

        static HomeUI HomeWithVideos(FormMain form = null)
        {
            RailInpsectionTests.DetectorWithHeadWidth().Dispose();
            var home = form == null ? new HomeUI() : Priv.Get<HomeUI>(form, "_uiHome");
            Priv.Call(home, "LoadVideos", new object[] { Videos });
            return home;
        }

        static void Run(HomeUI home)
        {
            Priv.Call(home, "btStart_Click", null, EventArgs.Empty);
            var timer = Priv.Get<Timer>(home, "timerInspection");
            while (timer.Enabled) Application.DoEvents();
        }

        [Fact]
        public void TheCurrentFrameIsMeasuredAndItsResultsListed()
        {
            using (var home = HomeWithVideos())
            {
                var result = (V1.MeasurementResult)Priv.Get<Abeo.Controls.FlatListBox>(home, "lbResults").Items.Cast<object>().Single();
                Assert.Equal("W", result.Measurement.Name);
                Assert.InRange(result.Value, 118, 122);
                Assert.Equal(0, result.Time);
            }
        }

        [Fact]
        public void TheRunFillsEachVideosSeriesAndErrorsAndAnErrorLeadsToItsFrame()
        {
            using (var home = HomeWithVideos())
            {
                Run(home);
                var a = V1.Global.Videos.VideoFiles[0];
                var b = V1.Global.Videos.VideoFiles[1];
                Assert.Equal(new[] { "W", "W_Error" }, a.GraphSeries.Select(x => x.Name));
                Assert.Equal(10, a.GraphSeries[0].Count);
                Assert.Equal(new[] { 0.8f, 1.0f, 1.2f }, a.GraphSeries[1].Points.Select(p => (float)Math.Round(p.X, 3)));
                Assert.Equal(new[] { 8, 10, 12 }, a.ErrorList.Select(x => x.FrameIndex));
                Assert.Equal(new[] { 2.0f, 2.2f, 2.4f, 2.6f, 2.8f }, b.GraphSeries[0].Points.Select(p => (float)Math.Round(p.X, 3)));
                Assert.Empty(b.ErrorList);

                var errors = Priv.Get<Abeo.Controls.FlatListBox>(home, "lbErrors");
                Assert.Equal(3, errors.Items.Count);
                errors.SelectedIndex = 1;
                Priv.Call(home, "lbErrors_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(10, V1.Global.Videos.CurrentFrameIndex);

                Priv.Call(home, "btStart_Click", null, EventArgs.Empty);
                Priv.Call(home, "btStop_Click", null, EventArgs.Empty);
                Assert.False(Priv.Get<Timer>(home, "timerInspection").Enabled);
                Assert.Empty(a.ErrorList);
                Assert.Empty(errors.Items);
            }
        }

        [Fact]
        public void HomeMarksTheFloorPositionOfTheCurrentTime()
        {
            using (var home = HomeWithVideos())
            {
                V1.Global.Floor.Image = new Image(200, 150, 3);
                V1.Global.CheckPoints.Add(new V1.CheckPoint { Position = new Point2f(20, 20), Time = 0 });
                V1.Global.CheckPoints.Add(new V1.CheckPoint { Position = new Point2f(180, 20), Time = 4 });
                V1.Global.Setting.TimeOffset.Value = 0.5;
                V1.Global.Videos.SetFrameIndex(15);
                home.ProcessCurrentFrame();
                var floor = (System.Drawing.Bitmap)Priv.Get<Abeo.Controls.Roundable.RoundImageView>(home, "imgFloor").Image;
                Assert.Equal(System.Drawing.Color.Lime.ToArgb(), floor.GetPixel(100, 20 + (int)V1.Global.Setting.CircleRadius - 2).ToArgb());
            }
        }

        [Fact]
        public void TheReportListsEachVideosErrorsByMeasurementAndEveryValue()
        {
            using (var form = new FormMain())
            {
                Run(HomeWithVideos(form));
                var path = Path.Combine(Render.Folder, "report.csv");
                Priv.Answer(DialogResult.OK, () => Priv.Call(form, "bt_SaveReport_Click", null, EventArgs.Empty), file: path);
                var errors = File.ReadAllLines(path);
                Assert.Contains("Error count,3", errors);
                Assert.Contains("Measurement,L->R,,", errors);
                Assert.Contains(",1,", errors.Select(l => l.Substring(0, Math.Min(3, l.Length))));
                var total = File.ReadAllLines(Path.Combine(Render.Folder, "report_TOTAL.csv"));
                Assert.Equal(2, total.Count(l => l == ",W,,"));
                Assert.Equal(15, total.Count(l => l.StartsWith(",") && l.Split(',').Length == 4 && char.IsDigit(l[1])));
            }
        }
    }
}
