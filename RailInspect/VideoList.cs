/*
 * Treats an ordered list of video files as one continuous timeline of frames and milliseconds.
 * SetFiles builds a VideoInfo per file and gives each its absolute start frame and start time from
 * running sums. The navigation methods set _videoIdx and open a new CurrentVideoCap from the
 * chosen file. Frames are read into one reused Image. Global frame indexes and times are found by
 * summing FrameCount or TimeMs over the earlier videos. SetFiles and then a navigation call must
 * run before the members that read CurrentVideoCap without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LotusAPI;
using LotusAPI.HW;
using LotusAPI.MV;
using LotusAPI.Controls;
namespace WELDEFEN.App.RailInspect
{
    public class VideoList
    {
        /// <summary>
        /// List order defines the timeline: earlier entries come first in global frame and time
        /// numbering.
        /// </summary>
        public List<WELDEFEN.App.RailInspection.VideoInfo> VideoFiles { get; set; } = new List<WELDEFEN.App.RailInspection.VideoInfo>();

        /// <summary>
        /// Replaced with a fresh capture on every video change, and set to null when a requested
        /// index is out of range or the list is empty.
        /// </summary>
        public VideoCapture CurrentVideoCap { get; protected set; } = null;
        public int Count { get { return VideoFiles.Count; } }

        /// <summary>
        /// Can become -1 when GotoLastVideo runs on an empty list; CurrentVideo then returns null.
        /// </summary>
        int _videoIdx = 0;

        /// <summary>
        /// Every capture overwrites this buffer, so callers of the Capture methods get the same
        /// Image object each time.
        /// </summary>
        Image m_crrFrame = new Image();

        public int CrrVideoIdx { get { return _videoIdx; } }

        public void GotoVideo(int idx)
        {
            // An out-of-range index clears the capture but leaves _videoIdx at its old value.
            if (idx < 0 || idx >= Count)
            {
                CurrentVideoCap = null;
                return;
            }

            _videoIdx = idx;

            CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
            CurrentVideoCap.FrameIndex = 0;

            // The previous capture is no longer referenced here; this asks the runtime to collect
            // it now.
            GC.Collect();
        }

        public void Goto(int video_idx, int frame_idx)
        {
            if (video_idx < 0 || video_idx >= Count)
            {
                CurrentVideoCap = null;
                return;
            }

            _videoIdx = video_idx;

            CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();

            // Out-of-range frames clamp to the ends, e.g. 500 on a 300-frame video becomes 299.
            if (frame_idx < 0) frame_idx = 0;
            if (frame_idx >= CurrentVideo.FrameCount) frame_idx = CurrentVideo.FrameCount - 1;

            CurrentVideoCap.FrameIndex = frame_idx;

            GC.Collect();
        }

        public void GotoLastVideo()
        {
            // Assigned before the empty check, so an empty list leaves the index at -1.
            _videoIdx = Count - 1;

            if (Count == 0)
            {
                CurrentVideoCap = null;
                return;
            }

            CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
            CurrentVideoCap.FrameIndex = 0;

            GC.Collect();
        }

        public void GotoFirstVideo()
        {
            _videoIdx = 0;

            if (Count == 0)
            {
                CurrentVideoCap = null;
                return;
            }

            CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
            CurrentVideoCap.FrameIndex = 0;

            GC.Collect();
        }

        public void GotoNextVideo()
        {
            if (Count == 0)
            {
                CurrentVideoCap = null;
                return;
            }

            _videoIdx++;
            // Stepping past the last video does not wrap: with Count 3 and index 2, the index
            // returns to 2 and the capture is reopened at that video's last frame.
            if (_videoIdx >= Count)
            {
                _videoIdx = Count - 1;
                if (_videoIdx >= 0)
                {
                    CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
                    CurrentVideoCap.FrameIndex = CurrentVideo.FrameCount - 1;
                }
                GC.Collect();
                return;
            }

            CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
            CurrentVideoCap.FrameIndex = 0;

            GC.Collect();
        }

        public void GotoPrevVideo()
        {
            // At the first video there is nothing earlier, so the current capture rewinds to frame
            // 0 instead.
            if (_videoIdx <= 0)
            {
                if (CurrentVideoCap != null)
                    CurrentVideoCap.FrameIndex = 0;

                return;
            }

            _videoIdx--;
            CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
            CurrentVideoCap.FrameIndex = 0;

            GC.Collect();
        }

        public bool EndOfVideos
        {
            get
            {
                // True only when on the last video at or past its final frame; needs a non-null
                // CurrentVideoCap.
                return _videoIdx >= Count-1 && CurrentVideoCap.FrameIndex >= CurrentVideo.FrameCount - 1;
            }
        }

        public WELDEFEN.App.RailInspection.VideoInfo CurrentVideo {
            get
            {
                if (_videoIdx >= 0 && _videoIdx < Count)
                    return VideoFiles[_videoIdx];
                else
                    return null;
            }
        }
        public Image CaptureNextFrame()
        {
            if (CurrentVideoCap == null)
                return null;

            CurrentVideoCap.Capture(m_crrFrame);
            return m_crrFrame;
        }

        public Image CaptureCurrentFrame()
        {
            if (CurrentVideoCap == null)
                return null;

            if (_videoIdx >= Count)
                return null;

            if (CurrentVideoCap.FrameIndex >= CurrentVideoCap.FrameCount)
                return null;

            CurrentVideoCap.Capture(m_crrFrame);
            // Steps FrameIndex back by one after reading, so the position stays put if Capture
            // advances it by one.
            CurrentVideoCap.FrameIndex--;

            return m_crrFrame;
        }

        public void SetCurrentVideoFramePos(double pos)
        {
            if (_videoIdx >= Count)
                return;

            Logger.Debug($"Pos={pos}");
            int total_frames = CurrentVideo.FrameCount;
            // pos is a percentage: pos 50 on 300 frames gives 150; pos 100 gives 300, clamped to
            // 298; a 1-frame video clamps to 0.
            int frame = (int)(pos * total_frames / 100.0);
            if (frame < 0) frame = 0;
            if (frame >= total_frames - 1)
                frame = Math.Max(total_frames - 2, 0);

            CurrentVideoCap?.SetFramePos(frame);
        }

        /// <summary>
        /// Global index = frames of all earlier videos + the local index.
        /// </summary>
        public int CurrentFrameIndex { get { return GetFrameIndex(_videoIdx, CurrentVideoCap.FrameIndex); } }

        public double CurrentTimeMs { get { return GetFrameTimeMs(_videoIdx, CurrentVideoCap.FrameIndex); } }

        public void SetCurrentTime(double time_ms)
        {
            // t2 is this video's start time plus DtMs times FrameCount, so the requested time is
            // mapped linearly within the video. Example: t1 10000, DtMs 40, 250 frames gives t2
            // 20000, and time 15000 gives frame 125. Times outside the video clamp to its first or
            // last frame and never switch videos.
            double t1 = GetFrameTimeMs(_videoIdx, 0);
            double t2 = GetFrameTimeMs(_videoIdx, CurrentVideoCap.FrameCount);

            int frame_idx = (int)((time_ms - t1) * CurrentVideoCap.FrameCount / (t2 - t1));

            if (frame_idx < 0) frame_idx = 0;
            if (frame_idx >= CurrentVideo.FrameCount)
                frame_idx = CurrentVideo.FrameCount - 1;

            CurrentVideoCap.SetFramePos(frame_idx);
        }


        public string CurrentTimeString
        {
            get
            {
                double time_ms = CurrentTimeMs;
                // Example: 3723456.7 ms gives 01:02:03.457, with ms rounded by the 000 format.
                // Hours wrap after 24.
                double ms = time_ms % 1000;
                double s = Math.Floor(time_ms / 1000 % 60);
                double m = Math.Floor(time_ms / 1000 / 60 % 60);
                double h = Math.Floor(time_ms / 1000 / 60 / 60 % 24);
                return $"{h:00}:{m:00}:{s:00}.{ms:000}";
            }
        }

        public int TotalFrameCount
        {
            get
            {
                return VideoFiles.Sum(x => x.FrameCount);
            }
        }

        public double TotalTimeMs
        {
            get
            {
                return VideoFiles.Sum(x => x.TimeMs);
            }
        }

        public int GetFrameIndex(int video_id, int frame_id)
        {
            // Take sums only the preceding videos: with counts 300 and 200, GetFrameIndex(1, 10)
            // is 310.
            return VideoFiles.Take(video_id).Sum(x => x.FrameCount) + frame_id;
        }

        public double GetFrameTimeMs(int video_id, int frame_id)
        {
            // The frame offset uses this video's own DtMs, added to the summed durations of
            // earlier videos.
            return VideoFiles.Take(video_id).Sum(x => x.TimeMs) + VideoFiles[video_id].DtMs * frame_id;
        }

        /// <summary>
        /// Walks the cumulative frame counts. With counts 300 and 200, frame_id 310 selects video 1
        /// at local frame 10. Expects 0 ≤ frame_id &lt; TotalFrameCount. A new capture opens only
        /// when the video changes.
        /// </summary>
        public void SetFrameIndex(int frame_id)
        {
            int accum = 0;
            int video_id = 0;

            while (true)
            {
                if (accum + VideoFiles[video_id].FrameCount > frame_id)
                {
                    if (video_id != _videoIdx)
                    {
                        _videoIdx = video_id;
                        CurrentVideoCap = VideoFiles[_videoIdx].CreateCapture();
                    }
                    CurrentVideoCap.FrameIndex = frame_id - accum;
                    return;
                }
                else
                {
                    accum += VideoFiles[video_id].FrameCount;
                    video_id++;
                }
            }
        }

        public string[] GetFileNames()
        {
            return VideoFiles.Select(x => x.FileName).ToArray();
        }
        public void SetFiles(string[] filenames)
        {
            Logger.Debug("Loading video information...");

            // Reloading replaces the whole list but leaves _videoIdx and CurrentVideoCap
            // untouched, so a Goto call should follow.
            VideoFiles.Clear();
            VideoFiles.AddRange(filenames.Select(x => new WELDEFEN.App.RailInspection.VideoInfo(x)).ToArray());

            // Running sums assign absolute starts: counts 300 and 200 give start frames 0 and 300,
            // and times accumulate the same way.
            int frame_count_sum = 0;
            double time_sum = 0;
            for (int i = 0; i < VideoFiles.Count; i++)
            {
                WELDEFEN.App.RailInspection.VideoInfo video = VideoFiles[i];
                video.SetAbsStartFrameId(frame_count_sum);
                video.SetAbsStartTimeMs(time_sum);

                frame_count_sum += video.FrameCount;
                time_sum += video.TimeMs;
            }

            Logger.Debug("File count: " + VideoFiles.Count);
            Logger.Debug("Total frame: " + TotalFrameCount);
            Logger.Debug("Total time: " + TotalTimeMs + "ms");
        }

        public void InitGraphs()
        {
            var names = WELDEFEN.App.RailInspection.Global.Measurements.Select(x => x.Name).ToList();
            foreach (var video in VideoFiles)
            {
                video.GraphSeries.Clear();
                // Each video gets one series per measurement name, followed by one "_Error" series
                // per name, in that order; its error list is emptied.
                video.GraphSeries.AddRange(names.Select(x => new Graph.Series(x)));
                video.GraphSeries.AddRange(names.Select(x => new Graph.Series(x + "_Error")));
                video.ErrorList.Clear();
            }
        }
    }
}
