/*
 * Calibrates a camera and then a laser plane from frames of an MP4 video. Frames are read through
 * _cap at the index picked on the progress bar, then ProcessCurrentImg converts them to gray,
 * detects the calibration pattern, optionally overlays the laser stripe and undistorts, and shows
 * the result. Frames with a detected pattern are collected in _imgs; btCalib_Click first fits
 * _camModel from them, and only after that, with laser mode on, turns each sample's laser pixels
 * into 3D points and fits _laserPlane. Detector settings persist in the registry as CBOR, and
 * btSave_Click writes both results to one JSON file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.MV;
using LotusAPI.HW;
using Math = System.Math;
using Image = LotusAPI.MV.Image;
using LotusAPI.Controls;
using System.Drawing;
using LotusAPI.Math;
using Abeo.Controls;

namespace RailInspectionCalib
{
    public partial class FormCalib : Form
    {
        /// <summary>
        /// Null until a video is opened; the video handlers return early while it is null.
        /// </summary>
        VideoCapture _cap = null;

        CalibPatternDetector _detector = new CalibPatternDetector();
        LaserStripeDetector _laser_detector = new LaserStripeDetector();
        List<Image> _imgs = new List<Image>();

        /// <summary>
        /// Detection result for _gimg, null until the first frame is processed; btAdd_Click reads
        /// it to reject frames without a pattern.
        /// </summary>
        CalibPatternDetector.Result _crrResult = null;

        Image _gimg = null;
        /// <summary>
        /// _crrImg is the color frame being shown, either from the video or from a stored sample;
        /// _gimg is its grayscale copy.
        /// </summary>
        Image _crrImg = null;

        /// <summary>
        /// Its IsCalibrated flag gates undistortion, laser calibration and saving.
        /// </summary>
        CameraModel _camModel = new CameraModel();

        /// <summary>
        /// Null until laser calibration runs; saving refuses while it is null.
        /// </summary>
        Plane3f _laserPlane = null;

        public FormCalib()
        {
            Registry.SetApplicationName(@"WELDEFEN\App\RailInspectionCalib");
            InitializeComponent();
            // Registered after InitializeComponent, because logView1 exists only from then on.
            Logger.Add(new LogViewLogger(logView1));
            Library.InitializeNoPlugin();
            Init();

            // Library.Terminate runs only when the user confirms closing; otherwise the close is
            // cancelled.
            FormClosing += delegate (object o, FormClosingEventArgs e)
            {
                if (!DialogUtils.AskForConfirmation("Do you want to close this application?"))
                {
                    e.Cancel = true;
                    return;
                }
                Library.Terminate();
            };
        }

        private void Init()
        {
            try
            {
                // A missing registry value yields an empty array, and a null read falls back to
                // default settings. If this line throws, the next one is skipped, so both
                // detectors keep their field initializers.
                _detector = JsonUtils.Read<CalibPatternDetector>(Json.FromCBOR((byte[])Registry.GetByteArrayValue("Detector", new byte[] { }))) ?? new CalibPatternDetector();
                _laser_detector = JsonUtils.Read<LaserStripeDetector>(Json.FromCBOR((byte[])Registry.GetByteArrayValue("LaserDetector", new byte[] { }))) ?? new LaserStripeDetector();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Captures from _cap at its current FrameIndex, which callers set first. GC.Collect in
        /// finally runs whether capture succeeds or fails.
        /// </summary>
        private void CaptureNextFrame()
        {
            try
            {
                if (_cap == null) return;
                _crrImg = _cap.Capture();
                ProcessCurrentImg();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Needs _crrImg to be set; the callers catch and log what is thrown otherwise.
        /// </summary>
        private void ProcessCurrentImg()
        {
            GC.Collect();
            _gimg = _crrImg.ToGray();
            _crrResult = _detector.Detect(_gimg);
            var plot = _gimg.ToBGR();
            if (!_crrResult.IsEmpty)
            {
                _crrResult.Draw(plot, 5, System.Drawing.Color.Lime, System.Drawing.Color.Magenta);
                if (ckbLaserCalib.Checked)
                {
                    // Laser mask: at half scale, HSV is smoothed and thresholded to hue 160–180,
                    // saturation 100–255 and value 150–255, then dilated, scaled back by 2 and
                    // eroded. For a 1920x1080 frame that is 960x540 and back to 1920x1080, so it
                    // can be combined with the full-size third channel. btCalib_Click repeats this
                    // pipeline, so changes must be made in both places.
                    var rmask = _crrImg.Scale(0.5).ToHSV().Smooth(SmoothMethod.Gaussian, 2).InRange(new Vector3d(160, 100, 150), new Vector3d(180, 255, 255)).ToGray().Dilate(MorphShape.Ellipse, 5).Scale(2).Erode(MorphShape.Ellipse, 5);
                    var mask = rmask & _crrImg.Split()[2].Smooth(SmoothMethod.Gaussian, 2);

                    var ptsl = _laser_detector.Apply(mask);
                    plot.Plot(ptsl, System.Drawing.Color.Magenta);
                }
            }

            // Undistortion runs on the finished plot, so the overlays are warped together with the
            // image.
            if (_camModel.IsCalibrated && ckbUndistort.Checked)
            {
                plot = _camModel.Undistort(plot);
            }
            imgview.SetImage(plot);
        }

        private void btLoad_Click(object sender, EventArgs e)
        {
            try
            {
                var path = DialogUtils.ShowOpenFileDialog("Open video file", "MP4|*.mp4");
                if (path == "") return;
                _cap = new VideoCapture(path);
                _cap.FrameIndex = 0;
                vidProgress.Minimum = 0;
                // Zero-based frame range: a 300-frame video gives slider values 0 to 299.
                vidProgress.Maximum = _cap.FrameCount - 1;
                vidProgress.Value = 0;
                CaptureNextFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void vidProgress_ValueChangedEvent(decimal new_value)
        {
            try
            {
                if (_cap == null) return;
                // The decimal slider value is truncated to an integer frame index.
                _cap.FrameIndex = (int)new_value;
                CaptureNextFrame();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btDetector_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are stored and the frame redetected only when the dialog returns true.
                if (DialogUtils.ShowObjectPropertyDialog(_detector, "Detector settings"))
                {
                    Registry.SetValue("Detector", JsonUtils.ToJson(_detector).CBOR);
                    CaptureNextFrame();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btLaserDetector_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogUtils.ShowObjectPropertyDialog(_laser_detector, "Laser detector settings"))
                {
                    Registry.SetValue("LaserDetector", JsonUtils.ToJson(_laser_detector).CBOR);
                    CaptureNextFrame();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the color frame, not the gray one. The label uses the count after adding,
                // so removing Sample_2 of three and adding again yields a second Sample_3.
                if (_gimg == null || _crrResult.IsEmpty) return;
                _imgs.Add(_crrImg);
                lbSamples.Items.Add($"Sample_{_imgs.Count}");
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            try
            {
                var id = lbSamples.SelectedIndex;
                // lbSamples items and _imgs stay index-aligned, so both are removed at the same
                // index.
                if (id < 0 || id >= _imgs.Count) return;
                if (DialogUtils.AskForConfirmation("Are you sure you want to remove the selected item?"))
                {
                    lbSamples.Items.RemoveAt(id);
                    _imgs.RemoveAt(id);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btRemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogUtils.AskForConfirmation("Are you sure you want to remove all samples?"))
                {
                    _imgs.Clear();
                    lbSamples.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbSamples_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var id = lbSamples.SelectedIndex;
                if (id < 0 || id >= _imgs.Count) return;
                // Shows a stored sample without moving the video position.
                _crrImg = _imgs[id];
                ProcessCurrentImg();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btCalib_Click(object sender, EventArgs e)
        {
            try
            {
                // The count is checked before detection; samples whose pattern is not found again
                // are skipped below, so fewer than six may actually be used.
                if (_imgs.Count < 6) throw new Exception("Insufficient calib sample!");
                if (ckbLaserCalib.Checked)
                {
                    // For each sample, the pattern gives the camera pose, and that pose lifts the
                    // laser pixels to 3D; the points from all samples are pooled into one plane
                    // fit.
                    if (!_camModel.IsCalibrated) throw new Exception("Please calibrate camera first!");
                    var laserPnts = new List<Point3f>();
                    _imgs.ForEach(x =>
                    {
                        var gimg = x.ToGray();
                        var result = _detector.Detect(gimg);
                        if (!result.IsEmpty)
                        {
                            var rmask = x.Scale(0.5).ToHSV().Smooth(SmoothMethod.Gaussian, 2).InRange(new Vector3d(160, 100, 150), new Vector3d(180, 255, 255)).ToGray().Dilate(MorphShape.Ellipse, 5).Scale(2).Erode(MorphShape.Ellipse, 5);
                            var mask = rmask & x.Split()[2].Smooth(SmoothMethod.Gaussian, 2);

                            var ptsl = _laser_detector.Apply(mask);
                            var mat = _camModel.EstimatePose(result.GetImagePoints(), result.GetObjectPoints());
                            var ptsl3d = _camModel.Calc3DPoints(ptsl, mat);

                            laserPnts.AddRange(ptsl3d);
                        }
                    });
                    _laserPlane = Plane3f.Estimate(laserPnts.ToArray());
                    Logger.Info("Laser plane: " + _laserPlane);
                }
                else
                {
                    var calibdata = new CameraCalibData();
                    _imgs.ForEach(x =>
                    {
                        var gimg = x.ToGray();
                        var result = _detector.Detect(gimg);
                        if (!result.IsEmpty)
                        {
                            calibdata.Add(result.GetImagePoints(), result.GetObjectPoints());
                        }
                    });
                    // The model resolution comes from the first sample, so all samples are
                    // expected to share it.
                    _camModel.Resolution = _imgs[0].Resolution;

                    var err = _camModel.Calib(calibdata);
                    Logger.Info("Calibration error: " + err.ToString("0.000"));
                    // Only the log message depends on this threshold: an error of 0.45 is reported
                    // as success and 0.72 as failure.
                    if (err <= 0.6)
                        Logger.Info("Calibration succeeded!");
                    else
                        Logger.Error("Calibration failed (error > 0.5)");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the camera model and the laser plane must exist before the file dialog
                // opens.
                if (!_camModel.IsCalibrated) throw new Exception("Camera is not calibrated");
                if (_laserPlane == null) throw new Exception("Laser plane is not calibrated");
                var path = DialogUtils.ShowSaveJsonFileDialog("Save calib data");
                if (path == "") return;
                var json = new Json();
                // The file holds two sections, CameraModel and LaserPlane.
                _camModel.Write(json["CameraModel"]);
                _laserPlane.Write(json["LaserPlane"]);
                Json.WriteToFile(path, json);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Redraws the current frame under the new undistort state.
        /// </summary>
        private void ckbUndistort_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessCurrentImg();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void imgview_KeyDown(Abeo.Controls.Roundable.RoundImageView sender, KeyEventArgs e)
        {

        }

        private void FormCalib_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_cap == null) return;
                switch (e.KeyCode)
                {

                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void FormCalib_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Redraws the current frame so that the laser overlay appears or disappears with the
        /// checkbox.
        /// </summary>
        private void ckbLaserCalib_CheckedChangedEvent(FlatCheckBox sender, bool isChecked)
        {
            try
            {
                ProcessCurrentImg();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
    }
}
