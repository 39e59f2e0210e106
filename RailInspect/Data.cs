/*
 * Holds the inspection model and results and runs the per-frame inspection. MeasureRegion and
 * Measure are the user-edited settings that ProjectData keeps in its lists. Processing.Inspect
 * masks a frame and runs each region's stripe detector. It moves regions that follow another
 * region's offset from its reference point, then turns each Measure into a MeasureResult built
 * from two stripe points. InspectVideo steps through one video, inspects sampled frames on worker
 * tasks and reduces them to SimpleFrameResult rows. Regions and measures are linked only by name,
 * and reference points live on MeasureRegion, so Inspect reads the shared project data and, in
 * reference mode, also writes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using Abeo.Controls;
using Abeo.Controls.Common;
using LotusAPI;
using LotusAPI.Controls.Editors;
using LotusAPI.HW;
using LotusAPI.Math;
using LotusAPI.MV;
using Image = LotusAPI.MV.Image;
using WELDEFEN.App.RailInspection;

namespace WELDEFEN.App.RailInspect
{
    /// <summary>
    /// A named rectangle whose laser stripe is detected. When either shift source names another
    /// region, Inspect moves this rectangle by that region's offset from its reference point before
    /// detecting.
    /// </summary>
    [JsonSerializable]
    public class MeasureRegion
    {
        [Category("GENERAL")]
        public string Name { get; set; } = "ROI";
        [Category("GENERAL"), Browsable(false), Editor(typeof(Abeo.Controls.Common.ObjectEditor), typeof(UITypeEditor))]
        public LaserStripeDetector Detector { get; set; } = new LaserStripeDetector();
        [Category("SHIFT"), Editor(typeof(ROISelectEditor), typeof(UITypeEditor))]
        public string X_ShiftSource { get; set; } = "";
        [Category("SHIFT"), Editor(typeof(ROISelectEditor), typeof(UITypeEditor))]
        public string Y_ShiftSource { get; set; } = "";
        /// <summary>
        /// (-1,-1) means no reference has been taken. RegionResult treats a point as valid only
        /// when X is positive, and its Dx and Dy are measured against this point.
        /// </summary>
        [ReadOnly(false)]
        public Point2f RefPoint { get; set; } = new Point2f(-1, -1);
        /// <summary>
        /// Starting detector settings for every new region.
        /// </summary>
        public MeasureRegion()
        {
            Detector.BlurRadius = 2;
            Detector.MaxPeakOnly = true;
            Detector.MinPeakDiff = 5;
            Detector.MinPeakIntensity = 10;
        }
        /// <summary>
        /// Chains to the default constructor, so a region built from a drawn rectangle gets the
        /// same detector settings.
        /// </summary>
        public MeasureRegion(RectangleRegion region) : this()
        {
            this.ROI = region;
        }
        [Category("MISC"), Browsable(false), ReadOnly(true)]
        public LotusAPI.MV.RectangleRegion ROI { get; set; }
        /// <summary>
        /// True when at least one shift source is non-empty. Inspect uses it to split regions into
        /// those detected first and those moved by others.
        /// </summary>
        [JsonSkip, Browsable(false)]
        public bool ShouldShift => (X_ShiftSource != null && X_ShiftSource != "")
            || (Y_ShiftSource != null && Y_ShiftSource != "");
        public override string ToString()
        {
            return Name + (ShouldShift ? "<-(Dx: " + X_ShiftSource + ",Dy: " + Y_ShiftSource + ")" : "");
        }
    }
    /// <summary>
    /// Compares a point on the Source region's stripe with the Target region's stripe along one
    /// axis; both regions are matched by name.
    /// </summary>
    [JsonSerializable]
    public class Measure
    {
        [Category("GENERAL")]
        public string Name { get; set; } = "Measure";
        [Category("ROI"), Editor(typeof(ROISelectEditor), typeof(UITypeEditor))]
        public string Source { get; set; } = "";
        [Category("ROI"), Editor(typeof(ROISelectEditor), typeof(UITypeEditor))]
        public string Target { get; set; } = "";
        [Category("MEASUREMENT")]
        public Direction Direction { get; set; } = Direction.X;
        [Category("LIMIT")]
        public float MinValue { get; set; } = 0f;
        [Category("LIMIT")]
        public float MaxValue { get; set; } = 0f;
        /// <summary>
        /// Both limits are inclusive. With the default limits of 0 and 0 only a value of exactly 0
        /// passes, and an unmeasurable result of -1 fails unless MinValue is at most -1.
        /// </summary>
        public bool IsOK(float value) => value <= MaxValue && value >= MinValue;
        public override string ToString() => $"{Name} ({Source} <-{Direction}-> {Target})";
    }
    [JsonSerializable]
    public class MeasureResult
    {
        public string Unit { get; set; } = "px";
        /// <summary>
        /// Value is stored as float, so the double distance keeps only about seven significant
        /// digits.
        /// </summary>
        public MeasureResult(Measure measure, Point2f p0, Point2f p1, double value, string unit)
        {
            P0 = p0;
            P1 = p1;
            Value = (float)value;
            Unit = unit;
            OK = measure != null ? measure.IsOK(Value) : false;
            Name = measure.Name;
        }
        public float Value { get; set; } = 0;
        public bool OK { get; set; } = false;
        public string Name { get; set; } = "";
        public Point2f P0 { get; set; }
        public Point2f P1 { get; set; }
    }
    /// <summary>
    /// Detection result of one region in one frame: the stripe points, the rectangle actually
    /// searched, and the point where a line through that rectangle's centre along its normal meets
    /// the stripe.
    /// </summary>
    public class RegionResult
    {
        /// <summary>
        /// Unshifted case: the region's own ROI is copied into this result, and ROI must be set
        /// before GetMidPoint, which reads it.
        /// </summary>
        public RegionResult(MeasureRegion region, Point2f[] stripe)
        {
            Region = region;
            Stripe = stripe;
            ROI = Region.ROI.Clone() as RectangleRegion;
            RefPoint = GetMidPoint();
        }
        /// <summary>
        /// Shifted case: rr is the moved rectangle, so the reference point comes from rr's centre
        /// and normal instead of the stored ROI.
        /// </summary>
        public RegionResult(MeasureRegion region, RectangleRegion rr, Point2f[] stripe)
        {
            Region = region;
            Stripe = stripe;
            ROI = rr;
            Line2f l = new Line2f(rr.Center, rr.NormalVector);
            RefPoint = GetIntersectPoint(l);
        }
        public Point2f RefPoint { get; set; }
        /// <summary>
        /// Offset of this frame's point from the stored reference. For example, RefPoint (120, 80)
        /// against a stored (100, 75) gives Dx 20 and Dy 5; regions that shift add these to their
        /// rectangle.
        /// </summary>
        public float Dx => Region == null ? 0f : RefPoint.X - Region.RefPoint.X;
        public float Dy => Region == null ? 0f : RefPoint.Y - Region.RefPoint.Y;
        public RectangleRegion ROI { get; set; }
        public MeasureRegion Region { get; set; } = null;
        /// <summary>
        /// Failed lookups leave (-1,-1), so a positive X marks a usable point.
        /// </summary>
        public bool RefPointValid => RefPoint.X > 0;
        public string Name => Region.Name;
        public Point2f[] Stripe { get; set; }
        /// <summary>
        /// Walks the stripe polyline and returns where the line meets the first segment whose end
        /// points lie on opposite sides of it or on it (side product at most 0). With fewer than
        /// two points, or no crossing, it returns (-1,-1).
        /// </summary>
        public Point2f GetIntersectPoint(Line2f line)
        {
            Point2f I = new Point2f(-1, -1);
            if (Stripe == null || Stripe.Length < 2) return I;
            for (int i = 0; i < Stripe.Length - 1; i++)
            {
                var p0 = Stripe[i];
                var p1 = Stripe[i + 1];
                if (line.Side(p0) * line.Side(p1) <= 0)
                {
                    I = line.Intersect(new Line2f(p0, p1));
                    break;
                }
            }
            return I;
        }
        /// <summary>
        /// Point where the line through the ROI centre along its normal vector crosses the stripe;
        /// (-1,-1) when there is no ROI or no crossing.
        /// </summary>
        public Point2f GetMidPoint()
        {
            var pv = new Point2f(-1, -1);
            if (ROI == null) return pv;
            var l = new LotusAPI.Math.Line2f(ROI.Center, ROI.NormalVector);
            pv = GetIntersectPoint(l);
            return pv;
        }
        /// <summary>
        /// Crosses the stripe with the horizontal (X) or vertical (Y) line through org; any other
        /// direction gives (-1,-1). Inspect uses it to find the target point in line with the
        /// source point.
        /// </summary>
        public Point2f GetIntersectPoint(Point2f org, Direction dir)
        {
            if (dir == Direction.X)
            {
                return GetIntersectPoint(new Line2f(org, new Vector2f(1, 0)));
            }
            else if (dir == Direction.Y)
            {
                return GetIntersectPoint(new Line2f(org, new Vector2f(0, 1)));
            }
            else
                return new Point2f(-1, -1);
        }
    }
    /// <summary>
    /// All region results and measure results of one frame, in the order Inspect produced them.
    /// </summary>
    public class FrameResult
    {
        public List<RegionResult> Stripes = new List<RegionResult>();
        public List<MeasureResult> Measures = new List<MeasureResult>();
    }
    /// <summary>
    /// One measure's value in compact form: InspectVideo fills K with the measure name and V with
    /// its value.
    /// </summary>
    [JsonSerializable]
    public class MeasureValue
    {
        public float V { get; set; } = 0;
        public string K { get; set; } = "";
    }
    /// <summary>
    /// Per-frame row written by InspectVideo: V is the video index, F the frame index, T the frame
    /// time in milliseconds, and OK whether all its measures passed.
    /// </summary>
    [JsonSerializable]
    public class SimpleFrameResult
    {
        public int V { get; set; } = 0;
        public int F { get; set; } = 0;
        public float T { get; set; } = 0;
        public bool OK { get; set; } = false;
        public override string ToString() => $"[{V}]: FrameID={F}, Time={(T / 1000.0).ToString("F2")}s";
        public List<MeasureValue> Vals { get; set; } = new List<MeasureValue>();
    }
    /// <summary>
    /// Run of failing frames built by MergeErrors: V is the video, SF and EF the first and last
    /// frame, and ST and ET their times in ms. ToString shows the start and the length in seconds.
    /// </summary>
    [JsonSerializable]
    public class ErrorSegment
    {
        public int V { get; set; } = 0;
        public int SF { get; set; } = 0;
        public int EF { get; set; } = 0;
        public float ST { get; set; } = 0;
        public float ET { get; set; } = 0;
        public override string ToString() => $"[{V}] F={SF}, T={(ST / 1000.0).ToString("F2")}s, DT={((ET - ST) / 1000.0).ToString("F2")}s";
    }
    /// <summary>
    /// Straight path on the floor image from P0 to P1, covered from StartTime over Duration;
    /// DrawFloor compares these against time in seconds.
    /// </summary>
    [JsonSerializable]
    public class FloorSegment
    {
        [Category("POSITION")]
        public Point2f P0 { get; set; }
        [Category("POSITION")]
        public Point2f P1 { get; set; }
        [Category("TIME")]
        public double StartTime { get; set; } = 0f;
        [Category("TIME")]
        public double EndTime => StartTime + Duration;
        [Category("TIME")]
        public double Duration { get; set; } = 0;
        /// <summary>
        /// Linear interpolation with no clamping. StartTime 10, Duration 4 and time 11 give k 0.25,
        /// a quarter of the way from P0 to P1. Times outside the segment extrapolate, and a
        /// Duration of 0 makes k infinite or NaN rather than throwing.
        /// </summary>
        public Point2f CalcPos(double time)
        {
            double k = (time - StartTime) / Duration;
            return P0 + (P1 - P0) * k;
        }
        public override string ToString() => $"({StartTime.ToString("F2")}s)->({EndTime.ToString("F2")}s)";
    }
    public static class Processing
    {
        /// <summary>
        /// Keeps pixels whose HSV value lies within fixed bounds. The work is done at half scale
        /// after a blur; dilation widens the kept area, and erosion after upscaling shrinks it
        /// again.
        /// </summary>
        public static Image ComputeMask(Image img)
        {
            var output = img.Scale(0.5);
            output = output.Smooth(SmoothMethod.Gaussian, 2);
            output = output.ToHSV().InRange(new Vector3d(150, 20, 20), new Vector3d(180, 255, 255));
            output = output.ToGray().Dilate(MorphShape.Square, 2);
            // Scaling by 2 undoes the earlier 0.5, returning the mask to the input's scale for the
            // AND in Inspect.
            output = output.Scale(2.0);
            output = output.Erode(MorphShape.Square, 3);
            return output;
        }
        public static FrameResult Inspect(Image img, bool apply_shift)
        {
            // Redraw treats a null result as an empty one.
            if (img == null || img.IsEmpty) return null;
            var mask = ComputeMask(img);
            // Only masked pixels keep their gray level, so the stripe detectors see nothing
            // outside the mask.
            var gimg = img.ToGray() & mask;
            FrameResult result = new FrameResult();
            if (apply_shift)
            {
                // Regions without shift sources are detected first, so their Dx and Dy exist
                // before any region that follows them.
                var base_regions = Global.Prj.ROIs.FindAll(x => !x.ShouldShift);
                var shifting_regions = Global.Prj.ROIs.FindAll(x => x.ShouldShift);
                var base_region_result = base_regions
                    .Select(x => new RegionResult(x, x.Detector.Apply(gimg, x.ROI)[0])).ToArray();
                result.Stripes.AddRange(base_region_result);
                foreach (var region in shifting_regions)
                {
                    // Lookups also see shifted regions added earlier in this loop, so a shift
                    // source must be a base region or appear earlier in the ROI list. A source
                    // that isn't found adds no shift on that axis.
                    var rx = result.Stripes.Find(x => x.Name != "" && x.Name == region.X_ShiftSource);
                    var ry = result.Stripes.Find(y => y.Name != "" && y.Name == region.Y_ShiftSource);
                    // With neither source found, the region is detected at its stored position
                    // like a base region.
                    if (rx == null && ry == null)
                    {
                        result.Stripes.Add(new RegionResult(region, region.Detector.Apply(gimg, region.ROI)[0]));
                        continue;
                    }
                    var roi = region.ROI.Clone() as RectangleRegion;
                    var shift = new Point2f(0f, 0f);
                    if(rx != null)
                    {
                        shift.X = rx.Dx;
                    }
                    if(ry != null)
                    {
                        shift.Y = ry.Dy;
                    }
                    // Both corners move by the same offset, so the rectangle is translated, not
                    // resized. For example, a source with Dx 12 moves it 12 px right when only
                    // X_ShiftSource matches.
                    roi.P1 += shift;
                    roi.P2 += shift;
                    result.Stripes.Add(new RegionResult(region, roi, region.Detector.Apply(gimg, roi)[0]));
                }
            }
            else
            {
                // Reference mode: every region is detected at its stored rectangle and its
                // midpoint becomes the new RefPoint. Select keeps list order, so index i in
                // Stripes matches ROIs[i].
                result.Stripes = Global.Prj.ROIs.Select(x => new RegionResult(x, x.Detector.Apply(gimg, x.ROI)[0])).ToList();
                for(int i=0;i<result.Stripes.Count;i++)
                {
                    Global.Prj.ROIs[i].RefPoint = result.Stripes[i].GetMidPoint();
                }
            }
            foreach (var m in Global.Prj.Measures)
            {
                // Names match the first region result found. A measure whose source or target is
                // missing adds no result.
                var rp0 = result.Stripes.Find(x => x.Name == m.Source);
                if (rp0 != null)
                {
                    var rp1 = result.Stripes.Find(x => x.Name == m.Target);
                    if (rp1 != null)
                    {
                        var p0 = rp0.GetMidPoint();
                        var p1 = rp1.GetIntersectPoint(p0, m.Direction);
                        // -1 with an empty unit remains when either point is (-1,-1).
                        var value = -1.0;
                        var unit = "";
                        if (p0.X > 0 && p1.X > 0)
                        {
                            if (Global.Prj.Calibrated)
                            {
                                // Both image points are projected onto the laser plane and their
                                // 3D distance is taken. Millimeter leaves it unchanged, and Inch
                                // multiplies by 0.0393701, so 25.4 becomes about 1.0.
                                var P = Global.Prj.CamModel.Triangulate(new Point2f[] { p0, p1 }, Global.Prj.LaserPlane);
                                value = P[0].Distance(P[1]);
                                switch (Global.Prj.Unit)
                                {
                                    case ProjectData.MeasurementUnit.Millimeter:
                                        unit = "mm";
                                        break;
                                    case ProjectData.MeasurementUnit.Inch:
                                        value *= 0.0393701;
                                        unit = "in";
                                        break;
                                }
                            }
                            else
                            {
                                // Without calibration the distance is in image pixels.
                                value = p0.Distance(p1);
                                unit = "px";
                            }
                        }
                        var mr = new MeasureResult(m, p0, p1, value, unit);
                        result.Measures.Add(mr);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the rows of one video in frame order, or null when the index is out of range or
        /// opening or reading throws.
        /// </summary>
        public static List<SimpleFrameResult> InspectVideo(int video_idx, System.Threading.CancellationToken cancel)
        {
            try
            {
                if (video_idx < 0 || video_idx >= Global.Prj.Videos.Count)
                    throw new Exception($"Video index out of range.");
                var video_file = Global.Prj.Videos.VideoFiles[video_idx];
                using var capture = video_file.CreateCapture();
                // Frame step in ms: 33.33 at 30 FPS.
                var delta = 1000.0 / capture.FPS;
                int skip = Global.Prj.InspectionFrameSkip;
                if (skip < 1) skip = 1;
                var res_list = new List<System.Threading.Tasks.Task<SimpleFrameResult>>();
                while (true)
                {
                    if (capture.FrameIndex >= capture.FrameCount || cancel.IsCancellationRequested) break;
                    var frame_id = capture.FrameIndex;
                    var frame_time_ms = (float)(frame_id * delta);
                    var img = capture.Capture();
                    if (img == null || img.IsEmpty) break;
                    // After each inspected frame, skip more frames are read and dropped, so
                    // inspected frames are skip+1 apart. With skip 5 the frames used are 0, 6, 12,
                    // and frame 6 at 30 FPS gets T 200 ms.
                    for (int i = 0; i < skip; i++)
                    {
                        if (capture.FrameIndex >= capture.FrameCount) break;
                        capture.Capture();
                    }
                    // Each frame is inspected on a pool task. img, frame_id and frame_time_ms are
                    // declared inside the loop, so each task gets its own values, and a failing
                    // frame is logged and yields null.
                    var task = System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            if (cancel.IsCancellationRequested)
                                throw new Exception("Arborted!");
                            var r = Processing.Inspect(img, true);
                            // OK comes from TrueForAll, which is true for a frame with no
                            // measures.
                            return new SimpleFrameResult()
                            {
                                V = video_idx,
                                F = frame_id,
                                T = frame_time_ms,
                                OK = r.Measures.TrueForAll(x => x.OK),
                                Vals = r.Measures.Select(x => new MeasureValue()
                                {
                                    K = x.Name,
                                    V = x.Value
                                }).ToList()
                            };
                        }
                        catch (Exception ex)
                        {
                            Logger.Error($"[{video_idx}, {frame_id}] " + ex.Message);
                        }
                        return null;
                    });
                    res_list.Add(task);
                    GC.Collect();
                }
                System.Threading.Tasks.Task.WhenAll(res_list);
                // Reading Result waits for each task. Rows keep submission order, and failed
                // frames are dropped.
                return res_list.Select(x => x.Result).ToList().FindAll(x => x != null);
            }
            catch (Exception ex)
            {
                Logger.Error($"[{video_idx}] " + ex.Message);
            }
            return null;
        }
    }
}
