/*
 * Runs the Home screen's inspection over the two videos of a directory and checks what it leaves
 * in the shared global state and on screen. Each test starts from a reset session; the measurement
 * comes from the Detector screen helper, whose regions and W measurement stay in the globals after
 * that screen is disposed. A run opens the directory through the side menu, clicks Start and pumps
 * messages until the inspection timer stops. The tests then read each video's series and errors,
 * the error list, the floor marker and the two CSV reports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
    /// <summary>Rail inspection v1 (002): the Home screen's inspection run, floor and report.</summary>
    public class HomeInspectionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the reset runs before every test here.
        /// </summary>
        public HomeInspectionTests() { RailInpsectionTests.Reset(); }

        /// <summary>Home after the side menu's "Open video directory" on a.mp4 and b.mp4.</summary>
        internal static HomeUI OpenVideos(FormMain form)
        {
            // The folder dialog is answered with the directory that holds a.mp4 and b.mp4.
            Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btOpenMultiple_Click"), file: RailInspectTests.VideoDir.Value);
            return Priv.Get<HomeUI>(form, "_uiHome");
        }

        internal static IEnumerable<V1.MeasurementResult> Results(HomeUI home) { return Priv.Get<Abeo.Controls.FlatListBox>(home, "lbResults").Items.Cast<V1.MeasurementResult>(); }
        /// <summary>
        /// The bitmap is read from the image view's private _bmp field.
        /// </summary>
        internal static Bitmap View(HomeUI home) { return Priv.Get<Bitmap>(Priv.Get<Abeo.Controls.AdvancedImageView>(home, "imgView"), "_bmp"); }

        static void Run(HomeUI home)
        {
            Priv.Click(home, "btStart_Click");
            var timer = Priv.Get<Timer>(home, "timerInspection");
            // Returns once the timer has stopped, or fails after a minute.
            Priv.WaitWhile(() => timer.Enabled);
        }

        [Fact]
        public void TheRunFillsEachVideosSeriesAndErrorsAndAnErrorLeadsToItsFrame()
        {
            using (var form = new FormMain())
            {
                // The Detector screen is needed only to add L, R and W; the globals keep them
                // after it is disposed.
                RailInpsectionTests.DetectorWithHeadWidth().Dispose();
                var home = OpenVideos(form);
                Run(home);
                var a = V1.Global.Videos.VideoFiles[0];
                var b = V1.Global.Videos.VideoFiles[1];
                Assert.Equal(new[] { "W", "W_Error" }, a.GraphSeries.Select(x => x.Name));
                Assert.Equal(10, a.GraphSeries[0].Count);
                // The three error points at 0.8, 1.0 and 1.2 pair with frames 8, 10 and 12 in the
                // error list.
                Assert.Equal(new[] { 0.8f, 1.0f, 1.2f }, a.GraphSeries[1].Points.Select(p => (float)Math.Round(p.X, 3)));
                Assert.Equal(new[] { 8, 10, 12 }, a.ErrorList.Select(x => x.FrameIndex));
                Assert.Equal(new[] { 2.0f, 2.2f, 2.4f, 2.6f, 2.8f }, b.GraphSeries[0].Points.Select(p => (float)Math.Round(p.X, 3)));
                Assert.Empty(b.ErrorList);

                var errors = Priv.Get<Abeo.Controls.FlatListBox>(home, "lbErrors");
                Assert.Equal(3, errors.Items.Count);
                errors.SelectedIndex = 1;
                // Double-clicking the second error moves the video to its frame, 10.
                Priv.Click(home, "lbErrors_DoubleClick");
                Assert.Equal(10, V1.Global.Videos.CurrentFrameIndex);

                // A new Start clears the last run's errors before Stop halts the timer.
                Priv.Click(home, "btStart_Click");
                Priv.Click(home, "btStop_Click");
                Assert.False(Priv.Get<Timer>(home, "timerInspection").Enabled);
                Assert.Empty(a.ErrorList);
                Assert.Empty(errors.Items);
            }
        }

        [Fact]
        public void AMeasurementWhoseTargetHasNoStripeFailsAndTheRunGoesOn()
        {
            using (var form = new FormMain())
            using (var detector = RailInpsectionTests.DetectorWithHeadWidth())
            {
                // Region T at y 225 has no stripe under it.
                RailInpsectionTests.AddRoi(detector, "T", 300, 225, 340, 225);
                Priv.Answer(DialogResult.OK, () => Priv.Click(detector, "btAddMeasurement_Click"), o => { var m = (V1.Measurement)o; m.Name = "H"; m.Source = "L"; m.Target = "T"; });
                Run(OpenVideos(form));
                var a = V1.Global.Videos.VideoFiles[0];
                // Measurement H fails on frames 8, 10 and 12 with the value −1.
                Assert.Equal(new[] { 8, 10, 12 }, a.ErrorList.FindAll(x => x.Value == -1 && x.Measurement.Name == "H").Select(x => x.FrameIndex));
                // The failures do not end the run: both videos still give all their W points, 10
                // and 5.
                Assert.Equal(10, a.GraphSeries[0].Count);
                Assert.Equal(5, V1.Global.Videos.VideoFiles[1].GraphSeries[0].Count);
            }
        }

        [Fact]
        public void HomeMarksTheFloorPositionOfTheCurrentTime()
        {
            using (var form = new FormMain())
            {
                var home = OpenVideos(form);
                V1.Global.Floor.Image = new Image(200, 150, 3);
                var floor = Priv.Get<FloorConfigUI>(form, "_uiFloorConfig");
                // Checkpoint one at (20, 20) keeps its default time; checkpoint two at (180, 20)
                // is given time 4.
                Priv.Answer(DialogResult.OK, () => Priv.Call(floor, "ImgView_MouseDown", null, RailInpsectionTests.At(20, 20)));
                Priv.Answer(DialogResult.OK, () => Priv.Call(floor, "ImgView_MouseDown", null, RailInpsectionTests.At(180, 20)), o => ((V1.CheckPoint)o).Time = 4);
                V1.Global.Setting.TimeOffset.Value = 0.5;
                // With the offset of 0.5 and the slider at 75, the expected marker sits at x 100,
                // halfway between the checkpoints at x 20 and x 180.
                Priv.Call(home, "vidProgress_ValueChangedEvent", 75m);
                var view = (Bitmap)Priv.Get<Abeo.Controls.Roundable.RoundImageView>(home, "imgFloor").Image;
                // The pixel checked lies just inside the lower edge of the lime circle.
                Assert.Equal(Color.Lime.ToArgb(), view.GetPixel(100, 20 + (int)V1.Global.Setting.CircleRadius - 2).ToArgb());
            }
        }

        [Fact]
        public void TheReportListsEachVideosErrorsByMeasurementAndEveryValue()
        {
            using (var form = new FormMain())
            {
                RailInpsectionTests.DetectorWithHeadWidth().Dispose();
                Run(OpenVideos(form));
                var path = Path.Combine(Render.Folder, "report.csv");
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "bt_SaveReport_Click"), file: path);
                var errors = File.ReadAllLines(path);
                Assert.Contains("Error count,3", errors);
                Assert.Contains("Measurement,L->R,,", errors);
                Assert.Contains(",1,", errors.Select(l => l.Substring(0, Math.Min(3, l.Length))));
                // The total report is written beside report.csv under the name report_TOTAL.csv.
                var total = File.ReadAllLines(Path.Combine(Render.Folder, "report_TOTAL.csv"));
                // One W header per video.
                Assert.Equal(2, total.Count(l => l == ",W,,"));
                // Value rows are those that start with a comma, have four fields and a digit next;
                // 15 of them are the 10 and 5 measured frames.
                Assert.Equal(15, total.Count(l => l.StartsWith(",") && l.Split(',').Length == 4 && char.IsDigit(l[1])));
            }
        }
    }
}
