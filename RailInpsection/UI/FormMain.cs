/*
 * The main inspection window: it hosts four page controls in panel_Main, switches between them
 * with the exclusive top buttons, and runs the side-menu commands. The constructor links each top
 * button to its page and then calls sideButtonClick once for Home. That call sets up the page and
 * decides which side-menu buttons are visible. The side-menu handlers pass work to the page
 * controls or to Global state. Each handler catches any exception and only logs its message.
 * bt_SaveReport_Click writes two CSV files from Global.Videos.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LotusAPI;
using System.IO;
using Abeo.Controls;
using LotusAPI.MV;

namespace WELDEFEN.App.RailInspection.UI
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// The four pages are created once, with the form. The constructor puts them all in
        /// panel_Main, so switching pages never creates a new control.
        /// </summary>
        private HomeUI _uiHome = new HomeUI();
        private RoiSettingUI _uiRoiSetting = new RoiSettingUI();
        private LogUI _uiLog = new LogUI();
        private FloorConfigUI _uiFloorConfig = new FloorConfigUI();

        /// <summary>
        /// One ToolTip serves all four top buttons. Their MouseMove handlers set the text again on
        /// every move.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        #region [Constructors...]
        public FormMain()
        {
            InitializeComponent();
            
            // This runs before the simulated Home click below, which already asks the home page to
            // process a frame.
            Library.InitializeNoPlugin();

            // Links each top button to the page it shows. sideButtonClick compares the sender
            // against these same four buttons.
            btHome.ControlToBringToFront = _uiHome;
            btDetectorConfigs.ControlToBringToFront = _uiRoiSetting;
            btLog.ControlToBringToFront = _uiLog;
            btFloorView.ControlToBringToFront= _uiFloorConfig;

            panel_Main.Controls.Add(_uiHome);
            panel_Main.Controls.Add(_uiRoiSetting);            
            panel_Main.Controls.Add(_uiLog);
            panel_Main.Controls.Add(_uiFloorConfig);

            // Replays a Home click so the side-menu visibility matches btHome, which the designer
            // sets as checked. The null event args are never read.
            sideButtonClick(btHome, null);

            // The menu starts collapsed. The designer sets its width to 200, which equals the
            // animator's MaxSize, and the animator's MinSize is 0.
            panel_SideMenu.Width = 0;

            // The delays are in milliseconds. The tip appears after 1 s, stays for 5 s, and
            // reappears 0.5 s after moving to another control.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the associated control has focus
            toolTip.ShowAlways = true;
            toolTip.IsBalloon = false;
        }
        #endregion

        #region [Events...]
        #region [Helpers...]
        private void versionLabel1_Click(object sender, EventArgs e)
        {

        }
        private void btClose_Click(object sender, EventArgs e)
        {            
            this.Close();
        }

        /// <summary>
        /// Sets the toggle back to unchecked, then collapses the panel. BeginInvoke posts the
        /// Shrink call to the message queue, so it runs after the current click handler returns.
        /// </summary>
        private void ShrinkMenu()
        {
            bt_SideMenu.Checked = false;
            
            BeginInvoke(new Action(() => { animator_SideMenu.Shrink(); }));
        }
        #endregion

        #region [Main...]
        /// <summary>
        /// Called when user clicked side bar button
        /// </summary>
        private void sideButtonClick(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not a FlatExclusiveCheckedButton, clicked is null and no page
                // branch runs, but the visibility rules below still apply.
                FlatExclusiveCheckedButton clicked = sender as FlatExclusiveCheckedButton;                

                if (clicked == btHome)
                {                    
                    // Re-entering Home re-processes the current frame, so the view reflects any
                    // settings changed on the other pages.
                    _uiHome.ProcessCurrentFrame();
                }
                else if (clicked == btDetectorConfigs)
                {                    
                    // The ROI page gets the current Global.SampleImage and resets its view every
                    // time it is opened.
                    _uiRoiSetting.Image = Global.SampleImage;
                    _uiRoiSetting.ResetView();                    
                }
                else if (clicked == btFloorView)
                {
                    _uiFloorConfig.ReinitList();
                }

                // Visibility follows the Checked states read after the click. Home shows the two
                // open buttons and Save Report. Detector and Floor share Save and Open config.
                // Detector also shows calibration, and Floor shows floor image. On the Log page
                // all seven of these are hidden, and only Settings stays.
                bt_SaveReport.Visible = bt_OpenDir.Visible = bt_OpenFile.Visible = btHome.Checked;
                bt_Save.Visible = bt_OpenConfig.Visible =  btDetectorConfigs.Checked || btFloorView.Checked;
                bt_OpenCalibFile.Visible = btDetectorConfigs.Checked;
                bt_OpenFloorImage.Visible = btFloorView.Checked;
            }
            catch (Exception excep)
            {
                // Only the message is logged, and nothing is rethrown, so the button states set so
                // far remain as they are.
                Logger.Error(excep.Message);
            }
        }
        #endregion       

        #endregion

        private void flatButton2_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btSetting_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btOpen_Click(object sender, EventArgs e)
        {
            try
            {
                _uiHome.OpenVideoFile();
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Save is shown only on the Detector and Floor pages. Both pages write through
                // this one Global.SaveConfig call.
                Global.SaveConfig();
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void btOpenMultiple_Click(object sender, EventArgs e)
        {
            try
            {
                _uiHome.OpenVideoFileDir();
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void btDetectorConfig_Click(object sender, EventArgs e)
        {
        }

        private void btFloorConfig_Click(object sender, EventArgs e)
        {
        }

        private void bt_SideMenu_CheckedChanged(object sender, EventArgs e)
        {           

            // Handles a click that lands mid-animation. For example, the menu is growing and a
            // click makes Checked false. The Busy branch sets it back to true, and Grow is chosen
            // again, so the running animation is not reversed.
            if (animator_SideMenu.Busy)
            {
                // 중분에 누르면 토글
                bt_SideMenu.Checked = !bt_SideMenu.Checked;
            }

            if (bt_SideMenu.Checked)
                animator_SideMenu.Grow();
            else
                animator_SideMenu.Shrink();
        }        

        private void bt_Settings_Click(object sender, EventArgs e)
        {
            try
            {
                // Edits Global.Setting in place through a property dialog, then collapses the side
                // menu.
                DialogUtils.ShowObjectPropertyDialog(Global.Setting, "Settings");
                ShrinkMenu();
            }
            catch (Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void btHome_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip.SetToolTip(btHome, "홈으로 이동");
        }

        private void btDetectorConfigs_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip.SetToolTip(btDetectorConfigs, "ROI 설정");
        }

        private void btFloorView_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip.SetToolTip(btFloorView, "플로어 설정");
        }

        private void btLog_MouseMove(object sender, MouseEventArgs e)
        {
            toolTip.SetToolTip(btLog, "로그 확인");
        }

        private void btHome_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void bt_OpenCalibFile_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path means the dialog was cancelled, and nothing is loaded.
                var path = DialogUtils.ShowOpenJsonFileDialog("Open calib data");
                
                if (path != "")
                {
                    Logger.Debug("Loading calibration data...");
                    var json = Json.ReadFromFile(path);
                    // The two keys are read one after the other. If LaserPlane fails, CamModel has
                    // already been replaced, and the catch only logs the message.
                    Global.CamModel = JsonUtils.Read<CameraModel>(json["CameraModel"]);
                    Global.LaserPlane = JsonUtils.Read<LotusAPI.Math.Plane3f>(json["LaserPlane"]);
                    Logger.Debug("OK");

                    DialogUtils.ShowInfoMsg("Calibration data loaded!");

                    // Repaints the ROI page so it draws with the new camera model and laser plane.
                    _uiRoiSetting.Repaint();
                }
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void bt_SaveReport_Click(object sender, EventArgs e)
        {
            try
            {
                var path = DialogUtils.ShowSaveFileDialog("Save report", "CSV File|*.csv");
                if (path == "") return;

                // Derives the second file name, for example out.csv becomes out_TOTAL.csv.
                // ChangeExtension with null removes the extension before the suffix is added.
                var path2 = Path.ChangeExtension(path, null) + "_TOTAL.csv";
                // The unit only labels the column headers. Values are written as stored.
                string unit = Global.Setting.Unit == Global.MeasurementUnit.Millimeter ? "mm" : "in";

                // Output result file
                {
                    var csv = new StringBuilder();

                    csv.AppendLine("Rail inspection report");
                    if (Global.Videos.VideoFiles.Count > 0)
                    {
                        csv.AppendLine("Report date," + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    }

                    Global.Videos.VideoFiles.ForEach(v =>
                    {
                        csv.AppendLine(",");
                        csv.AppendLine(v.FilePath);
                        // Length in seconds with three decimals, for example 900 frames at 30 FPS
                        // gives 30.000s.
                        csv.AppendLine("Video length," + (v.FrameCount / v.FPS).ToString("0.000") + "s");
                        csv.AppendLine("Error count," + v.ErrorList.Count.ToString());

                        if (v.ErrorList.Count > 0)
                        {
                            csv.AppendLine("Errors");

                            // Groups the errors by Measurement.SimpleString. Both header passes
                            // and every row pass read this same unchanged dictionary, so the
                            // columns line up.
                            var result_dict = new Dictionary<string, List<MeasurementResult>>();
                            v.ErrorList.ForEach(err =>
                            {
                                var key = err.Measurement.SimpleString;
                                List<MeasurementResult> sublist;
                                if (!result_dict.TryGetValue(err.Measurement.SimpleString, out sublist))
                                {
                                    sublist = new List<MeasurementResult>();
                                    result_dict[key] = sublist;
                                }
                                sublist.Add(err);
                            });

                            csv.AppendLine(",");
                            csv.Append("Measurement");
                            foreach (var item in result_dict)
                            {
                                // Each group takes three cells: an empty separator, Time and
                                // Distance.
                                csv.Append("," + item.Key + ",,");
                            }
                            csv.AppendLine();
                            foreach (var item in result_dict)
                            {
                                csv.Append(",Time(s),Distance(" + unit + "),");
                            }
                            csv.AppendLine();
                            // Row ii holds the ii-th error of every group, or ",,," where a group
                            // has run out. For example, groups of 3 and 1 errors give 3 rows, and
                            // the second group is blank in rows 2 and 3. The loop stops at the
                            // first row with no data.
                            int ii = 0;
                            while (true)
                            {
                                bool data_added = false;
                                StringBuilder row = new StringBuilder();
                                foreach (var item in result_dict)
                                {
                                    if (ii < item.Value.Count)
                                    {
                                        data_added = true;
                                        var result = item.Value[ii];
                                        row.Append(String.Format(",{0},{1},", result.Time, result.Value));
                                    }
                                    else row.Append(",,,");
                                }
                                ii++;
                                if (data_added) csv.AppendLine(row.ToString());
                                else break;
                            }
                        }
                    });

                    // Overwrites any existing file. The TOTAL file is written only if this step
                    // succeeds.
                    File.WriteAllText(path, csv.ToString());
                }

                // Output all data
                {
                    var csv = new StringBuilder();

                    csv.AppendLine("Rail inspection all data report");
                    if (Global.Videos.VideoFiles.Count > 0)
                    {
                        csv.AppendLine("Report date," + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    }

                    Global.Videos.VideoFiles.ForEach(v =>
                    {
                        csv.AppendLine(",");
                        csv.AppendLine(v.FilePath);
                        csv.AppendLine("Video length," + (v.FrameCount / v.FPS).ToString("0.000") + "s");
                        csv.AppendLine("DATA");

                        // Series whose name contains "_Error" are skipped in every pass, so the
                        // header cells and data cells stay aligned.
                        v.GraphSeries.ForEach(gs => 
                        {
                            if (gs.Name.Contains("_Error")) return;
                            csv.Append("," + gs.Name + ",,");
                        });
                        csv.AppendLine();

                        v.GraphSeries.ForEach(gs =>
                        {
                            if (gs.Name.Contains("_Error")) return;
                            csv.Append(",Time(s),Distance(" + unit + "),");
                        });
                        csv.AppendLine();

                        // This return leaves only the lambda for this video. The following videos
                        // are still written.
                        if (v.GraphSeries.Count == 0) return;
                        // The row count is the longest non-error series. Shorter series are padded
                        // with ",,,".
                        int ct = v.GraphSeries.FindAll(gs => !gs.Name.Contains("_Error")).Max(gs => gs.Count);
                        for(int i = 0; i < ct; i++)
                        {
                            v.GraphSeries.ForEach(gs =>
                            {
                                if (gs.Name.Contains("_Error")) return;
                                if(i < gs.Count)
                                {
                                    csv.Append(String.Format(",{0},{1},", gs.Points[i].X, gs.Points[i].Y));
                                }
                                else csv.Append(",,,");
                            });
                            csv.AppendLine();
                        }
                    });

                    File.WriteAllText(path2, csv.ToString());
                }

                // The message appears only after both files have been written. Any exception
                // before that is only logged.
                DialogUtils.ShowInfoMsg("Report file saved!");
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void bt_OpenConfig_Click(object sender, EventArgs e)
        {
            try
            {
                _uiRoiSetting.LoadConfig();
                // The floor list is rebuilt after the ROI page loads the config, so the list
                // reflects the loaded values.
                _uiFloorConfig.ReinitList();
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }

        private void bt_OpenFloorImage_Click(object sender, EventArgs e)
        {
            try
            {
                _uiFloorConfig.OpenImage();
            }
            catch(Exception excep)
            {
                Logger.Error(excep.Message);
            }
        }
    }
}
