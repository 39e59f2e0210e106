/*
 * Drives the screens of rail inspection v1 directly, through private handlers and mouse event
 * arguments, with dialogs answered by the shared timer helper. Reset puts fresh objects in the
 * static globals that every screen reads and writes, so each test starts from an empty session.
 * Helpers draw regions on the Detector screen, adjust their width with wheel steps, name them, and
 * add the W measurement from L to R. The tests cover screen switching and the side menu, closing
 * prompts, opened videos, editing regions, measurements and shifts, units from a calibration file,
 * saved configuration, floor checkpoints and the log screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Math;
using LotusAPI.MV;
using RailInspectionCalib;
using WELDEFEN.App.RailInspection.UI;
using Xunit;
using V1 = WELDEFEN.App.RailInspection;

namespace RailInspection.Tests
{
    /// <summary>Rail inspection v1 (002): screens, Detector, calibration, settings, configuration, floor and log.</summary>
    public class RailInpsectionTests
    {
        /// <summary>
        /// Runs before every test, since xUnit builds a new instance each time.
        /// </summary>
        public RailInpsectionTests() { Reset(); }

        /// <summary>A fresh v1 session: no configuration, videos, settings or calibration.</summary>
        internal static void Reset()
        {
            // Touching the capture logger registers it before any screen logs.
            GC.KeepAlive(LogCapture.Instance);
            V1.Global.Data = new V1.Data();
            V1.Global.Videos = new WELDEFEN.App.RailInspect.VideoList();
            V1.Global.Setting = new V1.Global.MySetting();
            // Clearing the camera and laser plane leaves the session uncalibrated.
            V1.Global.CamModel = null;
            V1.Global.LaserPlane = null;
            WELDEFEN.App.RailInspect.Global.Prj = null;
        }

        /// <summary>
        /// Builds the image view's own mouse event arguments, so handlers can be called without
        /// real input.
        /// </summary>
        internal static Abeo.Controls.AdvancedImageView.MouseEventArgs At(float x, float y, MouseButtons button = MouseButtons.Left, int delta = 0)
        {
            return new Abeo.Controls.AdvancedImageView.MouseEventArgs { Button = button, X = x, Y = y, Delta = delta };
        }

        /// <summary>Draws a region on the Detector screen, the wheel down to the least width and up to 40, and adds it under the name.</summary>
        internal static void AddRoi(RoiSettingUI ui, string name, float x1, float y1, float x2, float y2)
        {
            // Pressing at the first point and moving to the second draws the region.
            Priv.Call(ui, "ImgView_MouseDown", null, At(x1, y1));
            Priv.Call(ui, "ImgView_MouseMove", null, At(x2, y2));
            // Twenty wheel steps of −120 come first, then six of +120.
            for (int i = 0; i < 26; i++) Priv.Call(ui, "ImgView_MouseWheel", null, At(x2, y2, MouseButtons.None, i < 20 ? -120 : 120));
            // The region is named in the add dialog's property grid.
            Priv.Answer(DialogResult.OK, () => Priv.Click(ui, "btAdd_Click"), o => ((V1.MeasureRegion)o).Name = name);
        }

        /// <summary>The head edges L and R and the head width measurement W on the Detector screen.</summary>
        internal static RoiSettingUI DetectorWithHeadWidth()
        {
            // The Detector screen is given a rendered rail image.
            var ui = new RoiSettingUI { Image = Render.Rail(100) };
            // L is drawn from (252, 320) to (268, 240) and R from (372, 240) to (388, 320).
            AddRoi(ui, "L", 252, 320, 268, 240);
            AddRoi(ui, "R", 372, 240, 388, 320);
            // W is measured from L to R, with 115 to 125 as its limits.
            Priv.Answer(DialogResult.OK, () => Priv.Click(ui, "btAddMeasurement_Click"), o => { var m = (V1.Measurement)o; m.Name = "W"; m.Source = "L"; m.Target = "R"; m.MinValue = 115; m.MaxValue = 125; });
            return ui;
        }

        [Fact]
        public void ScreensSwitchAndTheSideMenuFollowsThem()
        {
            using (var form = new FormMain())
            {
                // A control reports Visible as true only once its parent form is shown, so the
                // button checks need the form on screen.
                form.Show();
                var panel = Priv.Get<Abeo.Controls.FlatPanel>(form, "panel_Main");
                Priv.Get<Abeo.Controls.FlatExclusiveCheckedButton>(form, "btDetectorConfigs").PerformClick();
                Assert.Same(Priv.Get<RoiSettingUI>(form, "_uiRoiSetting"), panel.Controls[0]);
                Assert.True(Priv.Get<Abeo.Controls.FlatButton>(form, "bt_OpenCalibFile").Visible);
                Assert.False(Priv.Get<Abeo.Controls.FlatButton>(form, "bt_OpenFile").Visible);
                Priv.Get<Abeo.Controls.FlatExclusiveCheckedButton>(form, "btFloorView").PerformClick();
                Assert.Same(Priv.Get<FloorConfigUI>(form, "_uiFloorConfig"), panel.Controls[0]);
                Assert.True(Priv.Get<Abeo.Controls.FlatButton>(form, "bt_OpenFloorImage").Visible);
                Assert.False(Priv.Get<Abeo.Controls.FlatButton>(form, "bt_OpenCalibFile").Visible);

                var menu = Priv.Get<Abeo.Controls.FlatPanel>(form, "panel_SideMenu");
                var animator = Priv.Get<Abeo.Controls.ZeroCode.ResizeAnimator>(form, "animator_SideMenu");
                Priv.Get<Abeo.Controls.Roundable.RoundButton>(form, "bt_SideMenu").Checked = true;
                // Waits for the resize animation before reading the width: 200 open, 0 closed.
                Priv.WaitWhile(() => animator.Busy);
                Assert.Equal(200, menu.Width);
                Priv.Get<Abeo.Controls.Roundable.RoundButton>(form, "bt_SideMenu").Checked = false;
                Priv.WaitWhile(() => animator.Busy);
                Assert.Equal(0, menu.Width);
            }
        }

        [Fact]
        public void EachProgramAsksBeforeItCloses()
        {
            foreach (var form in new Form[] { new FormCalib(), new FormMain(), new WELDEFEN.App.RailInspect.FormMain() })
            {
                form.Show();
                // Close is run inside Answer because the prompt it raises is modal; No keeps the
                // form open and Yes disposes it.
                Priv.Answer(DialogResult.No, form.Close);
                Assert.True(form.Visible);
                Priv.Answer(DialogResult.Yes, form.Close);
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void OpenedVideosShowTheirMeasuredFramesOnHome()
        {
            using (var form = new FormMain())
            {
                DetectorWithHeadWidth().Dispose();
                var home = HomeInspectionTests.OpenVideos(form);
                Assert.Equal(new[] { "a.mp4", "b.mp4" }, V1.Global.Videos.GetFileNames());
                // The only result on the shown frame is between 118 and 122, inside W's limits.
                Assert.InRange(HomeInspectionTests.Results(home).Single().Value, 118, 122);
                Assert.InRange(Priv.Pixels(HomeInspectionTests.View(home), Priv.Lime), 100, int.MaxValue);
                Priv.Click(home, "btNextVideo_Click");
                Priv.Call(home, "vidProgress_ValueChangedEvent", 50m);
                var label = Priv.Get<Abeo.Controls.FlatLabel>(home, "lbVideo");
                // Slider value 50 on the second video shows 2.500 s in the label.
                Assert.Equal("[2/2] b.mp4  00:00:02.500", label.Text);
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btOpen_Click"), file: RailInspectTests.VideoDir.Value + "/b.mp4");
                // Opening a single file replaces the list, so the label shows one video at its
                // start.
                Assert.Equal("[1/1] b.mp4  00:00:00.000", label.Text);
            }
        }

        [Fact]
        public void RoisAreDrawnAddedRenamedMovedAndRemoved()
        {
            using (var ui = DetectorWithHeadWidth())
            {
                var list = Priv.Get<ListBox>(ui, "lbROI");
                // After the wheel steps the first region is 40 wide.
                Assert.Equal(40, V1.Global.Regions[0].Region.Width);
                Priv.Call(ui, "ImgView_MouseDown", null, At(300, 225));
                Priv.Call(ui, "ImgView_MouseMove", null, At(340, 225));
                // Cancelling the add dialog leaves just the two regions.
                Priv.Answer(DialogResult.Cancel, () => Priv.Click(ui, "btAdd_Click"));
                Assert.Equal(2, list.Items.Count);
                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "lbROI_MouseDoubleClick", null, null), o => ((V1.MeasureRegion)o).Name = "R");
                // Renaming L to R, a name already used, leaves it as L.
                Assert.Equal("L", V1.Global.Regions[0].Name);
                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "lbROI_MouseDoubleClick", null, null), o => ((V1.MeasureRegion)o).Name = "Left");
                // Renaming the region also updates the measurement that uses it as its source.
                Assert.Equal("Left", V1.Global.Measurements[0].Source);

                var p1 = V1.Global.Regions[0].Region.P1;
                Priv.Call(ui, "ImgView_MouseDown", null, At(260, 280, MouseButtons.Middle));
                // A middle-button drag by (10, 5) moves the region's first corner by the same
                // amount.
                Priv.Call(ui, "ImgView_MouseMove", null, At(270, 285, MouseButtons.Middle));
                Assert.Equal(p1 + new Point2f(10, 5), V1.Global.Regions[0].Region.P1);

                Priv.Answer(DialogResult.Yes, () => Priv.Click(ui, "btRemove_Click"));
                Assert.Equal(new[] { "R" }, V1.Global.Regions.Select(x => x.Name));
                Priv.Answer(DialogResult.Yes, () => Priv.Click(ui, "btClear_Click"));
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void MeasurementsAndRoiShiftsAreAddedEditedAndRemoved()
        {
            using (var ui = DetectorWithHeadWidth())
            {
                var measures = Priv.Get<ListBox>(ui, "lbMeasurement");
                // The text shows the name, both regions, the 0.5 figure and the direction, which
                // changes from X to Y below.
                Assert.Equal("W [L](0.5)<--X-->[R]", measures.Items[0].ToString());
                measures.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Priv.Click(ui, "lbMeasurement_DoubleClick"), o => ((V1.Measurement)o).Direction = WELDEFEN.App.RailInspect.Direction.Y);
                Assert.Equal("W [L](0.5)<--Y-->[R]", measures.Items[0].ToString());
                Priv.Answer(DialogResult.OK, () => Priv.Click(ui, "btAddROIShift_Click"), o => { var s = (V1.RoiShiftInfo)o; s.Source = "L"; s.Target = "R"; });
                Assert.Equal("[L](0.5)--Shift Dx--> [R]", Priv.Get<ListBox>(ui, "lbROIShift").Items[0].ToString());
                Priv.Answer(DialogResult.Yes, () => Priv.Click(ui, "btClearAllROIShift_Click"));
                measures.SelectedIndex = 0;
                // After all shifts are cleared, removing the measurement leaves both lists empty.
                Priv.Answer(DialogResult.Yes, () => Priv.Click(ui, "btRemoveMeasurement_Click"));
                Assert.Empty(V1.Global.RoiShifts);
                Assert.Empty(V1.Global.Measurements);
            }
        }

        [Fact]
        public void TheCalibrationFileTurnsTheValuesIntoMillimetresAndTheSettingsIntoInches()
        {
            using (var form = new FormMain())
            {
                DetectorWithHeadWidth().Dispose();
                var home = HomeInspectionTests.OpenVideos(form);
                // The calibration file saved by the calibration tests is opened here.
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "bt_OpenCalibFile_Click"), file: CalibrationTests.CalibFile.Value);
                Assert.Contains("Debug: Loading calibration data...", LogCapture.Instance.Lines);
                home.ProcessCurrentFrame();
                var mm = HomeInspectionTests.Results(home).Single().Value;
                // With the calibration loaded the value is in millimetres, within 0.5 of the
                // render's laser distance between (260, 280) and (380, 280).
                Assert.InRange(mm - Render.LaserDistance(260, 280, 380, 280), -0.5, 0.5);
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "bt_Settings_Click"), o => ((V1.Global.MySetting)o).Unit.Value = V1.Global.MeasurementUnit.Inch);
                home.ProcessCurrentFrame();
                // Switching to inches scales the value by 0.0393701, which is 1 / 25.4, checked to
                // six decimals.
                Assert.Equal(mm * 0.0393701, HomeInspectionTests.Results(home).Single().Value, 6);
            }
        }

        [Fact]
        public void ASavedConfigurationOpensInANewSession()
        {
            using (var form = new FormMain())
            {
                DetectorWithHeadWidth().Dispose();
                var detector = Priv.Get<RoiSettingUI>(form, "_uiRoiSetting");
                Priv.Answer(DialogResult.OK, () => Priv.Click(detector, "btAddROIShift_Click"), o => { var s = (V1.RoiShiftInfo)o; s.Source = "L"; s.Target = "R"; s.ShiftType = V1.RoiShiftType.Dy; });
                var floor = Path.Combine(Render.Folder, "floor1.png");
                // A blank 100 × 80 image is written as the floor file.
                new Image(100, 80, 3).ToBitmap().Save(floor);
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "bt_OpenFloorImage_Click"), file: floor);
                Priv.Answer(DialogResult.OK, () => Priv.Call(Priv.Get<FloorConfigUI>(form, "_uiFloorConfig"), "ImgView_MouseDown", null, At(5, 6)));
                var path = Path.Combine(Render.Folder, "config.json");
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "btSave_Click"), file: path);

                // Reset empties the globals while the form and its screens stay, so the reopened
                // configuration must fill the existing Detector list again.
                Reset();
                Priv.Answer(DialogResult.OK, () => Priv.Click(form, "bt_OpenConfig_Click"), file: path);
                Assert.Equal(new[] { "L", "R" }, Priv.Get<ListBox>(detector, "lbROI").Items.Cast<object>().Select(x => x.ToString()));
                // R's second corner comes back as drawn, (388, 320).
                Assert.Equal(new Point2f(388, 320), V1.Global.Regions[1].Region.P2);
                Assert.Equal("W", V1.Global.Measurements.Single().Name);
                Assert.Equal(V1.RoiShiftType.Dy, V1.Global.RoiShifts.Single().ShiftType);
                Assert.Equal(new Point2f(5, 6), V1.Global.CheckPoints.Single().Position);
                Assert.Equal(100, V1.Global.Floor.Image.Width);
            }
        }

        [Fact]
        public void FloorCheckPointsAreAddedEditedAndRemovedOnTheFloorImage()
        {
            using (var ui = new FloorConfigUI())
            {
                V1.Global.Floor.Image = new Image(200, 150, 3);
                // P1 at (20, 140) keeps time 0, and P2 at (180, 140) is given time 10.
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "ImgView_MouseDown", null, At(20, 140)));
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "ImgView_MouseDown", null, At(180, 140)), o => ((V1.CheckPoint)o).Time = 10);
                Assert.Equal(new[] { "P1 [0.0s]", "P2 [10.0s]" }, V1.Global.CheckPoints.Select(x => x.ToString()));
                // Time 5 is halfway from 0 to 10, so the position is halfway from x 20 to x 180:
                // 20 + 0.5 × 160 = 100.
                Assert.Equal(new Point2f(100, 140), V1.Global.Floor.FindPos(5));
                var list = Priv.Get<Abeo.Controls.FlatListBox>(ui, "lbCheckPoints");
                list.SelectedIndex = 1;
                // Renaming the selected second checkpoint keeps its time in the list text.
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "lbCheckPoints_MouseDoubleClick", null, null), o => ((V1.CheckPoint)o).Name = "End");
                Assert.Equal("End [10.0s]", list.Items[1].ToString());
                Priv.Answer(DialogResult.Yes, () => Priv.Click(ui, "btRemove_Click"));
                Assert.Single(V1.Global.CheckPoints);
                Priv.Answer(DialogResult.Yes, () => Priv.Click(ui, "btClear_Click"));
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void TheLogScreenShowsTheSessionsLines()
        {
            using (var ui = new LogUI())
            {
                Logger.Info("a line for the LOG screen");
                // The log screen shows a line logged after it was created.
                Assert.Contains("a line for the LOG screen", Priv.Get<LotusAPI.Controls.LogView>(ui, "logView").Text);
            }
        }
    }
}
