/*
 * Defines the serializable inspection configuration and the per-frame measuring routine.
 * `Data.Measure` masks the frame by colour and finds a laser stripe inside each named ROI. It
 * shifts the ROI copies that the `RoiShifts` entries target, using how far a source stripe point
 * moved from a baseline, then finds the stripe again. Next it measures each configured distance
 * between a source ROI and a target ROI, converting to millimetres or inches when calibration is
 * present. ROIs are matched to measurements and shifts by name, and the first region with a
 * matching name wins. `FloorDiagram` maps a time to a position by linear interpolation between
 * timed checkpoints.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LotusAPI;
using LotusAPI.MV;
using LotusAPI.Math;
using WELDEFEN.App.RailInspect;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Image = LotusAPI.MV.Image;

namespace WELDEFEN.App.RailInspection
{
    [JsonSerializable]
    public class Measurement
    {
        public string Name { get; set; } = "Measure";
        [System.ComponentModel.Editor(typeof(ROISelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Source { get; set; } = "";
        [System.ComponentModel.Editor(typeof(ROISelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Target { get; set; } = "";
        /// <summary>
        /// Chooses which axis the target stripe is searched along. For `X`, the target point is
        /// taken at the same Y as the source point, so the reported distance is horizontal in pixel
        /// space.
        /// </summary>
        public Direction Direction { get; set; } = Direction.X;
        /// <summary>
        /// Fraction along the source ROI from `P1` to `P2` where the source point is taken: 0 is
        /// `P1`, 0.5 the middle, 1 is `P2`.
        /// </summary>
        public double SourcePosition { get; set; } = 0.5;
        public double MinValue { get; set; } = 0;
        public double MaxValue { get; set; } = 1000;
        public string SimpleString { get => Source + "->" + Target; }

        /// <summary>
        /// Both bounds are exclusive: a value equal to `MinValue` or `MaxValue` fails. The -1 that
        /// `Measure` reports for a missed point fails with the default `MinValue` of 0.
        /// </summary>
        public bool IsOK(double value) => value < MaxValue && value > MinValue;

        public override string ToString()
        {
            return $"{Name} [{Source}]({SourcePosition})<--{this.Direction}-->[{Target}]";
        }
    }

    public enum RoiShiftType { Dx, Dy }

    /// <summary>
    /// Moves a target ROI by the distance a stripe point in a source ROI has moved since a
    /// baseline.
    /// </summary>
    [JsonSerializable]
    public class RoiShiftInfo
    {
        /// <summary>
        /// Baseline point recorded when `Measure` runs with `init_stage` set. Later frames shift
        /// the target by the offset from it.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public Point2f SourcePoint { get; set; }
        [System.ComponentModel.Editor(typeof(ROISelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Source { get; set; } = "";
        [System.ComponentModel.Editor(typeof(ROISelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Target { get; set; } = "";
        public RoiShiftType ShiftType { get; set; } = RoiShiftType.Dx;
        public double SourcePosition { get; set; } = 0.5;

        public override string ToString()
        {
            return $"[{Source}]({SourcePosition})--Shift {this.ShiftType}--> [{Target}]";
        }
    }

    [JsonSerializable]
    public class MeasureRegion
    {
        public RectangleRegion Region { get; set; } = null;
        public string Name { get; set; } = "ROI";
        [System.ComponentModel.Editor(typeof(Abeo.Controls.Common.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public LaserStripeDetector Detector { get; set; } = new LaserStripeDetector();

        public MeasureRegion() { }
        public MeasureRegion(RectangleRegion region)
        {
            this.Region = region;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }

    [JsonSerializable]
    public class MeasurementResult
    {
        public double Time { get; set; } = 0;
        public int FrameIndex { get; set; } = 0;
        public double Value { get; set; } = 0;
        public Measurement Measurement { get; set; } = null;

        public MeasurementResult(double value, Measurement measurement)
        {
            this.Value = value;
            this.Measurement = measurement;
        }

        /// <summary>
        /// A result with no attached measurement counts as OK.
        /// </summary>
        public bool OK { get => Measurement == null ? true : Measurement.IsOK(Value); }

        public override string ToString()
        {
            return $"T={Time.ToString("0.000")}s, { (Measurement == null ? "" : Measurement.Name) }= {Value.ToString("0.000")}";
        }
    }

    [JsonSerializable]
    public class CheckPoint
    {
        public string Name { get; set; } = "";
        public Point2f Position { get; set; } = new Point2f(0.0f, 0.0f);
        public double Time { get; set; } = 0;

        public override string ToString()
        {
            return Name + " [" + Time.ToString("0.0s") + "]";
        }
    }

    [JsonSerializable]
    public class FloorDiagram
    {
        [JsonSkip]
        public Image Image = null;
        public string FilePath = "";
        public List<CheckPoint> CheckPoints = new List<CheckPoint>();

        /// <summary>
        /// Linear interpolation between consecutive checkpoints, which must be in increasing `Time`
        /// order. Example with checkpoints (t=0, (0,0)) and (t=10, (100,0)) and time 2.5: the first
        /// index with Time &gt; 2.5 is 1, it drops to 0, a = 0.25, and the result is (25,0).
        /// </summary>
        public Point2f FindPos(double time)
        {
            // With fewer than two checkpoints there is nothing to interpolate, so the origin is
            // returned.
            if (this.CheckPoints.Count < 2) return new Point2f(0.0f, 0.0f);

            int idx = CheckPoints.FindIndex(x => x.Time > time);

            // No checkpoint lies after `time`, so the position is clamped to the last checkpoint.
            if (idx < 0) return CheckPoints.Last().Position;

            idx--;

            // `time` lies before the first checkpoint, so the position is clamped to the first
            // one.
            if (idx < 0) return CheckPoints.First().Position;

            var one = CheckPoints[idx];
            var two = CheckPoints[idx + 1];

            // `one.Time <= time < two.Time` here, so the divisor is positive and `a` lies in [0,
            // 1).
            var a = (time - one.Time) / (two.Time - one.Time);

            return (two.Position - one.Position) * a + one.Position;
        }

        /// <summary>
        /// Draws the route through the checkpoints of `Global.Data.Floor`, with a filled dot and a
        /// "name [time]" label at each checkpoint.
        /// </summary>
        public void Draw(Image img)
        {
            for (int i = 1; i < Global.Data.Floor.CheckPoints.Count; i++)
            {
                img.DrawLine(Global.Data.Floor.CheckPoints[i - 1].Position, Global.Data.Floor.CheckPoints[i].Position, Color.Magenta, 2);
            }

            foreach (var p in Global.Data.Floor.CheckPoints)
            {
                img.DrawCircle(p.Position, 5, Color.Magenta, -1);
                img.DrawText(p.ToString(), 12, new Point2f(p.Position.X, p.Position.Y - 6.0f), Color.Magenta);
            }
        }

        /// <summary>
        /// Called after deserialization. Because `Image` is not serialized, it is reloaded from
        /// `FilePath`. A failed load is logged and leaves `Image` null instead of throwing.
        /// </summary>
        public void InitNulls()
        {
            CheckPoints = CheckPoints ?? new List<CheckPoint>();

            if (FilePath != "")
            {
                try
                {
                    Image = Image.FromFile(FilePath);
                }
                catch(Exception ex)
                {
                    Logger.Error(ex.Message);
                    Image = null;
                }
            }
        }
    }

    [JsonSerializable]
    public class Data
    {
        public List<MeasureRegion> Regions = new List<MeasureRegion>();
        public List<Measurement> Measurements = new List<Measurement>();
        public List<RoiShiftInfo> RoiShifts = new List<RoiShiftInfo>();
        public FloorDiagram Floor = new FloorDiagram();

        public Data()
        {
            InitNulls();
        }

        /// <summary>
        /// Replaces any list or floor that deserialization left null, then repairs the floor
        /// itself.
        /// </summary>
        public void InitNulls()
        {
            Regions = Regions ?? new List<MeasureRegion>();
            Measurements = Measurements ?? new List<Measurement>();
            RoiShifts = RoiShifts ?? new List<RoiShiftInfo>();
            Floor = Floor ?? new FloorDiagram();

            Floor.InitNulls();
        }

        /// <summary>
        /// Finds where the stripe crosses a line through the point at fraction `pos` along the
        /// ROI's `P1`→`P2`, built with the ROI's normal vector. It returns the midpoint of the
        /// first pair of neighbours lying on opposite sides or touching the line. A stripe with
        /// fewer than two points yields (-1,-1), which callers treat as a miss.
        /// </summary>
        static Point2f FindPoint(RectangleRegion roi, float pos, Point2f[] stripe)
        {
            Line2f line = new Line2f(roi.P1 + (roi.P2 - roi.P1) * pos, roi.NormalVector);

            Point2f dest = new Point2f(-1, -1);

            for (int i = 0; i < stripe.Length - 1; i++)
            {
                // A product of the signed sides that is zero or negative means the segment touches
                // or crosses the line.
                if (line.Side(stripe[i]) * line.Side(stripe[i + 1]) <= 0)
                {
                    return (stripe[i] + stripe[i + 1]) / 2;
                }
            }

            // Fallback when no segment crosses: the stripe point nearest the midpoint of `P1` and
            // `P2` is taken instead.
            Point2f origin = (roi.P1 + roi.P2) * 0.5;

            double min_dist = 10000000;

            for (int i = 0; i < stripe.Length - 1; i++)
            {
                double dist = origin.Distance(stripe[i]);
                if (dist < min_dist)
                {
                    min_dist = dist;
                    dest = stripe[i];
                }
            }

            return dest;
        }
        /// <summary>
        /// Finds the target stripe point aligned with `p0` along `dir`. Example for `X` with
        /// p0=(10,50) and neighbours (30,40),(32,60): (40-50)*(60-50) ≤ 0, so the point is the
        /// midpoint (31,50). An empty stripe, or a direction other than X or Y, gives (-1,-1).
        /// </summary>
        static Point2f FindPoint(Point2f[] stripe, Point2f p0, Direction dir)
        {
            if (stripe.Length == 0) return new Point2f(-1, -1);

            if (dir == Direction.X)
            {
                for (int i = 0; i < stripe.Length - 1; i++)
                {
                    if ((stripe[i].Y - p0.Y) * (stripe[i + 1].Y - p0.Y) <= 0)
                    {
                        return (stripe[i] + stripe[i + 1]) / 2;
                    }
                }

                // No crossing was found, so the point with the closest Y is used.
                double min_dist = 10000000;
                Point2f dest = stripe[0];

                for (int i = 0; i < stripe.Length - 1; i++)
                {
                    double dist = Math.Abs(stripe[i].Y - p0.Y);
                    if (dist < min_dist)
                    {
                        min_dist = dist;
                        dest = stripe[i];
                    }
                }

                // The fallback point is snapped onto p0's row, so the measured distance stays
                // purely horizontal.
                dest.Y = p0.Y;

                return dest;
            }
            else if (dir == Direction.Y)
            {
                for (int i = 0; i < stripe.Length - 1; i++)
                {
                    if ((stripe[i].X - p0.X) * (stripe[i + 1].X - p0.X) <= 0)
                    {
                        return (stripe[i] + stripe[i + 1]) / 2;
                    }
                }

                // Same fallback as for `X`, but by closest X, with the point then snapped onto
                // p0's column.
                double min_dist = 10000000;
                Point2f dest = stripe[0];

                for (int i = 0; i < stripe.Length - 1; i++)
                {
                    double dist = Math.Abs(stripe[i].X - p0.X);
                    if (dist < min_dist)
                    {
                        min_dist = dist;
                        dest = stripe[i];
                    }
                }

                dest.X = p0.X;

                return dest;
            }
            else return new Point2f(-1, -1);
        }

        /// <summary>
        /// `gimg` receives the masked grayscale frame, and `vizImg` is drawn on and must already be
        /// allocated by the caller. With `init_stage` true, each ROI shift only records its
        /// baseline `SourcePoint` and moves nothing, so this must run once on a reference frame
        /// before the shifts have any effect. A measurement whose source or target name matches no
        /// region produces no result, and a missed point produces a value of -1.
        /// </summary>
        public List<MeasurementResult> Measure(Image img, ref Image gimg, ref Image vizImg, bool init_stage = false)
        {
            // Builds the colour mask at half resolution. It keeps pixels whose first HSV channel
            // lies between the two angle settings with the other channels at least 20 and 60. The
            // mask is dilated, scaled back to full size, then eroded with the same element.
            Image red_mask = img.Scale(0.5).ToHSV()
                .InRange(new Vector3d(Global.Setting.MinColorAngle, 20, 60), new Vector3d(Global.Setting.MaxColorAngle, 255, 255))
                .ToGray()
                .Dilate(MorphShape.Ellipse, Global.Setting.MorphSize)
                .Scale(2.0)
                .Erode(MorphShape.Ellipse, Global.Setting.MorphSize);

            // Zeroes every gray pixel outside the colour mask, so stripe detection sees only the
            // masked colour.
            gimg = img.ToGray() & red_mask;
            Image gray_img = gimg;

            // First pass: stripes are detected in the unshifted ROIs. The shift step measures
            // source points from these.
            var stripes = Regions.Select(x => x.Detector.Apply(gray_img, new RectangleRegion[] { x.Region })[0]).ToArray();

            List<RectangleRegion> shifted_regions = new List<RectangleRegion>();

            for (int i = 0; i < Regions.Count; i++)
            {
                // The shifts move clones, so the stored `Regions` keep their original rectangles
                // from frame to frame.
                shifted_regions.Add(Regions[i].Region.Clone() as RectangleRegion);
            }

            // Shifts aimed at the same target add up, because each one moves the same clone.
            foreach (var shift in RoiShifts)
            {
                var src_idx = Regions.FindIndex(x => x.Name == shift.Source);
                var dst_idx = Regions.FindIndex(x => x.Name == shift.Target);

                // A shift whose source or target name matches no region is skipped.
                if (src_idx < 0 || dst_idx < 0) continue;

                var roi = Regions[src_idx].Region;

                var p = FindPoint(roi, (float)shift.SourcePosition, stripes[src_idx]);

                if (init_stage)
                {
                    shift.SourcePoint = p;
                    continue;
                }

                // Only a found point moves the target. A miss returns (-1,-1) and leaves the ROI
                // where it was.
                if (p.X > 0)
                {
                    var delta = p - shift.SourcePoint;
                    if (shift.ShiftType == RoiShiftType.Dx)
                    {
                        // Both corners move by the same amount, so only the rectangle's position
                        // changes.
                        shifted_regions[dst_idx].P1 += new Point2f(delta.X, 0.0f);
                        shifted_regions[dst_idx].P2 += new Point2f(delta.X, 0.0f);
                    }
                    else if (shift.ShiftType == RoiShiftType.Dy)
                    {
                        shifted_regions[dst_idx].P1 += new Point2f(0.0f, delta.Y);
                        shifted_regions[dst_idx].P2 += new Point2f(0.0f, delta.Y);
                    }
                }
            }

            // Second pass: stripes are detected again inside the shifted ROIs. From here on,
            // measurements use these stripes and rectangles.
            stripes = Regions.Select((v, i) => v.Detector.Apply(gray_img, new RectangleRegion[] { shifted_regions[i] })[0]).ToArray();

            foreach (var roi in shifted_regions)
            {
                roi.Draw(vizImg, Color.Lime, 2, true);
                // Recovers the region index so the label can use the matching `Regions` name.
                int i = shifted_regions.IndexOf(roi);
                Point2f[] c = roi.Corners;
                c = c.OrderBy(x => x.Y).ToArray();
                // After sorting corners by Y, the leftmost of the two top corners anchors the
                // label.
                Point2f txt_pos = (c[0].X < c[1].X) ? c[0] : c[1];
                // If the label would reach above the top of the image, it is placed at the ROI
                // centre instead.
                if (txt_pos.Y - Global.Setting.FontSize < 0) txt_pos = roi.Center;
                vizImg.DrawText(Regions[i].Name ?? "", Global.Setting.FontSize, txt_pos + new Point2f(0, -Global.Setting.FontSize/2), Color.Lime);
            }

            foreach (var c in stripes) vizImg.Plot(c, Color.Lime);

            List<MeasurementResult> results = new List<MeasurementResult>();
            foreach (var m in Measurements)
            {
                // Measurements refer to regions by name, so renaming a region breaks them.
                int source_idx = Regions.FindIndex(x => x.Name == m.Source);
                int target_idx = Regions.FindIndex(x => x.Name == m.Target);

                if (source_idx < 0 || target_idx < 0) continue;

                var roi1 = shifted_regions[source_idx];
                var roi2 = shifted_regions[target_idx];

                Point2f p0 = FindPoint(roi1, (float)m.SourcePosition, stripes[source_idx]);

                // The source stripe point was not found, so the result is recorded as -1 and
                // nothing is drawn for it.
                if (p0.X < 0)
                {
                    results.Add(new MeasurementResult(-1, m));
                    continue;
                }

                Point2f p1 = FindPoint(stripes[target_idx], p0, m.Direction);

                if (p1.X < 0)
                {
                    results.Add(new MeasurementResult(-1, m));
                    continue;
                }

                double value = p0.Distance(p1);
                string unit = "px";

                // With a calibrated camera and a laser plane, both pixel points are triangulated
                // onto the plane, and the distance is taken between the resulting points in
                // millimetres.
                if (Global.CamModel != null && Global.CamModel.IsCalibrated && Global.LaserPlane != null)
                {
                    var pp = Global.CamModel.Triangulate(new Point2f[] { p0, p1 }, Global.LaserPlane);
                    value = pp[0].Distance(pp[1]);

                    unit = "mm";
                    if (Global.Setting.Unit == Global.MeasurementUnit.Inch)
                    {
                        // Millimetres to inches: for example, 25.4 mm × 0.0393701 ≈ 1.000 in.
                        value *= 0.0393701;
                        unit = "in";
                    }
                }

                // Checked against the limits in whichever unit was just chosen, so the limits need
                // to match the active unit.
                bool is_ok = m.IsOK(value);

                vizImg.DrawCircle(p0, 5, Color.Lime, -1);
                vizImg.DrawCircle(p1, 5, Color.Lime, -1);
                vizImg.DrawLine(p0, p1, is_ok ? Color.Lime : Color.Red, 1);

                results.Add(new MeasurementResult(value, m));

                vizImg.DrawText($"{value:0.00}" + unit, Global.Setting.FontSize, (p0 + p1) / 2, is_ok ? Color.Lime : Color.Red);
            }

            return results;
        }
    }

    public class Processing
    {
        public Processing () { }
    }
}
