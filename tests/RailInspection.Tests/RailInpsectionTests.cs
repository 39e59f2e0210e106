using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Math;
using LotusAPI.MV;
using WELDEFEN.App.RailInspection.UI;
using Xunit;
using V1 = WELDEFEN.App.RailInspection;

namespace RailInspection.Tests
{
    /// <summary>Rail inspection v1 (002): screens, Detector, calibration, settings, configuration, floor and log.</summary>
    public class RailInpsectionTests
    {
        public RailInpsectionTests() { Reset(); }

        /// <summary>A fresh v1 session: no configuration, videos, settings or calibration.</summary>
        internal static void Reset()
        {
            GC.KeepAlive(LogCapture.Instance);
            V1.Global.Data = new V1.Data();
            V1.Global.Videos = new WELDEFEN.App.RailInspect.VideoList();
            V1.Global.Setting = new V1.Global.MySetting();
            V1.Global.CamModel = null;
            V1.Global.LaserPlane = null;
            WELDEFEN.App.RailInspect.Global.Prj = null;
        }

        static void Click(object o, string handler) { Priv.Call(o, handler, null, EventArgs.Empty); }

        static Abeo.Controls.AdvancedImageView.MouseEventArgs At(float x, float y, MouseButtons button = MouseButtons.Left, int delta = 0)
        {
            return new Abeo.Controls.AdvancedImageView.MouseEventArgs { Button = button, X = x, Y = y, Delta = delta };
        }

        /// <summary>Draws a region on the Detector screen and adds it under the name.</summary>
        internal static void AddRoi(RoiSettingUI ui, string name, float x1, float y1, float x2, float y2)
        {
            Priv.Call(ui, "ImgView_MouseDown", null, At(x1, y1));
            Priv.Call(ui, "ImgView_MouseMove", null, At(x2, y2));
            for (int i = 0; i < 12; i++) Priv.Call(ui, "ImgView_MouseWheel", null, At(x2, y2, MouseButtons.None, -120));
            Priv.Answer(DialogResult.OK, () => Click(ui, "btAdd_Click"), o => ((V1.MeasureRegion)o).Name = name);
        }

        /// <summary>The head edges L and R and the head width measurement W on the Detector screen.</summary>
        internal static RoiSettingUI DetectorWithHeadWidth()
        {
            var ui = new RoiSettingUI { Image = Render.Rail(100) };
            AddRoi(ui, "L", 252, 320, 268, 240);
            AddRoi(ui, "R", 372, 240, 388, 320);
            Priv.Answer(DialogResult.OK, () => Click(ui, "btAddMeasurement_Click"), o => { var m = (V1.Measurement)o; m.Name = "W"; m.Source = "L"; m.Target = "R"; m.MinValue = 115; m.MaxValue = 125; });
            return ui;
        }

        [Fact]
        public void ScreensSwitchAndTheSideMenuFollowsThem()
        {
            using (var form = new FormMain())
            {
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
                while (animator.Busy) Application.DoEvents();
                Assert.Equal(200, menu.Width);
                Priv.Get<Abeo.Controls.Roundable.RoundButton>(form, "bt_SideMenu").Checked = false;
                while (animator.Busy) Application.DoEvents();
                Assert.Equal(0, menu.Width);
            }
        }

        [Fact]
        public void ClosingAsksForAConfirmation()
        {
            var form = new FormMain();
            form.Show();
            Priv.Answer(DialogResult.No, form.Close);
            Assert.True(form.Visible);
            Priv.Answer(DialogResult.Yes, form.Close);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OpenedVideosShowTheirFramesOnHome()
        {
            using (var home = new HomeUI())
            {
                var dir = RailInspectTests.VideoDir.Value;
                Priv.Call(home, "LoadVideos", new object[] { new[] { dir + "/a.mp4", dir + "/b.mp4" } });
                Assert.Equal(640, V1.Global.SampleImage.Width);
                Click(home, "btNextVideo_Click");
                Assert.Equal(1, V1.Global.Videos.CrrVideoIdx);
                Priv.Call(home, "vidProgress_ValueChangedEvent", 50m);
                Assert.Equal(5, V1.Global.Videos.CurrentVideoCap.FrameIndex);
                Assert.EndsWith("b.mp4  00:00:02.500", Priv.Get<Abeo.Controls.FlatLabel>(home, "lbVideo").Text);
            }
        }

        [Fact]
        public void RoisAreDrawnAddedRenamedMovedAndRemoved()
        {
            using (var ui = DetectorWithHeadWidth())
            {
                var list = Priv.Get<ListBox>(ui, "lbROI");
                Assert.Equal(40, V1.Global.Regions[0].Region.Width);
                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "lbROI_MouseDoubleClick", null, null), o => ((V1.MeasureRegion)o).Name = "R");
                Assert.Equal("L", V1.Global.Regions[0].Name);
                list.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "lbROI_MouseDoubleClick", null, null), o => ((V1.MeasureRegion)o).Name = "Left");
                Assert.Equal("Left", V1.Global.Measurements[0].Source);

                var p1 = V1.Global.Regions[0].Region.P1;
                Priv.Call(ui, "ImgView_MouseDown", null, At(260, 280, MouseButtons.Middle));
                Priv.Call(ui, "ImgView_MouseMove", null, At(270, 285, MouseButtons.Middle));
                Assert.Equal(p1 + new Point2f(10, 5), V1.Global.Regions[0].Region.P1);

                Priv.Answer(DialogResult.Yes, () => Click(ui, "btRemove_Click"));
                Assert.Equal(new[] { "R" }, V1.Global.Regions.Select(x => x.Name));
                Priv.Answer(DialogResult.Yes, () => Click(ui, "btClear_Click"));
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void MeasurementsAndRoiShiftsAreAddedEditedAndRemoved()
        {
            using (var ui = DetectorWithHeadWidth())
            {
                var measures = Priv.Get<ListBox>(ui, "lbMeasurement");
                Assert.Equal("W [L](0.5)<--X-->[R]", measures.Items[0].ToString());
                measures.SelectedIndex = 0;
                Priv.Answer(DialogResult.OK, () => Click(ui, "lbMeasurement_DoubleClick"), o => ((V1.Measurement)o).Direction = WELDEFEN.App.RailInspect.Direction.Y);
                Assert.Equal("W [L](0.5)<--Y-->[R]", measures.Items[0].ToString());
                Priv.Answer(DialogResult.OK, () => Click(ui, "btAddROIShift_Click"), o => { var s = (V1.RoiShiftInfo)o; s.Source = "L"; s.Target = "R"; });
                Assert.Equal("[L](0.5)--Shift Dx--> [R]", Priv.Get<ListBox>(ui, "lbROIShift").Items[0].ToString());
                Priv.Answer(DialogResult.Yes, () => Click(ui, "btClearAllROIShift_Click"));
                measures.SelectedIndex = 0;
                Priv.Answer(DialogResult.Yes, () => Click(ui, "btRemoveMeasurement_Click"));
                Assert.Empty(V1.Global.RoiShifts);
                Assert.Empty(V1.Global.Measurements);
            }
        }

        [Fact]
        public void TheCalibrationFileTurnsTheValuesIntoMillimetresOrInches()
        {
            using (DetectorWithHeadWidth())
            {
                Image gray = null, viz = Render.Rail(100);
                var px = V1.Global.Data.Measure(Render.Rail(100), ref gray, ref viz).Single();
                Assert.InRange(px.Value, 118, 122);
                Assert.True(px.OK);
                var json = Json.ReadFromFile(RailInspectTests.CalibFile.Value);
                V1.Global.CamModel = JsonUtils.Read<CameraModel>(json["CameraModel"]);
                V1.Global.LaserPlane = JsonUtils.Read<Plane3f>(json["LaserPlane"]);
                var mm = V1.Global.Data.Measure(Render.Rail(100), ref gray, ref viz).Single();
                Assert.InRange(mm.Value, 50, 70);
                V1.Global.Setting.Unit.Value = V1.Global.MeasurementUnit.Inch;
                var inch = V1.Global.Data.Measure(Render.Rail(100), ref gray, ref viz).Single();
                Assert.Equal(mm.Value * 0.0393701, inch.Value, 6);
            }
        }

        [Fact]
        public void SettingsShowTheirCategoriesAndTakeEffect()
        {
            using (var form = new FormMain())
            {
                string[] categories = null;
                Priv.Answer(DialogResult.OK, () => Click(form, "bt_Setings_Click"), o =>
                {
                    var props = TypeDescriptor.GetProperties(o).Cast<PropertyDescriptor>().ToList();
                    categories = props.Select(p => p.Category).Distinct().OrderBy(c => c).ToArray();
                    props.Single(p => p.Name == "FontSize").SetValue(o, 40);
                });
                Assert.Equal(new[] { "GENERAL", "IMAGE PROCESSING", "INSPECTION", "VISUALIZATION" }, categories);
                Assert.Equal(40, (int)V1.Global.Setting.FontSize);
            }
        }

        [Fact]
        public void ASavedConfigurationComesBack()
        {
            using (DetectorWithHeadWidth())
            {
                var floor = System.IO.Path.Combine(Render.Folder, "floor1.png");
                new Image(100, 80, 3).ToBitmap().Save(floor);
                V1.Global.Floor.FilePath = floor;
                V1.Global.CheckPoints.Add(new V1.CheckPoint { Name = "P1", Position = new Point2f(5, 6), Time = 3 });
                V1.Global.RoiShifts.Add(new V1.RoiShiftInfo { Source = "L", Target = "R", ShiftType = V1.RoiShiftType.Dy });
                var json = new Json();
                JsonUtils.Write(json, V1.Global.Data, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                var data = JsonUtils.Read<V1.Data>(Json.FromCBOR(json.CBOR), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                data.InitNulls();
                Assert.Equal(new[] { "L", "R" }, data.Regions.Select(x => x.Name));
                Assert.Equal(V1.Global.Regions[1].Region.P2, data.Regions[1].Region.P2);
                Assert.Equal("W", data.Measurements.Single().Name);
                Assert.Equal(V1.RoiShiftType.Dy, data.RoiShifts.Single().ShiftType);
                Assert.Equal(new Point2f(5, 6), data.Floor.CheckPoints.Single().Position);
                Assert.Equal(100, data.Floor.Image.Width);
            }
        }

        [Fact]
        public void FloorCheckPointsAreAddedEditedAndRemovedOnTheFloorImage()
        {
            using (var ui = new FloorConfigUI())
            {
                V1.Global.Floor.Image = new Image(200, 150, 3);
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "ImgView_MouseDown", null, At(20, 140)));
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "ImgView_MouseDown", null, At(180, 140)), o => ((V1.CheckPoint)o).Time = 10);
                Assert.Equal(new[] { "P1 [0.0s]", "P2 [10.0s]" }, V1.Global.CheckPoints.Select(x => x.ToString()));
                var view = Priv.Get<Abeo.Controls.AdvancedImageView>(ui, "imgView");
                Assert.Equal(new Point2f(100, 140), V1.Global.Floor.FindPos(5));
                var list = Priv.Get<Abeo.Controls.FlatListBox>(ui, "lbCheckPoints");
                list.SelectedIndex = 1;
                Priv.Answer(DialogResult.OK, () => Priv.Call(ui, "lbCheckPoints_MouseDoubleClick", null, null), o => ((V1.CheckPoint)o).Name = "End");
                Assert.Equal("End [10.0s]", list.Items[1].ToString());
                Priv.Answer(DialogResult.Yes, () => Click(ui, "btRemove_Click"));
                Assert.Single(V1.Global.CheckPoints);
                Priv.Answer(DialogResult.Yes, () => Click(ui, "btClear_Click"));
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void TheLogScreenShowsTheSessionsLines()
        {
            using (var ui = new LogUI())
            {
                Logger.Info("a line for the LOG screen");
                Assert.Contains("a line for the LOG screen", Priv.Get<LotusAPI.Controls.LogView>(ui, "logView").Text);
            }
        }
    }
}
