/*
 * Holds the main form's settings and screen-state logic for one board, picked out by chip and bus
 * number. Setting files are read from and written to XML through XmlSerializer into two Mb86H55reb
 * objects: a working copy that the controls edit, and a copy reloaded from disk. The selected tab
 * picks encode or decode mode, and the SelectedTabPage methods copy the working object's values
 * into the controls. Asynchronous window messages go through DoMb86h55Events to OnMsg, then update
 * the message area and the screen mode, then reach any outside subscriber. SetScreenMode is the
 * one place that enables or disables menus and panels for each state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Mb86H55rebDll;
using System.Xml.Serialization;
using System.Xml;
using Microsoft.VisualBasic;

namespace obralio
{
    public partial class frmMain : Form
    {
        // Parameters to be assigned from outside(event-queuename).
        private int miBusNo = 0;
        /// <summary>
        /// Identify the board this form drives; they are set once in the constructor and passed to
        /// each object loaded from a setting file.
        /// </summary>
        private int miChipNo = 0;
        private int miCategory = 0;

        // Flag of window close.
        bool mbIsFormClose = false;


        // Flag of overwrite encode file.
        bool mbIsFileRewrite = false;

        /// <summary>
        /// Set from the constructor arguments; mPnlCanvas is the panel handed in by the caller.
        /// </summary>
        private bool mbDirectShowEnabled = false;
        private bool mbIsMb86h55rebOpened = false;
        private Panel mPnlCanvas = null;
        private Mb86H55reb.CAP_AND_PRE mFlagCapAndPre = Mb86H55reb.CAP_AND_PRE.BOTH;
        private bool mbEnableIntelMediaSDKH264Decoder = true;
        private int miEnableTBC = 1;


        // Operating control object
        private IContainer components = null;
        /// <summary>
        /// Set from the repeat option when decoding stops by itself, and read again when the
        /// matching cancel event arrives, which may restart decoding.
        /// </summary>
        private bool isRepeatOperation = false;
        /// <summary>
        /// The control that had focus when Processing mode began, so that Idle or Operating mode
        /// can give focus back to it.
        /// </summary>
        private Control currentFocus = null;
        private int originalWidth = 0;
        private int originalHeight = 0;

        private OptionForm option = new OptionForm();

        /// <summary>
        /// Copy of the setting file as it is on disk, reloaded by each load and save so it stays
        /// separate from the edited object below.
        /// </summary>
        private Mb86H55reb mb86h55rebOriginal = new Mb86H55reb();
        /// <summary>
        /// Working copy that the controls read and write; it is replaced each time a setting file
        /// is loaded.
        /// </summary>
        public Mb86H55reb mb86h55reb = new Mb86H55reb();

        /// <summary>
        /// InitializeComponent must run first so that the designer controls exist; after that the
        /// constructor only stores its arguments.
        /// </summary>
        public frmMain(int in_iChipNo, int in_iBusNo, ref Panel in_PnlCanvas, bool in_bDirectShowEnabled, int in_iCategory)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            //---------------------------------------------
            // Assign parameter
            miChipNo = in_iChipNo;
            miBusNo = in_iBusNo;
            mbDirectShowEnabled = in_bDirectShowEnabled;
            mPnlCanvas = in_PnlCanvas;
            miCategory = in_iCategory;
        }

        /// <summary>
        /// Formats a PID as "0x" followed by at least four lowercase hex digits, e.g. 256 gives
        /// "0x0100".
        /// </summary>
        private string ToPidString(int val)
        {
            return "0x" + val.ToString("x4");

        }

        /// <summary>
        /// Selects the first item whose leading number, as read by Conversion.Val, equals val; e.g.
        /// an item "192 kbps" matches 192. Each item must be a string. If nothing matches and the
        /// list is not empty, the selection is cleared to -1.
        /// </summary>
        private void SelectCombobox(ComboBox cmb, int val)
        {
            int selectedIndex = 0;
            foreach ( string cmbVal in cmb.Items )
            { // Bitrate
                if (Conversion.Val(cmbVal) == val)
                {
                    cmb.SelectedIndex = selectedIndex;
                    return;
                }
                selectedIndex++;
            }
            if (cmb.Items.Count != 0) cmb.SelectedIndex = -1;
        }
        /// <summary>
        /// refObj must be an int array that lines up with the combo's items, one entry per item,
        /// because the position of the match in the array is used as SelectedIndex. If nothing
        /// matches and the list is not empty, the selection is cleared to -1.
        /// </summary>
        private void SelectCombobox(ComboBox cmb, int val, System.Object refObj)
        {
            int selectedIndex = 0;
            foreach (int cmbVal in (int[])refObj)
            { // Bitrate
                if (cmbVal == val)
                {
                    cmb.SelectedIndex = selectedIndex;
                    return;
                }
                selectedIndex++;
            }
            if (cmb.Items.Count != 0) cmb.SelectedIndex = -1;
        }
        /// <summary>
        /// Turns a video format value and a frame value into a combo index, and the layout depends
        /// on the board and firmware. With HD firmware, fval 1 and rval 2 give index 3+2=5. In the
        /// other layouts fval 0 subtracts 3, so rval 3 gives index 0. Formats 3 and 4 share the
        /// offset of format 2, and any other fval leaves the selection as it was.
        /// </summary>
        private void SelectVideoFormatCombobox(ComboBox cmb, int fval, int rval)
        {
            if (Mb86H55reb.SUBSYSTEM_ID_HDMI == Mb86H55reb.SubsystemId)
            {
                if (Mb86H55reb.LSI_VERSION_H56 == Mb86H55reb.FirmLSIVersion)
                { // HD firm
                    switch (fval)
                    {
                        case 0:
                            {
                                cmb.SelectedIndex = rval;
                            } break;
                        case 1:
                            {
                                cmb.SelectedIndex = 3 + rval;
                            } break;
                        case 2:
                            {
                                cmb.SelectedIndex = 9 + rval;
                            } break;
                        case 3:
                        case 4:
                            {
                                cmb.SelectedIndex = 9 + rval;
                            } break;
                    }
                }
                else
                { // HD/SD firm
                    switch (fval)
                    {
                        case 0:
                            {
                                cmb.SelectedIndex = rval - 3;
                            } break;
                        case 1:
                            {
                                cmb.SelectedIndex = rval;
                            } break;
                        case 2:
                            {
                                cmb.SelectedIndex = 6 + rval;
                            } break;
                        case 3:
                        case 4:
                            {
                                cmb.SelectedIndex = 6 + rval;
                            } break;
                    }
                }
            }
            else
            { // HD/SD HDMI board
                switch (fval)
                {
                    case 0:
                        {
                            cmb.SelectedIndex = rval - 3;
                        } break;
                    case 1:
                        {
                            cmb.SelectedIndex = rval;
                        } break;
                    case 2:
                        {
                            cmb.SelectedIndex = 6 + rval;
                        } break;
                    case 3:
                    case 4:
                        {
                            cmb.SelectedIndex = 6 + rval;
                        } break;
                }
            }
        }
        /// <summary>
        /// Both short overloads forward with isEnableAuto false; the first one uses a minimum of 0.
        /// </summary>
        private bool SetUnsignedVal(TextBox txt, ref int val, int valueMax)
        {
            return SetUnsignedVal(txt, ref val, 0, valueMax, false);
        }
        private bool SetUnsignedVal(TextBox txt, ref int val, int valueMin, int valueMax)
        {
            return SetUnsignedVal(txt, ref val, valueMin, valueMax, false);
        }
        /// <summary>
        /// Checks the trimmed text and writes val only when every check passes; on any failure val
        /// is left as it was and false is returned. Empty text undoes the last edit of the box. A
        /// negative result from ApCmnStrToUnsignedInt, or a value below valueMin, gives the
        /// invalid-value message. A value above valueMax gives the too-large message, e.g. "9000"
        /// with a maximum of 8191. Either of these failures selects the text so the user can retype
        /// it.
        /// </summary>
        private bool SetUnsignedVal(TextBox txt, ref int val, int valueMin, int valueMax, bool isEnableAuto)
        {
            string text = txt.Text.Trim();
            if (text.Length == 0)
            {
                txt.Undo();
                DispMessage(NORBETRA_INPUTERR_INDISPENSABLE);
                return false;
            }

            int intVal = ApCmnStrToUnsignedInt(text);
            if (intVal < 0)
            {
                DispMessage(NORBETRA_INPUTERR_INVALID_VALUE);
                txt.SelectAll();
                return false;
            }

            if (intVal < valueMin)
            {
                DispMessage(NORBETRA_INPUTERR_INVALID_VALUE);
                txt.SelectAll();
                return false;
            }
            if (intVal > valueMax)
            {
                DispMessage(NORBETRA_INPUTERR_TOO_LARGE_VALUE);
                txt.SelectAll();
                return false;
            }
            val = intVal;
            return true;
        }

        /// <summary>
        /// Shows a message and also writes it to the log.
        /// </summary>
        private void DispMessage(string msg)
        {
            DispMessage(msg, true);
        }
        /// <summary>
        /// An empty message is dropped and is neither shown nor logged. Each new message is put at
        /// the top of the area with the time in front, so the newest is always first. The log line
        /// has CRLF swapped for spaces so it stays on one line.
        /// </summary>
        private void DispMessage(string msg, bool isWriteLog)
        {
            if (msg.Length > 0)
            {
                rtxtMsgArea.Text = DateTime.Now.ToLongTimeString() + "  " + msg + "\r\n" + rtxtMsgArea.Text;
                if (isWriteLog)
                {
                    mb86h55reb.WriteToLog("MsgArea, " + msg.Replace("\r\n", " "));
                }
            }
        }

        /// <summary>
        /// Builds a new Mb86H55reb from the XML file, binds it to this form's chip and sets the
        /// mode from the tab index (0 for encode, 1 for decode); any other index keeps the mode
        /// that was read from the file. CommitProperty runs after the mode is set. Errors from
        /// reading or parsing are not caught here and reach the caller, while the finally block
        /// still closes the stream.
        /// </summary>
        private Mb86H55reb LoadSettingFile(string file, int tabpageIdx)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                XmlTextReader reader = new XmlTextReader(fs);
                // With no resolver and DTDs prohibited, the reader fetches no outside resources,
                // and a file that contains a DTD makes Deserialize throw.
                reader.XmlResolver = null;
                reader.DtdProcessing = DtdProcessing.Prohibit;
                XmlSerializer serializer = new XmlSerializer(typeof(Mb86H55reb));
                Mb86H55reb mb = (Mb86H55reb)serializer.Deserialize(reader);
                mb.SetChipNo(miChipNo);

                //--- operation-mode ---
                switch (tabpageIdx)
                {
                    case 0: mb.operationMode = Mb86H55reb.NORBETRAFuncModeEnum.NORBETRAEnmFuncModeEnc; break;
                    case 1: mb.operationMode = Mb86H55reb.NORBETRAFuncModeEnum.NORBETRAEnmFuncModeDec; break;
                    default: break;
                }
                mb.CommitProperty();

                mb.ProductVersion = Application.ProductVersion;

                return mb;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }

        // # Create setting file.
        private bool LoadSetting()
        {
            //---------------------------------------
            // Load of DefaultSetting
            if (!LoadSetting(Path.Combine(Application.StartupPath, @"DefaultSetting.plyr")))
            {
                // When the default file fails, the message was already shown by the overload
                // below.
                return false;
            }

            // Clears the open-file name so the defaults are not taken for a user file, and offers
            // "New setting" as the save name; this replaces the title that the overload just set.
            openFileDialogSetting.FileName = "";
            saveFileDialogSetting.FileName = "New setting";
            SetTitle(saveFileDialogSetting.FileName);
            ChangeCurrentDirectory(Path.Combine(Application.StartupPath, @"DefaultSetting.plyr"));

            return true;
        }
        // # Load setting file.
        private bool LoadSetting(string file)
        {
            try
            {
                // Data loading
                mb86h55rebOriginal = LoadSettingFile(file, tabSettings.SelectedIndex);      // This clone always reloads original setting file, wether it is either DefaultSetting or user setting
                mb86h55reb = LoadSettingFile(file, tabSettings.SelectedIndex);

                openFileDialogSetting.FileName = file;
                saveFileDialogSetting.FileName = file;
                SetTitle(file);

                //---of firm---
                if ("" != mb86h55reb.firmFileName)
                {
                    // By this point both objects have already been replaced, so returning false
                    // here leaves the newly loaded settings in place.
                    if (!File.Exists(mb86h55reb.firmFileName))
                    {
                        DispMessage("The firm file cannot be opened in setting file.");
                        return false;
                    }
                }
                // When a board is selected, the firmware is rebooted and the device is reset
                // (ChangeFirmFile); with no board selected, the firmware is only rebooted and
                // shown (ShowFirmFile).
                if (-1 != cmbBoardSelection.SelectedIndex)
                {
                    ChangeFirmFile(mb86h55reb.firmFileName);
                }
                else
                {
                    ShowFirmFile(mb86h55reb.firmFileName);
                }

                return true;
            }
            catch (Exception e)
            {
                DispMessage("The file cannot be opened. \r\n(" + e.Message + "\r\n" + e.InnerException + ")");
                return false;
            }
            finally
            {
                // Runs whether the load worked or failed, so the controls always show whatever
                // mb86h55reb holds now.
                tabSettings_Selected(null, null);
            }
        }
        // # Save setting file when "save as" selected.
        private bool SaveSetting(string file)
        {
            // Data loading
            XmlSerializer serializer = new XmlSerializer(typeof(Mb86H55reb));

            // FileMode.Create overwrites any file that is already there. After the write, the file
            // is read back into the disk copy, so that copy matches exactly what was saved.
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Create))
                {
                    serializer.Serialize(fs, mb86h55reb);
                }

                mb86h55rebOriginal = LoadSettingFile(file, tabSettings.SelectedIndex);
                openFileDialogSetting.FileName = file;

                // Puts the saved path on the recent-files list and rebuilds the menu from that
                // list.
                Program.appSetting.AddSettingFile(file);
                UpdateRecentFilesMenu();

                SetTitle(file);

            }
            catch (Exception e)
            {
                DispMessage("The saving of the file failed. \r\n(" + e.Message + ")");
                return false;
            }
            return true;
        }


        //-------------------------------------------------------------------
        // Event
        //-------------------------------------------------------------------

        // # Select screen mode
        private void SetScreenMode(ScreenMode mode)
        {
            // Each mode sets the same group of menus and panels, so a mode never inherits a state
            // left behind by another. Processing saves the focused control, and Idle and Operating
            // give focus back to it when it is still enabled and visible. The firmware reboot item
            // is available in every mode except DeviceDisabled.
            switch (mode)
            {
                //------------------------------------------------------------------------------------------
                // Anything processing is not working.
                //    When it cannot start the processing, or when started processing is completed
                case ScreenMode.Idle:
                    {
                        tabSettings.Enabled = true;
                        pnlOperation.Enabled = true;
                        cmbBoardSelection.Enabled = true;
                        openSettingsToolStripMenuItem.Enabled = true;

                        recentFileRToolStripMenuItem.Enabled = true;

                        // Clears all three toggles so none of them stays pressed once work has
                        // ended.
                        tglEncode.Checked = false;
                        tglDecode.Checked = false;
                        tglAudio.Checked = false;

                        if (currentFocus != null)
                        {
                            if (currentFocus.Enabled && currentFocus.Visible)
                            {
                                currentFocus.Focus();
                            }
                        }

                        rebootFirmToolStripMenuItem.Enabled = true;
                    }
                    break;
                //------------------------------------------------------------------------------------------
                // Processing (initialization, retry graph building, reset hardware)
                case ScreenMode.Processing:
                    {
                        currentFocus = ActiveControl;

                        tabSettings.Enabled = false;
                        pnlOperation.Enabled = false;
                        cmbBoardSelection.Enabled = false;
                        openSettingsToolStripMenuItem.Enabled = false;

                        recentFileRToolStripMenuItem.Enabled = false;

                        rebootFirmToolStripMenuItem.Enabled = true;
                    }
                    break;
                //------------------------------------------------------------------------------------------
                // Operating
                //    Encode,Decode started. Time until the termination
                case ScreenMode.Operating:
                    {
                        openSettingsToolStripMenuItem.Enabled = false;
                        recentFileRToolStripMenuItem.Enabled = false;
                        tabSettings.Enabled = false;
                        // The operation panel stays usable so the running job can be stopped,
                        // while settings and board choice are locked.
                        pnlOperation.Enabled = true;
                        cmbBoardSelection.Enabled = false;


                        if (currentFocus != null)
                        {
                            if (currentFocus.Enabled && currentFocus.Visible)
                            {
                                currentFocus.Focus();
                            }
                        }

                        rebootFirmToolStripMenuItem.Enabled = true;
                    }
                    break;
                //------------------------------------------------------------------------------------------
                // Serious error happens
                //    It is when being unable to continue operation.
                case ScreenMode.SeriousError:
                    {
                        openSettingsToolStripMenuItem.Enabled = false;
                        recentFileRToolStripMenuItem.Enabled = false;
                        tabSettings.Enabled = false;
                        pnlOperation.Enabled = false;
                        cmbBoardSelection.Enabled = false;

                        rebootFirmToolStripMenuItem.Enabled = true;
                    }
                    break;
                case ScreenMode.DeviceDisabled:
                    {
                        // Settings stay editable so the user can correct the values that caused
                        // this state, while the operation panel stays locked.
                        openSettingsToolStripMenuItem.Enabled = true;
                        recentFileRToolStripMenuItem.Enabled = true;
                        tabSettings.Enabled = true;
                        pnlOperation.Enabled = false;
                        cmbBoardSelection.Enabled = true;

                        //--- Operational invalidation
                        rebootFirmToolStripMenuItem.Enabled = false;

                    }
                    break;
            }

            //---------------------------
            // store the current screen mode.
            currentScreenMode = mode;
        }
        /// <summary>
        /// Shows the four bitrates and then checks the screen mode again, because a bitrate that
        /// cannot be calculated disables the device.
        /// </summary>
        private void UpdateEncBitrateTxt()
        {
            SetBitrateString(txtEncOutputSystemBitrate, mb86h55reb.h264SystemBitrate);
            SetBitrateString(txtEncOutputVideoBitrateCbr, mb86h55reb.h264VideoBitrateCbr);
            SetBitrateString(txtEncOutputVideoBitratePeak, mb86h55reb.h264VideoBitratePeak);
            SetBitrateString(txtEncOutputVideoBitrateAverage, mb86h55reb.h264VideoBitrateAverage);
            SetScreenmodeByBitrateValidation();

        }
        /// <summary>
        /// An invalid bitrate always leads to DeviceDisabled. A valid one brings the form back to
        /// Idle only when it is in DeviceDisabled and a PCI number has been assigned (pciNo of 0 or
        /// more); in every other case the mode stays as it is.
        /// </summary>
        private void SetScreenmodeByBitrateValidation()
        {
            if (mb86h55reb.isValidBitrate)
            {
                if ((mb86h55reb.pciNo >= 0) && (currentScreenMode == ScreenMode.DeviceDisabled))
                {
                    SetScreenMode(ScreenMode.Idle);
                }
            }
            else
            {
                SetScreenMode(ScreenMode.DeviceDisabled);
            }

        }
        /// <summary>
        /// -1 marks a failed calculation and is shown in red as "Calculation error"; any other
        /// value is shown as a number in the normal text color.
        /// </summary>
        private void SetBitrateString(TextBox txt, int val)
        {
            if (-1 != val)
            {
                txt.Text = val.ToString();
                txt.ForeColor = System.Drawing.Color.FromKnownColor(KnownColor.WindowText);
            }
            else
            {
                txt.Text = "Calculation error";
                txt.ForeColor = System.Drawing.Color.Red;
            }

        }
        /// <summary>
        /// The menu is rebuilt from scratch. Each entry's text is the file path, and every entry
        /// shares openSettingsSpecifiedFile_Click.
        /// </summary>
        private void UpdateRecentFilesMenu()
        {
            recentFileRToolStripMenuItem.DropDownItems.Clear();
            foreach (string file in Program.appSetting.SettingFiles)
            {
                recentFileRToolStripMenuItem.DropDownItems.Add(file, null, new EventHandler(openSettingsSpecifiedFile_Click));

            }
        }


        //-------------------------------------------------------------------
        // Message processing from dll
        //-------------------------------------------------------------------
        private void DoMb86h55Events(ref Message m)
        {
            String comment;
            // OnMsg decodes the window message into a result and a comment for display.
            Mb86H55reb.AsyncEventResult result = mb86h55reb.OnMsg(ref m, out comment);

            // Update screen
            UpdateScreenAfterEvents(result, comment);

            // The subscriber is called only after this form's screen has been updated, and it
            // receives the chip number and whether a stream is still running; with no subscriber
            // nothing is called.
            mb86h55rebEventHandler?.Invoke(miChipNo, ref m, result, comment, mb86h55reb.isStreamRunning);
        }

        private void UpdateScreenAfterEvents(Mb86H55reb.AsyncEventResult result, string comment)
        {
            // Results not listed below change nothing on the screen.
            switch (result)
            {
                //======================================
                case Mb86H55reb.AsyncEventResult.OperationComplete:
                    {
                        DispMessage(comment);
                        // When no stream is running the screen mode stays as it is.
                        if (mb86h55reb.isStreamRunning)
                        {
                            SetScreenMode( ScreenMode.Operating );
                        }
                    } break;

                //======================================
                case Mb86H55reb.AsyncEventResult.OperationCompleteStop:
                    {
                        DispMessage(comment);
                        mb86h55reb.Reset();
                    } break;
                //======================================
                case Mb86H55reb.AsyncEventResult.OperationCompleteAutoStop:
                    {
                        DispMessage(comment);

                        //Repeat
                        isRepeatOperation = option.IsRepeat; // store

                        //Completion of Decode
                        if (!isRepeatOperation)
                        {
                            ShowMsgBox("Finished decoding", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        mb86h55reb.Reset();

                    } break;
                //======================================
                case Mb86H55reb.AsyncEventResult.OperationCancel:
                    {
                        // Idle mode is set first, which clears the toggles; after that a repeat
                        // can press the decode toggle again.
                        DispMessage(comment);
                        SetScreenMode(ScreenMode.Idle);

                        //Repeat
                        if ( rtxtMsgArea.Text.Length != 0)
                        {
                            isRepeatOperation = false;
                        }

                        //When repeat is specified, decode is passed again.
                        if (isRepeatOperation == true)
                        {
                            // Move decode processing
                            PressOperationTglbtnNorbetraDecCheckedTo(true);
                        }
                        isRepeatOperation = false; // init

                    } break;
                case Mb86H55reb.AsyncEventResult.HdmiCableStatusChanged:
                    {
                        DispMessage(comment);
                    } break;
                case Mb86H55reb.AsyncEventResult.SeriousError:
                    {
                        DispMessage(comment);
                        SetScreenMode(ScreenMode.SeriousError);

                    } break;
                case Mb86H55reb.AsyncEventResult.Warning:
                    {
                        DispMessage(comment);
                    } break;
                case Mb86H55reb.AsyncEventResult.OperationContinue:
                    {
                        DispMessage(comment);

                        // Only changes the mode when it differs, so repeated continue events do
                        // not save the focused control again.
                        if (currentScreenMode != ScreenMode.Processing)
                        {
                            SetScreenMode(ScreenMode.Processing);
                        }
                    } break;

                case Mb86H55reb.AsyncEventResult.AudioStatusChanged:
                    {
                        DispMessage(comment);
                        // Keeps the audio toggle in step with the state the device reports.
                        tglAudio.Checked = mb86h55reb.isAudioEnable;
                    } break;
            }
        }

        private void PressOperationTglbtnNorbetraDecCheckedTo(bool isChecked)
        {
            // Acts only on the decode tab (index 1); on the encode tab or any other tab the
            // request is ignored.
            switch (tabSettings.SelectedIndex)
            {
                case 0:
                    {
                        return;
                    } 
                case 1:
                    {
                        // Sets the toggle and then calls its click handler directly with null
                        // arguments, so the same decode start or stop logic runs as for a user
                        // click.
                        tglDecode.Checked = isChecked;
                        // internal event
                        tglDecode_Click(null, null);
                    } break;
                default:
                    {
                        return;
                    }

            }
        }

        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        private void SelectedTabPageEncode()
        {
            // for parameter which can be controled in both of enc and dec, put process its process not in enc but in dec.

            mb86h55reb.operationMode = Mb86H55reb.NORBETRAFuncModeEnum.NORBETRAEnmFuncModeEnc;
            ShowInputRoute();

            // The audio format combo's Tag holds the value table for the list it is bound to, so
            // the selection is found by value and not by position.
            DataSrcAndVal fmt = (DataSrcAndVal)cmbEncOutputAudioFormat.Tag;
            SelectCombobox(cmbEncOutputAudioFormat, (int)mb86h55reb.h264AudioFormat, fmt.Vals);
            // The audio bitrate list is picked by audio format, and LPCM has no fixed bitrate to
            // select.
            if (Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm != mb86h55reb.h264AudioFormat)
            {
                SelectCombobox(cmbEncOutputAudioBitrate, mb86h55reb.h264AudioBitrateCbrs[(int)mb86h55reb.h264AudioFormat]);
            }
            SelectCombobox(cmbEncOutputRoute, (int)mb86h55reb.h264Route, cmbEncOutputRoute.Tag);
            // These two combos are indexed straight by the enum value, so their item order must
            // follow the enum order.
            cmbEncOutputTsPacketFormat.SelectedIndex = (int)mb86h55reb.h264TsFormat;
            cmbEncOutputVideoRateCtrl.SelectedIndex = (int)mb86h55reb.h264VideoRateCtl;
            SelectVideoFormatCombobox(cmbEncInputVideoFormat, (int)mb86h55reb.h264VideoFormat, (int)mb86h55reb.h264VideoFrame);

            txtEncOutputAudioBitrateAverage.Text = mb86h55reb.h264AudioBitrateAverage.ToString();
            txtEncOutputAudioBitratePeak.Text = mb86h55reb.h264AudioBitratePeak.ToString();
            txtEncOutputFile.Text = mb86h55reb.h264FileName;
            // Selecting the text and scrolling to the caret brings the end of a long path into
            // view.
            txtEncOutputFile.SelectAll();
            txtEncOutputFile.ScrollToCaret();

            txtEncOutputPidAudio.Text = ToPidString( mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidAudio] );
            txtEncOutputPidPcr.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidPcr]);
            txtEncOutputPidPmt.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidPmt]);
            txtEncOutputPidSit.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidSit]);
            txtEncOutputPidVideo.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidVideo]);

            // Runs last, and it may change the screen mode when a bitrate is invalid.
            UpdateEncBitrateTxt();

        }

        /// <summary>
        /// Sets decode mode, then fills the decode controls from the same shared fields that the
        /// encode tab uses, which means a value edited on one tab shows on the other.
        /// </summary>
        private void SelectedTabPageDecode()
        {
            // for parameter which can be controled in both of enc and dec, put process its process not in enc but in dec.
            mb86h55reb.operationMode = Mb86H55reb.NORBETRAFuncModeEnum.NORBETRAEnmFuncModeDec;

            DataSrcAndVal fmt = (DataSrcAndVal)cmbDecInputAudioFormat.Tag;
            SelectCombobox(cmbDecInputAudioFormat, (int)mb86h55reb.h264AudioFormat, fmt.Vals);
            SelectCombobox(cmbDecInputRoute, (int)mb86h55reb.h264Route, cmbDecInputRoute.Tag);
            SelectVideoFormatCombobox(cmbDecInputVideoFormat, (int)mb86h55reb.h264VideoFormat, (int)mb86h55reb.h264VideoFrame);

            txtDecInputFile.Text = mb86h55reb.h264FileName;
            txtDecInputFile.SelectAll();
            txtDecInputFile.ScrollToCaret();
            txtDecInputPcr.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidPcr]);
            txtDecInputPidAudio.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidAudio]);
            txtDecInputPidPmt.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidPmt]);
            txtDecInputPidVideo.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidVideo]);
            txtDecInputSit.Text = ToPidString(mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidSit]);
            // Indexed straight by the enum value, like the encode TS format combo.
            cmbDecInputTsPacketFormat.SelectedIndex = (int)mb86h55reb.h264TsFormat;

        }

        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        private void SetTitle(string fileName)
        {
            // Uses only the file name, e.g. "a.plyr" with pciNo 2 gives "a.plyr -> obralio -> PCI
            // 2", and "?" when pciNo is -1.
            this.Text = Path.GetFileName(fileName) + " -> obralio -> PCI ";
            if (-1 != mb86h55reb.pciNo)
            {
                this.Text += mb86h55reb.pciNo.ToString();
            }
            else
            {
                this.Text += "?";
            }
        }
        private void ChangeCurrentDirectory(string file)
        {
            string dir = Path.GetDirectoryName(file);
            // Changing the process working directory also changes where later relative paths
            // resolve; every file dialog is then pointed at that directory.
            Environment.CurrentDirectory = dir;
            openFileDialogH264.InitialDirectory = Environment.CurrentDirectory;
            openFileDialogMpeg2.InitialDirectory = Environment.CurrentDirectory;
            saveFileDialogH264.InitialDirectory = Environment.CurrentDirectory;
            openFileDialogSetting.InitialDirectory = Environment.CurrentDirectory;
            saveFileDialogSetting.InitialDirectory = Environment.CurrentDirectory;
            openFileDialogFirm.InitialDirectory = Environment.CurrentDirectory;
        }
        /// <summary>
        /// Used when a board is selected. The firmware is rebooted, the screen goes to Processing
        /// and the device is reset, so later device events move it on from there. An empty name is
        /// shown as "(default)", and the decode start slider goes back to 0.
        /// </summary>
        private void ChangeFirmFile(string file)
        {
            mb86h55reb.firmFileName = file;
            rtxtMsgArea.Clear();

            //-------
            // reboot just before initialize!
            mb86h55reb.RebootFirm();
            SetScreenMode(ScreenMode.Processing);
            mb86h55reb.Reset();

            //-------
            // update screen
            if( "" == mb86h55reb.firmFileName )
            {
                txtFirmFile.Text = "(default)";
            }else{
                txtFirmFile.Text = mb86h55reb.firmFileName;
            }
            txtFirmFile.SelectAll();
            txtFirmFile.ScrollToCaret();

            //----
            // Change internal setting, too
            sldDecStart.Value = 0;

            //----
            // Update firm version number on screen
            ShowFirmVersion();

        }
        /// <summary>
        /// Does the same as ChangeFirmFile but skips the message clear, the Processing mode and the
        /// Reset; LoadSetting uses it when no board is selected.
        /// </summary>
        private void ShowFirmFile(string file)
        {
            mb86h55reb.firmFileName = file;

            //-------
            // reboot just before initialize!
            mb86h55reb.RebootFirm();

            //-------
            // update screen
            if ("" == mb86h55reb.firmFileName)
            {
                txtFirmFile.Text = "(default)";
            }
            else
            {
                txtFirmFile.Text = mb86h55reb.firmFileName;
            }
            txtFirmFile.SelectAll();
            txtFirmFile.ScrollToCaret();

            //----
            // Change internal setting, too
            sldDecStart.Value = 0;

            //----
            // Update firm version number on screen
            ShowFirmVersion();

        }
        /// <summary>
        /// Update firmware version number on screen
        /// </summary>
        private void ShowFirmVersion()
        {
            string strFVer;
            // Each of the four version words is written as lowercase hex padded to four digits and
            // joined with dashes, e.g. 0x1, 0x23, 0x4 and 0x4080 give "0001-0023-0004-4080".
            strFVer = Convert.ToString(mb86h55reb.firmFileVersion[0], 16);
            strFVer = strFVer.PadLeft(4, '0');
            string strSVer;
            strSVer = Convert.ToString(mb86h55reb.firmFileVersion[1], 16);
            strSVer = strSVer.PadLeft(4, '0');
            string strTVer;
            strTVer = Convert.ToString(mb86h55reb.firmFileVersion[2], 16);
            strTVer = strTVer.PadLeft(4, '0');
            string strForVer;
            strForVer = Convert.ToString(mb86h55reb.firmFileVersion[3], 16);
            strForVer = strForVer.PadLeft(4, '0');

            lblFirmVersion.Text = strFVer + "-" + strSVer + "-" + strTVer + "-" + strForVer;

            //--------
            // for chaning local variant
            mb86h55reb.FirmVersionAudioPart = mb86h55reb.firmFileVersion[3];
            mb86h55reb.FirmVersionAudioPart >>= 4;

            //--------
            // Change available audio format
            ChangeAudioFormatPatternByFirmVersionAudioPart();        // Audio fomat comboxes

        }

        /// <summary>
        /// Show input route for user.
        /// </summary>
        private void ShowInputRoute()
        {
            // Only the encode input route box is set. The text depends on the subsystem ID and,
            // for HDMI boards, on the LSI version; any combination not listed clears it.
            if (Mb86H55reb.SUBSYSTEM_ID_HDMI == Mb86H55reb.SubsystemId)
            { // HD HDMI board
                if (Mb86H55reb.LSI_VERSION_H55 == Mb86H55reb.FirmLSIVersion)
                {
                    txtEncInputRoute.Text = "HDMI(MB86H55)";
                }
                else if (Mb86H55reb.LSI_VERSION_H56 == Mb86H55reb.FirmLSIVersion)
                {
                    txtEncInputRoute.Text = "HDMI(MB86H56)";
                }
                else
                {
                    txtEncInputRoute.Text = "";
                }
            }
            else if (Mb86H55reb.SUBSYSTEM_ID_ADDA == Mb86H55reb.SubsystemId)
            { // HD Analog
                txtEncInputRoute.Text = "Analog board";
            }
            else
            {
                txtEncInputRoute.Text = "";
            }
        }

        /// <summary>
        /// Update available Audio Format pattern by firmware version
        /// </summary>
        private void ChangeAudioFormatPatternByFirmVersionAudioPart()
        {
            // Maps the audio part to an index into AudioFormatH264s. Values not listed, and
            // indexes that the table is too short to hold, fall back to pattern 0.
            int audioFormatPattern = 0;

            switch (mb86h55reb.FirmVersionAudioPart)
            {
                case 0x000:
                    audioFormatPattern = 0;
                    break;
                case 0x001:
                case 0x801:
                    audioFormatPattern = 1;
                    break;
                case 0x003:
                    audioFormatPattern = 2;
                    break;
                case 0x004:
                case 0x804:
                    audioFormatPattern = 3;
                    break;
                case 0x405:
                    audioFormatPattern = 4;
                    break;
                case 0x406:
                    audioFormatPattern = 5;
                    break;
                case 0x407:
                case 0xc07:
                    audioFormatPattern = 6;
                    break;
                case 0x408:
                case 0xc08:
                    audioFormatPattern = 7;
                    break;
                default:
                    break;
            }
            if (AudioFormatH264s.Length - 1 < audioFormatPattern)
            {
                audioFormatPattern = 0;
            }
            // Tag is set before DataSource, so the value table read back through Tag matches the
            // list that gets bound next; both combos always share one pattern.
            cmbDecInputAudioFormat.Tag = AudioFormatH264s[audioFormatPattern];
            cmbEncOutputAudioFormat.Tag = AudioFormatH264s[audioFormatPattern];

            cmbDecInputAudioFormat.DataSource = AudioFormatH264s[audioFormatPattern].DataSrc;
            cmbEncOutputAudioFormat.DataSource = AudioFormatH264s[audioFormatPattern].DataSrc;
        }

        private void SetTsFormatbyAudioFormatAndFirmVersionAudioPart()
        {
            //------------
            // internal val change
            switch (mb86h55reb.h264AudioFormat)
            {
                case Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3:
                    if (0x801 == mb86h55reb.FirmVersionAudioPart ||
                        0x804 == mb86h55reb.FirmVersionAudioPart ||
                        0xc08 == mb86h55reb.FirmVersionAudioPart
                        )
                    {/* tentative setting */
                        mb86h55reb.profile = Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileDVB;
                    }
                    else
                    {
                        mb86h55reb.profile = Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileBD;
                    }
                    break;
                case Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm:
                    mb86h55reb.profile = Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileBD;
                    break;
                default:
                    mb86h55reb.profile = Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileDVB;
                    break;
            }
            //------------
            // UI change
            if (Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileBD == mb86h55reb.profile)
            {
                txtEncTsFormat.Text = "BD";
                txtDecTsFormat.Text = "BD";
            }
            else
            {
                txtEncTsFormat.Text = "DVB";
                txtDecTsFormat.Text = "DVB";
            }

            //------------
            // Restriction of UI input
            if (Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileBD == mb86h55reb.profile)
            {
                // With the BD profile, a 60p or 60i frame setting brings up a message and resets
                // both audio format combos to their first item.
                if (Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p == mb86h55reb.h264VideoFrame ||
                    Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i == mb86h55reb.h264VideoFrame
                    )
                {// BD does not support 60Hz.
                    ShowMsgBox("BD does not support 60Hz.", MessageBoxButtons.OK);

                    cmbEncOutputAudioFormat.SelectedIndex = 0;
                    cmbDecInputAudioFormat.SelectedIndex = 0;
                }
            }

        }
        
        /// <summary>
        /// Show error and warning message at a modal dialog
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="b">Button</param>
        /// <param name="i">Icon</param>
        private DialogResult ShowMsgBox(String msg, MessageBoxButtons b, MessageBoxIcon i)
        {
            // The dialog is modal and owned by this form, with "obralio" as its caption; the
            // chosen button is returned to the caller.
            return MessageBox.Show(this, msg, "obralio", b, i);
        }
        /// <summary>
        /// Same as above, but with no icon.
        /// </summary>
        private DialogResult ShowMsgBox(String msg, MessageBoxButtons b)
        {
            return ShowMsgBox(msg, b, MessageBoxIcon.None);
        }
    }//class
}//namespace
