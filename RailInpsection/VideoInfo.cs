/*
 * Describes one video file: its frame count, resolution and frame rate, read once when it is
 * constructed. It also exposes derived timing and the time and frame span it covers on a shared
 * absolute timeline. It also holds graph series and a list of failed measurement results for the
 * video.
 */
using System;
using System.Collections.Generic;
using LotusAPI.HW;
using LotusAPI.MV;
using LotusAPI.Math;

namespace WELDEFEN.App.RailInspection
{
    public class VideoInfo
    {
        public string FilePath { get; set; } = "";
        public int FrameCount { get; set; } = 0;
        public double FPS { get; set; } = 30.0;
        public System.Drawing.Size Resolution { get; set; } = new System.Drawing.Size(0, 0);
        public List<LotusAPI.Controls.Graph.Series> GraphSeries = new List<LotusAPI.Controls.Graph.Series>();
        public List<MeasurementResult> ErrorList = new List<MeasurementResult>();

        /// <summary>
        /// Opens the file once only to read its properties and disposes the capture straight away.
        /// An unreadable path fails here, inside the `VideoCapture` constructor.
        /// </summary>
        public VideoInfo(string file_path)
        {
            this.FilePath = file_path;
            using(LotusAPI.HW.VideoCapture vs = new LotusAPI.HW.VideoCapture(this.FilePath))
            {
                this.FrameCount = vs.FrameCount;
                this.Resolution = vs.Resolution;
                this.FPS = vs.FPS;
            }
        }

        /// <summary>
        /// Returns a new capture each call, and the caller owns and disposes it. An empty or
        /// missing path throws before anything is opened.
        /// </summary>
        public LotusAPI.HW.VideoCapture CreateCapture()
        {
            if (this.FilePath == "") throw new Exception("Invalid file path (" + FilePath + ")");
            if (System.IO.File.Exists(this.FilePath) == false) throw new Exception("File does not exist! (" + FilePath + ")");
            return new LotusAPI.HW.VideoCapture(this.FilePath);
        }

        public string FileName { get => (new System.IO.FileInfo(FilePath)).Name; }
        /// <summary>
        /// Length of the video in milliseconds. Example: 300 frames at 30 FPS gives a `DtMs` of
        /// 33.33 and a `TimeMs` of 10000.
        /// </summary>
        public double TimeMs { get => FrameCount * DtMs; }
        public double DtMs { get => 1000.0/FPS; }

        public double AbsStartTimeMs { get; private set; }
        public double AbsEndTimeMs { get; private set; }
        public int AbsStartFrameId { get; private set; }
        public int AbsEndFrameId { get; private set; }

        /// <summary>
        /// The end is the start time of the last frame, not the end of playback. Example: a start
        /// of 1000 ms with 300 frames at 30 FPS gives 1000 + 299 × 33.33 ≈ 10966.7 ms.
        /// </summary>
        public void SetAbsStartTimeMs(double time)
        {
            AbsStartTimeMs = time;
            AbsEndTimeMs = time + (FrameCount - 1) * DtMs;
        }

        /// <summary>
        /// The end id is inclusive. Example: a start id of 100 with 300 frames gives an end id of
        /// 399.
        /// </summary>
        public void SetAbsStartFrameId(int id)
        {
            AbsStartFrameId = id;
            AbsEndFrameId = id + (FrameCount - 1);
        }
    }
}
