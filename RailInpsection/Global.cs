/*
 * Holds the application-wide state that every screen shares through static members: a colour
 * palette, user settings, the current inspection `Data`, camera calibration, the video list and a
 * sample image. `SaveConfig` writes the public instance members of `Data` to a JSON file the user
 * picks. `LoadConfig` replaces `Data` with a new object read from JSON and then calls `InitNulls`.
 * The shortcut properties always read through `Global.Data`, so they follow whichever `Data`
 * object the latest load installed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using LotusAPI;
using LotusAPI.Math;
using LotusAPI.MV;
using LotusAPI.Settings;
using LotusAPI.Controls;
using WELDEFEN.App.RailInspect;

namespace WELDEFEN.App.RailInspection
{
    public class Global
    {
        /// <summary>
        /// Fixed palette of twelve RGB colours, indexed by position.
        /// </summary>
        public static List<Color> Colors = new List<Color>() {   Color.FromArgb(255, 0, 0),
                                                                 Color.FromArgb(255, 255, 0),
                                                                 Color.FromArgb(0, 176, 80),
                                                                 Color.FromArgb(255, 255, 255),
                                                                 Color.FromArgb(0, 112, 192),
                                                                 Color.FromArgb(228, 108, 10),
                                                                 Color.FromArgb(146, 208, 80),
                                                                 Color.FromArgb(0, 176, 240),
                                                                 Color.FromArgb(185, 85, 162),
                                                                 Color.FromArgb(142, 68, 173),
                                                                 Color.FromArgb(78, 205, 196),
                                                                 Color.FromArgb(190, 144, 212)};
        public static Color ColorError = Color.FromArgb(207, 0, 15);
        /// <summary>
        /// User-editable settings grouped by category. In the shown code, `Measure` reads
        /// `MinColorAngle` and `MaxColorAngle` as the bounds of the first HSV channel. It uses
        /// `MorphSize` as the dilate/erode size, `FontSize` for labels, and `Unit` to pick
        /// millimetres or inches once a calibration is present.
        /// </summary>
        public class MySetting : SettingObject
        {
            public Property_<int> SampleInterval { get; } = new Property_<int>(200, category: "GENERAL");
            public Property_<int> CircleRadius { get; } = new Property_<int>(10, category: "GENERAL");
            public Property_<MeasurementUnit> Unit { get; } = new Property_<MeasurementUnit>(MeasurementUnit.Millimeter, category: "GENERAL");
            public Property_<int> MorphSize { get; } = new Property_<int>(2, category: "IMAGE PROCESSING");
            public Property_<int> MinColorAngle { get; } = new Property_<int>(160, category: "IMAGE PROCESSING");
            public Property_<int> MaxColorAngle { get; } = new Property_<int>(180, category: "IMAGE PROCESSING");
            public Property_<int> FontSize { get; } = new Property_<int>(24, category: "VISUALIZATION");
            public Property_<double> TimeOffset { get; } = new Property_<double>(0, category: "INSPECTION");
        }

        /// <summary>
        /// Replaced by `LoadConfig`. Code that caches this reference keeps the old object after a
        /// load.
        /// </summary>
        public static MySetting Setting = new MySetting();
        public static Data Data = new Data();
        /// <summary>
        /// Stays null until a calibration is assigned. While this or `LaserPlane` is null, or the
        /// model is not calibrated, `Measure` reports distances in pixels.
        /// </summary>
        public static CameraModel CamModel = null;
        public static Plane3f LaserPlane = null;
        public static VideoList Videos = new VideoList();
        public static LotusAPI.MV.Image SampleImage = null;

        /// <summary>
        /// These getters go through `Global.Data` on every call instead of holding their own lists,
        /// so they see the new object after `LoadConfig`.
        /// </summary>
        public static List<WELDEFEN.App.RailInspection.CheckPoint> CheckPoints { get => Global.Data.Floor.CheckPoints; }
        public static FloorDiagram Floor { get => Global.Data.Floor; }
        public static List<WELDEFEN.App.RailInspection.MeasureRegion> Regions { get => Global.Data.Regions; }
        public static List<WELDEFEN.App.RailInspection.Measurement> Measurements { get => Global.Data.Measurements; }
        public static List<WELDEFEN.App.RailInspection.RoiShiftInfo> RoiShifts { get => Global.Data.RoiShifts; }

        public static void SaveConfig()
        {
            try
            {
                string save_path = DialogUtils.ShowSaveJsonFileDialog("Save");
                // An empty path returns without writing anything.
                if (save_path == "") return;
                Json save_file = new Json();
                // Writes only public instance members. `FloorDiagram.Image` carries `JsonSkip`, so
                // the floor bitmap is not stored; only its `FilePath` is.
                JsonUtils.Write(save_file, Data, BindingFlags.Public | BindingFlags.Instance);
                save_file.Save(save_path);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers get no signal that saving failed.
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }
        public static void LoadConfig()
        {
            try
            {
                string load_path = DialogUtils.ShowOpenJsonFileDialog("Open");

                if (load_path == "") return;

                Json load_file = Json.ReadFromFile(load_path);
                // A null deserialization result falls back to an empty `Data`, so `Data` is never
                // left null by a successful read. If the read throws, the previous `Data` stays in
                // place.
                Data = JsonUtils.Read<Data>(load_file, BindingFlags.Public | BindingFlags.Instance) ?? new Data();
                // Required after deserialization: it restores lists the JSON left null and reloads
                // the floor image from its saved path.
                Data.InitNulls();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }

        public enum MeasurementUnit
        {
            Millimeter,
            Inch
        }
    }
}
