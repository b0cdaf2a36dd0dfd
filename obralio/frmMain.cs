/*
 * Turns the main window's controls into settings and commands for an encoder/decoder board held in
 * the mb86h55reb object. Toggle buttons, the speed and start sliders, menus, drag-and-drop targets
 * and text boxes each either write a setting field on mb86h55reb or call a device operation, and
 * most device calls are preceded by SetScreenMode(ScreenMode.Processing). Text box Validating
 * handlers act only when the user edited the box, and they cancel the focus change when a value is
 * rejected. Loading or replacing a settings file first runs ValidateChildren and then
 * CloseSetting, which may ask to save changes. The public MasterForm methods let other code start,
 * stop, reboot and reset the device by setting the toggles and calling their click handlers
 * directly, and they rebuild the bitrate choice lists for the current video format.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Mb86H55rebDll;
using obralio.Properties;

namespace obralio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Result codes are numbered from zero in declaration order: CPLD_RESULT_SUCCESS is 0,
        /// CPLD_RESULT_MEM_ALLOC_FAILED is 1, and so on up to CPLD_RESULT_VERSION_FPGA_GET_FAILED
        /// at 18. Inserting or reordering members shifts every later value, so any comparison
        /// against raw integers would change meaning.
        /// </summary>
        public enum CPLDManResult_T
        {
            CPLD_RESULT_SUCCESS = 0,
            CPLD_RESULT_MEM_ALLOC_FAILED,
            CPLD_RESULT_LIB_INITIALIZED,
            CPLD_RESULT_LIB_UNINITIALIZED,
            CPLD_RESULT_LIB_INITIALIZE_FAILED,
            CPLD_RESULT_LIB_UNINITIALIZE_FAILED,
            CPLD_RESULT_OPENED_NUMBER_OVER,
            CPLD_RESULT_OPEN_FAILED,
            CPLD_RESULT_INVALID_CERTIFICATE,
            CPLD_RESULT_INVALID_PARAMETER,
            CPLD_RESULT_VIDEO_SOURCE_GET_FAILED,
            CPLD_RESULT_VIDEO_SOURCE_SET_FAILED,
            CPLD_RESULT_VIDEO_RESOLUTION_NO_OUTPUT,
            CPLD_RESULT_VIDEO_RESOLUTION_NO_HDMI,
            CPLD_RESULT_VIDEO_RESOLUTION_INVALID,
            CPLD_RESULT_VIDEO_RESOLUTION_GET_FAILED,
            CPLD_RESULT_VERSION_8051_GET_FAILED,
            CPLD_RESULT_VERSION_CPLD_GET_FAILED,
            CPLD_RESULT_VERSION_FPGA_GET_FAILED,
        };

        /// <summary>
        /// Screen states passed to SetScreenMode, with Idle as 0 and the rest following in order.
        /// tglPause_Click compares currentScreenMode with Idle to decide whether decoding has
        /// started yet, and the handlers here switch to Processing just before they issue a device
        /// command.
        /// </summary>
        public enum ScreenMode
        {
            Idle = 0,
            Processing,
            Operating,
            SeriousError,
            DeviceDisabled,
        }


        /// <summary>
        /// Signature of the mb86h55rebEventHandler event: the chip number, the window message by
        /// reference, the asynchronous result, a comment string and whether a stream is running.
        /// </summary>
        public delegate void Mb86H55rebEventHandler(int in_iChipNo, ref Message in_Msg, Mb86H55reb.AsyncEventResult in_Result, string in_strComment, bool in_bIsStreamRunning);

        //H.264 audio format
        private struct DataSrcAndVal
        {
            /// <summary>
            /// Pairs a list of display strings with a list of values, storing both array references
            /// as given. cmbBoardSelection_SelectedIndexChanged puts a whole instance in a combo
            /// box's Tag and its DataSrc in the DataSource, so the box shows the strings while the
            /// Tag keeps the matching Vals at hand.
            /// </summary>
            public DataSrcAndVal(string[] argDataSrc, int[] argVals)
            {
                DataSrc = argDataSrc;
                Vals = argVals;
            }

            public string[] DataSrc;
            public int[] Vals;
        };

        #region メンバ変数

        /// <summary>
        /// デリゲートイベント
        /// </summary>
        public event Mb86H55rebEventHandler mb86h55rebEventHandler;
        #endregion


        #region コントロールイベントハンドラ

        /// <summary>
        /// "DECODE"(start/stop)が選択されたときの処理
        /// "DECODE"の"ON"/"OFF"いずれを選択した場合でも，本イベントハンドラが実行される
        /// </summary>
        private void tglDecode_Click(object sender, EventArgs e)
        {
            //DECODEが選択されたらタブをDECODEの方に切り替える
            tabSettings.SelectedIndex = 1;

            // A file-routed decode is started or stopped only when the TS packet format is the
            // 188-byte one. Otherwise a message is shown and the toggle's Checked is inverted
            // back, because by the time Click runs the toggle already shows the state the user
            // just picked. No screen change or device call is made in that case.
            if ((mb86h55reb.h264Route == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile) &&
                (mb86h55reb.h264TsFormat != Mb86H55rebDll.Mb86H55reb.NORBETRATsFormatEnum.NORBETRAEnmTsFormat188))
            {
                DispMessage("TS packet Pattern supports only 188 bytes.");//TSパケットパターンは188向けにしか動作しない

                tglDecode.Checked = !tglDecode.Checked;
                return;
            }

            // Byte offset in the input file where decoding starts. It stays 0 when the start
            // slider is at 0 or when the file named in txtDecInputFile does not exist.
            long siPos = 0;

            tglDecode.Focus();

            SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ

            // Checked here is already the new state, so true means start decoding and false means
            // stop.
            if (tglDecode.Checked)   //ON(DECODEを開始するときの処理)
            {
                if (sldDecStart.Value != 0 && System.IO.File.Exists(txtDecInputFile.Text))
                {
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(txtDecInputFile.Text);
                    long fileLen = fInfo.Length;

                    // Scales the file length by the slider's fraction. Multiplying before
                    // dividing, in long arithmetic, keeps precision and stops large files from
                    // overflowing int. Example: a 2,000,000-byte file with Value 3 and Maximum 10
                    // gives 2,000,000 * 3 / 10 = 600,000.
                    siPos = fileLen * sldDecStart.Value / sldDecStart.Maximum;
                    
                }

                // Set before Decode() so the offset is already stored on mb86h55reb when decoding
                // is requested. The message area is also cleared, so only this run's messages
                // appear.
                mb86h55reb.startPosition = (ulong)siPos;

                rtxtMsgArea.Clear();                    // メッセージ欄クリア

                mb86h55reb.Decode();                    // DECODE開始
            }
            else    //OFF(DECODEを停止するときの処理)
            {
                // Stopping needs no offset, and the message area is left as it is.
                mb86h55reb.Stop();
            }
        }

        /// <summary>
        /// ポーズ状態でDECODEが選択されたときの処理
        /// "DECODE"の"ON"/"OFF"いずれを選択した場合でも，本イベントハンドラが実行される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglDecode_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every Checked change, including changes made in code, so it only updates
            // controls and images and sends nothing to the device. While decoding, audio is
            // usable, and encode, start position and firmware file are locked. Pause is offered
            // only for file-routed streams.
            tglAudio.Enabled = tglDecode.Checked;
            tglEncode.Enabled = !tglDecode.Checked;

            pnlDecStart.Enabled = !tglDecode.Checked;
            pnlFirmFile.Enabled = !tglDecode.Checked;
            tglPause.Enabled = mb86h55reb.h264Route == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;

            if (tglDecode.Checked)     //ON
            {
                // The ON image comes from the project resources. The OFF image is reloaded from
                // the form's own resources, which restores the image the toggle was designed with.
                System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(obralio.Properties.Resources));
                tglDecode.Image = ((System.Drawing.Image)(rm.GetObject("Stop")));
                pnlSpeed.Enabled = mb86h55reb.h264Route == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
            }
            else
            {
                System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
                tglDecode.Image = ((System.Drawing.Image)(rm.GetObject("tglDecode.Image")));
                tglPause.Checked = false;

                // DECODE OFFに合わせて，SPEED関係をdefault値に変更する
                pnlSpeed.Enabled = false;       // DECODEをOFFにしたら再生SPEED操作不可
                // Returning the speed slider to its maximum raises sldSpeed_ValueChanged if the
                // value changes. Frame advance and audio stay disabled until decoding restarts.
                sldSpeed.Value = sldSpeed.Maximum;
                btnFrameAdvance.Enabled = false;
                tglAudio.Enabled = false;
                

            }
        }

        /// <summary>
        /// "PAUSE"が選択されたときの処理
        /// "PAUSE"がキー操作されたとき，分岐して，後の処理はPAUSEバタン押した動作を利用する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglPause_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled. Checked is flipped by hand first so that tglPause_Click reads
            // the new state just as it would after a mouse click. Null arguments are fine because
            // tglPause_Click does not use sender or e.
            if (e.KeyCode == Keys.Enter)
            {
                tglPause.Checked = !tglPause.Checked;
                tglPause_Click(null, null);
            }
        }


        
        //"Pause","Restart"の貼り付け文字が変わる動作はtglPause_CheckedChanged()で処理する
        //実際のデバイス側の動作はこちらのtglPause_Click()で処理する
        private void tglPause_Click(object sender, EventArgs e)
        {
            // Switches to the decode tab first, so MasterFormOperationType reports decode from
            // here on.
            tabSettings.SelectedIndex = 1;

            // Unlike tglDecode_Click, this format check applies to every route, not only file
            // input. On rejection both toggles are inverted and nothing is sent to the device.
            if (mb86h55reb.h264TsFormat != Mb86H55rebDll.Mb86H55reb.NORBETRATsFormatEnum.NORBETRAEnmTsFormat188)
            {
                DispMessage("TS packet Pattern supports only 188 bytes.");

                tglPause.Checked = !tglPause.Checked;
                tglDecode.Checked = !tglDecode.Checked;
                return;
            }

            // There are two paths. While the screen is Idle nothing has been started yet, so the
            // start offset is computed as in tglDecode_Click and StartPause is requested.
            // Otherwise the device is already running, and the new Checked value chooses between
            // pausing and resuming.
            long siPos = 0;
            tglPause.Focus();

            /* DECODE開始かどうかの状態を参照する */
            if(currentScreenMode == ScreenMode.Idle)
            {
                /* まだDECODEが開始されていない場合 */
                if (sldDecStart.Value != 0 && System.IO.File.Exists(txtDecInputFile.Text))
                {
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(txtDecInputFile.Text);
                    long fileLen = fInfo.Length;

                    // Same proportional start offset as in tglDecode_Click. Example: Value 5 of
                    // Maximum 10 on a 1,000,000-byte file gives 500,000.
                    siPos = fileLen * sldDecStart.Value / sldDecStart.Maximum;
                }

                mb86h55reb.startPosition = (ulong)siPos;
                
                SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
                rtxtMsgArea.Clear();                    // メッセージ欄クリア
                mb86h55reb.StartPause();                // DECODE開始

            }
            else
            {
                /* すでにDECODE開始されている場合 */
                SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ

                // Checked true means the user has just chosen pause. Resuming puts the speed
                // slider back to Maximum before Decode(), which keeps the slider, tglPause and the
                // audio toggle consistent through sldSpeed_ValueChanged.
                if(tglPause.Checked)//チェックされている(ON, Restartを選択すべき)
                {
                    mb86h55reb.Pause();                 // pause開始
                }
                else//チェックされていない(OFF, Pauseを選択すべき)
                {
                    sldSpeed.Value = sldSpeed.Maximum;  // 再生SPEED最大値セット
                    mb86h55reb.Decode();                // DECODE開始：ポーズ解除
                }
                
            }

            return;


        }

        /// <summary>
        /// PAUSEの"ON"/"OFF"いずれが選択されても，このイベントハンドラは実行される
        /// 画面上の表示と操作可否を切り替えるだけのイベントハンドラ
        /// 実際のデバイス動作に影響を及ぼす処理は書かれていない
        /// </summary>
        /// <param name="sender">呼び出し側のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void tglPause_CheckedChanged(object sender, EventArgs e)
        {
            // Only changes images and enabled states; the device command belongs to
            // tglPause_Click. Setting Checked in code, as tglPause_KeyDown and
            // sldSpeed_ValueChanged do, also lands here.
            System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            if (tglPause.Checked)   // ON
            {
                // While paused, the button shows the decode toggle's original image. Forcing
                // sldSpeed to Minimum and tglDecode.Checked to true raises only their ValueChanged
                // and CheckedChanged handlers, not their click handlers, so no extra device
                // command is issued.
                tglPause.Image = ((System.Drawing.Image)(rm.GetObject("tglDecode.Image")));
                sldSpeed.Value = sldSpeed.Minimum;
                tglDecode.Checked = true;
                tglEncode.Enabled = false;
            }
            else    // OFF
            {
                tglPause.Image = ((System.Drawing.Image)(rm.GetObject("tglPause.Image")));

            }

            // Frame advance is usable only while paused, and audio only while not paused.
            btnFrameAdvance.Enabled = tglPause.Checked; // フレーム送り開始(ボタン)
            tglAudio.Enabled = !tglPause.Checked;
        }

        /// <summary>
        /// フレーム送りボタンが押されたときの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFrameAdvance_Click(object sender, EventArgs e)
        {
            // Each press sends one FrameAdvance request. The button is enabled only while tglPause
            // is checked.
            SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
            mb86h55reb.FrameAdvance();              // フレーム送り開始
        }

        /// <summary>
        /// 再生SPEEDスライダー操作時の動作
        /// </summary>
        private void sldSpeed_Scroll(object sender, EventArgs e)
        {
            // Scroll fires only for user moves, so code that sets Value never reaches these device
            // calls. At Maximum, normal decoding resumes through Decode(), without checking its
            // result.
            if (sldSpeed.Value == sldSpeed.Maximum) // 通常再生状態
            {
                SetScreenMode(ScreenMode.Processing);       // 処理中画面にスイッチ
                mb86h55reb.Decode();                        // DECODE開始
                return;
            }

            Mb86H55rebDll.Mb86H55reb.AsyncEventResult sres;
            // Values below Maximum map to speeds. 0 pauses, 1 is Speed20, 2 is Speed10, 3 is
            // Speed5, and every other value, from 4 up to Maximum minus 1, is Speed2_5. For the
            // slow speeds the Processing screen is shown only when Slow returns OperationContinue;
            // any other result leaves the screen mode unchanged.
            switch (sldSpeed.Value)
            {
                case 0: // a pause
                    SetScreenMode(ScreenMode.Processing);       // 処理中画面にスイッチ
                    mb86h55reb.Pause();         // ポーズ開始
                    break;

                case 1:
                    sres = mb86h55reb.Slow(Mb86H55rebDll.Mb86H55reb.SlowSpeedEnum.Speed20);
                    if (sres == Mb86H55rebDll.Mb86H55reb.AsyncEventResult.OperationContinue)
                    {
                        SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
                    }
                    break;

                case 2:
                    sres = mb86h55reb.Slow(Mb86H55rebDll.Mb86H55reb.SlowSpeedEnum.Speed10);
                    if (sres == Mb86H55rebDll.Mb86H55reb.AsyncEventResult.OperationContinue)
                    {
                        SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
                    }
                    break;

                case 3:
                    sres = mb86h55reb.Slow(Mb86H55rebDll.Mb86H55reb.SlowSpeedEnum.Speed5);
                    if (sres == Mb86H55rebDll.Mb86H55reb.AsyncEventResult.OperationContinue)
                    {
                        SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
                    }
                    break;

                default:
                    sres = mb86h55reb.Slow(Mb86H55rebDll.Mb86H55reb.SlowSpeedEnum.Speed2_5);
                    if (sres == Mb86H55rebDll.Mb86H55reb.AsyncEventResult.OperationContinue)
                    {
                        SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
                    }
                    break;
            }
        }

        /// <summary>
        /// 再生SPEEDスライダー値変更時（MAXに戻ったかどうかの確認など）
        /// </summary>
        private void sldSpeed_ValueChanged(object sender, EventArgs e)
        {
            // Runs for changes made in code too. The pause toggle stays checked exactly when the
            // slider sits at Minimum, which in turn runs tglPause_CheckedChanged. Audio is enabled
            // only at full speed while decoding.
            tglPause.Checked = (sldSpeed.Value == sldSpeed.Minimum);

            if (tglDecode.Checked)
            {
                tglAudio.Enabled = (sldSpeed.Value == sldSpeed.Maximum);
            }
        }

        /// <summary>
        /// "AUDIO"(MUTE)がキー操作されたとき，ボタン押した動作を利用する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglAudio_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter calls tglAudio_Click without flipping tglAudio.Checked, so the request is
            // built from the current state.
            if (e.KeyCode == Keys.Enter)
            {
                tglAudio_Click(null, null);
            }
        }
        private void tglAudio_Click(object sender, EventArgs e)
        {
            // The device receives the negation of tglAudio.Checked as read at click time. The
            // toggle's image is handled separately in tglAudio_CheckedChanged.
            SetScreenMode(ScreenMode.Processing);           // 処理中画面にスイッチ
            mb86h55reb.SetAudioEnable(!tglAudio.Checked);   // MUTE処理開始
        }

        /// <summary>
        /// MUTE：オンオフで画像切り替わるときに呼び出される
        /// ここで更新されるのはGUIの画面だけ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglAudio_CheckedChanged(object sender, EventArgs e)
        {
            // Only swaps the image between the AudioOn and AudioOff resources; nothing is sent to
            // the device here.
            System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(obralio.Properties.Resources));
            if (tglAudio.Checked)   // ON
            {
                tglAudio.Image = ((System.Drawing.Image)(rm.GetObject("AudioOn")));
            }
            else                    // OFF
            {
                tglAudio.Image = ((System.Drawing.Image)(rm.GetObject("AudioOff")));
            }

        }
        #endregion


        #region コントロールイベントハンドラ（メニューメイン）

        /// <summary>
        /// "Settings"から"New File"を選択したときの動作
        /// </summary>
        /// <param name="sender">呼出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void newSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ValidateChildren runs the Validating handlers first, so edited text boxes are
            // written into mb86h55reb before CloseSetting compares it with the saved copy. A
            // rejected value or a cancelled save question aborts the new settings.
            if (ValidateChildren() == false)
            {
                return;
            }

            if (CloseSetting() == false)
            {
                return;
            }

            rtxtMsgArea.Clear();
            // Called with no file name. The message area is cleared before loading, so only
            // messages from this load remain.
            LoadSetting();                  // 設定値リロード
        }

        /// <summary>
        /// "Settings"から"Open Files"を選択したときの動作
        /// </summary>
        /// <param name="sender">呼出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void openSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ValidateChildren() == false)
            {
                return;
            }

            if (CloseSetting() == false)
            {
                return;
            }

            // Closing the file dialog without OK leaves the current settings in place, even though
            // CloseSetting may already have saved them.
            if (openFileDialogSetting.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            rtxtMsgArea.Clear();
            // The file joins the recent list, the Recent Files menu is rebuilt and
            // ChangeCurrentDirectory is called only when LoadSetting reports success.
            if (LoadSetting(openFileDialogSetting.FileName))
            {
                Program.appSetting.AddSettingFile(openFileDialogSetting.FileName);
                UpdateRecentFilesMenu();

                ChangeCurrentDirectory(openFileDialogSetting.FileName);
            }
        }

        /// <summary>
        /// "Settings"から"Save Settings"を選択したときの動作（設定を保存するための単に呼び出し側）
        /// </summary>
        /// <param name="sender">呼出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void saveSettingsSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pending text box edits are validated and committed before saving, so the file holds
            // what the boxes show. Any rejected value stops the save.
            if (ValidateChildren() == false)
            {
                return;
            }

            if (saveFileDialogSetting.ShowDialog() == DialogResult.OK)
            {
                SaveSetting(saveFileDialogSetting.FileName);
            }
        }

        /// <summary>
        /// メインウィンドウRecentFilesから各ファイルを選択したときの動作
        /// </summary>
        /// <param name="sender">呼出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void openSettingsSpecifiedFile_Click(object sender, EventArgs e)
        {
            //「Recent Files」の最近使用されたファイルから選択されるファイル群のデータ構造体インスタンス
            ToolStripItem specifiedFile = (ToolStripItem)sender;

            // The sender is the clicked Recent Files entry. Its Text is used as the settings file
            // path, both for loading and for ChangeCurrentDirectory.
            if (ValidateChildren() == false)
            {
                return;
            }

            if (CloseSetting() == false)
            {
                return;
            }

            rtxtMsgArea.Clear();
            LoadSetting(specifiedFile.Text);

            ChangeCurrentDirectory(specifiedFile.Text);
        }


        /// <summary>
        /// Returns true when the caller may replace or drop the current settings. If mb86h55reb no
        /// longer equals mb86h55rebOriginal, the user is asked Yes, No or Cancel. Yes opens the
        /// save dialog and returns false if SaveSetting fails; No continues without saving; Cancel
        /// or any other answer returns false. On a true result the window height and top are stored
        /// in Program.appSetting.
        /// </summary>
        private bool CloseSetting()
        {
            if (mb86h55reb.Equals(ref mb86h55rebOriginal) == false)
            {
                DialogResult res = ShowMsgBox(
                    "Save changes to '" + saveFileDialogSetting.FileName + "' ?",
                    MessageBoxButtons.YesNoCancel);

                switch (res)
                {
                    case DialogResult.Yes:
                        if (saveFileDialogSetting.ShowDialog() == DialogResult.OK)
                        {
                            if (SaveSetting(saveFileDialogSetting.FileName) == false)
                            {
                                return false;
                            }
                        }
                        break;

                    case DialogResult.No:
                        break;

                    default:
                        return false;
                }
            }

            // ウインドウの表示状況を記憶しておく
            Program.appSetting.WindowHeight = this.Height;
            Program.appSetting.WindowTop = this.Top;
            return true;
        }

        /// <summary>
        /// "parameter can change"(Parameter change allowed)のチェック状態をmb86h55rebに設定する
        /// </summary>
        /// <param name="sender">呼び出し元インスタンス</param>
        /// <param name="e">付与情報</param>
        private void parameterCanChangePToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards the menu item's checked state every time it changes, including when it is
            // set in code.
            mb86h55reb.SetParameterCanChange(parameterCanChangePToolStripMenuItem.Checked);
        }

        private void saveLogLToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards the save-log menu state to the device object on every change.
            mb86h55reb.SetIsSaveLog(saveLogLToolStripMenuItem.Checked);
        }

        private void cmbBoardSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching boards closes the current device, applies the DirectShow flag and reopens
            // with miChipNo and this form's window handle. mbIsMb86h55rebOpened records the
            // outcome and decides the branches that follow.
            rtxtMsgArea.Clear();


            //選ばれたチップに切り替える
            mb86h55reb.Close();
            mb86h55reb.DirectShowEnabled(miChipNo, mbDirectShowEnabled);
            mbIsMb86h55rebOpened = mb86h55reb.Open(miChipNo, this.Handle);

            //キャンバスサイズの情報をMb86H55rebに登録
            mb86h55reb.SetCanvasHandle(mPnlCanvas.Handle);

            if (mbIsMb86h55rebOpened == false)
            {
                // The error box names the chip number. The block after it runs in both cases and
                // branches on the same flag.
                MessageBox.Show("Device " + miChipNo + ": Open failed!!", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            {
                if (mbIsMb86h55rebOpened)
                {
                    /* 一つ前の各プルダウンフィールドの選択項目を取得する */
                    Mb86H55reb.NORBETRAVideoFormatEnum mb86h55rebH264VideoFormat = mb86h55reb.h264VideoFormat;
                    // The current format and frame are read before the combo box DataSource is
                    // replaced and written back afterwards. This way the device object keeps the
                    // earlier choice whatever happens while the lists change, and
                    // SelectVideoFormatCombobox can then select it in both boxes.
                    Mb86H55reb.NORBETRAVideoFrameEnum mb86h55rebH264VideoFrame = mb86h55reb.h264VideoFrame;


                    /*MB86A50 Soft Ver. 1.3.4以降への対応*/
                    if ((Mb86H55reb.SubsystemId == Mb86H55reb.SUBSYSTEM_ID_HDMI) && (Mb86H55reb.FirmLSIVersion == Mb86H55reb.LSI_VERSION_H56))
                    {
                        cmbEncInputVideoFormat.DataSource = H264VideoFormatEncStrH56;
                        cmbDecInputVideoFormat.DataSource = DecH264VideoFormatStrH56;
                    }
                    else
                    {
                        cmbEncInputVideoFormat.DataSource = H264VideoFormatEncStr;
                        cmbDecInputVideoFormat.DataSource = DecH264VideoFormatStr;
                    }

                    // 以前の選択に戻す
                    // 各プルダウンフィールドの再描画が本動作の目的
                    // ここで各プルダウンフィールドの選択値（H264 720x480 59.54 FPS)と言った値から
                    // 新しいプルダウンフィールドに反映させている。

                    mb86h55reb.h264VideoFormat = mb86h55rebH264VideoFormat;
                    mb86h55reb.h264VideoFrame = mb86h55rebH264VideoFrame;

                    SelectVideoFormatCombobox(cmbEncInputVideoFormat, (int)mb86h55reb.h264VideoFormat, (int)mb86h55reb.h264VideoFrame);
                    SelectVideoFormatCombobox(cmbDecInputVideoFormat, (int)mb86h55reb.h264VideoFormat, (int)mb86h55reb.h264VideoFrame);
                    
                    
                    // Route display is refreshed first. GetFirmVersion is then called ahead of
                    // ShowFirmVersion, and the Processing screen is set just before Reset.
                    ShowInputRoute();

                    mb86h55reb.GetFirmVersion();
                    ShowFirmVersion();

                    SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ 


                    //ハードウェアリセット
                    mb86h55reb.Reset();
                }
                else
                {
                    // Without an open device, both audio combo boxes fall back to entry 7 of
                    // AudioFormatH264s, kept whole in Tag and shown through its DataSrc strings.
                    // The screen then goes to DeviceDisabled with the library's error detail, and
                    // the board selection is cleared.
                    cmbDecInputAudioFormat.Tag = AudioFormatH264s[7];
                    cmbEncOutputAudioFormat.Tag = AudioFormatH264s[7];
                    cmbDecInputAudioFormat.DataSource = AudioFormatH264s[7].DataSrc;
                    cmbEncOutputAudioFormat.DataSource = AudioFormatH264s[7].DataSrc;

                    SetScreenMode(ScreenMode.DeviceDisabled);   // デバイス不可用状態にスイッチ 
                    DispMessage("Cannot access the MB86H55REB device.\r\n" + mb86h55reb.GetDetailErrorDescription());
                    cmbBoardSelection.SelectedIndex = -1;
                }

                // The encode output and decode input route boxes both get the FS route strings,
                // with the matching enum table in Tag, whether or not the open succeeded. The
                // title is then refreshed from the save dialog's file name.
                cmbEncOutputRoute.Tag = StreamRouteEnmsFS;
                cmbEncOutputRoute.DataSource = StreamRouteH264StrFS;

                cmbDecInputRoute.Tag = StreamRouteEnmsFS;
                cmbDecInputRoute.DataSource = StreamRouteH264StrFS;
                SetTitle(saveFileDialogSetting.FileName);
            }
        }

        private void exitXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close() raises the usual closing events; unlike MasterFormClose, it does not set
            // mbIsFormClose.
            Close();
        }

        private void showRecentLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies RecentLogs with copy set to true, so the data stays on the clipboard
                // after the program exits. It retries up to 5 times, 1000 ms apart, when the
                // clipboard is busy. If the clipboard still cannot be opened, the
                // ExternalException is caught and its message is shown.
                Clipboard.SetDataObject(mb86h55reb.RecentLogs, true, 5/*回数*/, 1000/*1secday*/);
                ShowMsgBox("A recent log was copied onto the clipboard.", MessageBoxButtons.OK);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                ShowMsgBox("The copy to the clipboard failed.\r\n(" + ex.Message + ")", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void rebootFirmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rtxtMsgArea.Clear();

            // Same sequence as MasterFormReboot: reboot the firmware, show the Processing screen,
            // then reset the hardware.
            mb86h55reb.RebootFirm();
            SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
            //ハードウェアリセット
            mb86h55reb.Reset();
        }

        private void openCommandDialogCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo psi;
            // Starts the batch file from the application's startup folder, with that folder as the
            // working directory so relative paths inside it resolve there. The process is not
            // waited on.
            psi = new System.Diagnostics.ProcessStartInfo(Path.Combine(Application.StartupPath, "norbetra_ioctl_apl.bat"));
            psi.WorkingDirectory = Application.StartupPath;
            System.Diagnostics.Process.Start(psi);
        }
        #endregion

        #region コントロールイベントハンドラ
        /*********************************************************************/
        private void txtFirmFile_DragDrop(object sender, DragEventArgs e)
        {
            // Only file drops are handled. Extensions are compared with ==, which is
            // case-sensitive, so "x.bin" is accepted and "x.BIN" is not. Each accepted file is
            // passed to ChangeFirmFile in drop order.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop);

                for (int i = 0; i < fileName.Length; i++)
                {
                    string file = fileName[i];
                    string ext = System.IO.Path.GetExtension(file);
                    if (ext == ".bin")
                    {
                        ChangeFirmFile(file);
                    }
                }
            }
        }
        /*********************************************************************/
        private void File_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts every drag with the All effect; the DragDrop handlers decide what they
            // actually use.
            e.Effect = DragDropEffects.All; 
        }

        /*********************************************************************/
        private void txtFirmFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Modified is true only after the user types in the box, so text set in code is not
            // pushed back to firmFileName.
            if (((TextBox)sender).Modified)
            {
                TextBox txt = (TextBox)sender;

                mb86h55reb.firmFileName = txt.Text;
            }
        }

        /*********************************************************************/
        private void btnFirmFileRef_Click(object sender, EventArgs e)
        {
            // The box shows the text "(default)" when no firmware file is chosen. That text is not
            // a path, so the dialog opens with an empty file name instead.
            if (txtFirmFile.Text == "(default)")
            {
                openFileDialogFirm.FileName = "";
            }
            else
            {
                openFileDialogFirm.FileName = txtFirmFile.Text;
            }

            if (openFileDialogFirm.ShowDialog() == DialogResult.OK)
            {
                ChangeFirmFile(openFileDialogFirm.FileName);
            }
        }
        /*********************************************************************/
        private void sldDecStart_Scroll(object sender, EventArgs e)
        {
            // Scroll fires only on user moves. A value of 10 is pushed back to 9, so the start
            // offset computed from Value / Maximum never uses 10.
            if (sldDecStart.Value == 10)
            {
                sldDecStart.Value = 9;
            }
        }

        /*********************************************************************/
        private void cmbEncOutputTsPacketFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only for user choices. The selected index is cast
            // straight to NORBETRATsFormatEnum, so the list items must be in enum order starting
            // at value 0.
            ComboBox cmb = (ComboBox)sender;

            mb86h55reb.h264TsFormat = (Mb86H55rebDll.Mb86H55reb.NORBETRATsFormatEnum)cmb.SelectedIndex;
        }
        /*********************************************************************/
        private void txtEncOutputFile_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Each dropped file overwrites the box and h264FileName in turn, so with several
                // files the last one wins. The decode start slider goes back to 0, so a new file
                // starts from its beginning.
                for (int i = 0; i < fileName.Length; i++)
                {
                    string file = fileName[i];
                    txtEncOutputFile.Text = file;
                    txtEncOutputFile.SelectAll();
                    txtEncOutputFile.ScrollToCaret();
                    mb86h55reb.h264FileName = file;
                    sldDecStart.Value = 0;
                }
            }
        }
        /*********************************************************************/
        private void txtEncOutputFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only user edits are committed, to h264FileName, the same field that the decode input
            // box and both drop handlers write.
            if (((TextBox)sender).Modified)
            {
                TextBox txt = (TextBox)sender;

                mb86h55reb.h264FileName = txt.Text;
            }
        }
        
        /*********************************************************************/
        private void txtDecInputFile_DragDrop(object sender, DragEventArgs e)
        {
            // Handled the same way as the encode output drop. The last dropped file is kept, shown
            // selected and scrolled into view, and stored in the shared h264FileName, and the
            // start slider is reset to 0.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop);

                for (int i = 0; i < fileName.Length; i++)
                {
                    string file = fileName[i];
                    txtDecInputFile.Text = file;
                    txtDecInputFile.SelectAll();
                    txtDecInputFile.ScrollToCaret();
                    mb86h55reb.h264FileName = file;
                    sldDecStart.Value = 0;
                }
            }
        }
        /*********************************************************************/
        private void tabSettings_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop);

                for (int i = 0; i < fileName.Length; i++)
                {
                    string file = fileName[i];

                    // Every dropped file is treated as a settings file and goes through the same
                    // steps as Open: validate, ask about unsaved changes, load, then record it in
                    // the recent list on success. A failed validation or a cancelled save question
                    // ends the whole drop, leaving later files unloaded.
                    if (ValidateChildren() == false)
                    {
                        return;
                    }

                    if (CloseSetting() == false)
                    {
                        return;
                    }

                    rtxtMsgArea.Clear();
                    if (LoadSetting(file))
                    {
                        Program.appSetting.AddSettingFile(file);
                        UpdateRecentFilesMenu();

                        ChangeCurrentDirectory(file);
                    }
                }
            }
        }

        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// レンジチェック等を行うバリデートイベント
        /// バリデートに入ったタイミングでMb86H55rebを更新する
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputVideoBitrateAverage_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Acts only on user edits. SetUnsignedVal checks the text against MAX_BITRATE into a
            // local first, so the device field changes only once the value passes both that check
            // and the peak check. Otherwise e.Cancel keeps the focus in the box.
            if (((TextBox)sender).Modified)
            {
                int bitrate = 0;

                if (SetUnsignedVal((TextBox)sender, ref bitrate, Mb86H55reb.MAX_BITRATE))
                {
                    // peak値を超えていないことの確認
                    if (bitrate > mb86h55reb.h264VideoBitratePeak)
                    {
                        // 平均値にpeak値を超える値を入れないように制御をかけている
                        e.Cancel = true;
                        ((TextBox)sender).SelectAll();
                        // Example: with the peak at 10000, entering 12000 is refused, the text is
                        // selected for correction, and h264VideoBitrateAverage keeps its old
                        // value.
                        DispMessage("Please enter the value of peak or less.");
                    }
                    else
                    {
                        mb86h55reb.h264VideoBitrateAverage = bitrate;
                        UpdateEncBitrateTxt();
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// 呼ばれるイベントハンドラ
        /// txtEncOutputVideoBitratePeakを編集している時に登録を行う
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputVideoBitratePeak_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Mirror of the average check: the peak may equal the average but may not fall below
            // it.
            if (((TextBox)sender).Modified)
            {
                int bitrate = 0;

                if (SetUnsignedVal((TextBox)sender, ref bitrate, Mb86H55reb.MAX_BITRATE))
                {
                    // 平均値未満でないことの確認
                    if (bitrate < mb86h55reb.h264VideoBitrateAverage)
                    {
                        e.Cancel = true;
                        ((TextBox)sender).SelectAll();
                        // Example: with the average at 8000, a peak of 6000 is refused while 8000
                        // is accepted.
                        DispMessage("Please enter a value larger than the average value.");
                    }
                    else
                    {
                        mb86h55reb.h264VideoBitratePeak = bitrate;
                        UpdateEncBitrateTxt();
                    }
                }
                else
                {
                    e.Cancel = true;
                }


            }
        }

        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に呼ばれるイベントハンドラ
        /// txtEncOutputVideoBitrateCbrが入力対象に対してフォーカスを外れた時に反映するイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputVideoBitrateCbr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The CBR rate has only the MAX_BITRATE limit; it is not compared with the VBR average
            // or peak.
            if (((TextBox)sender).Modified)
            {
                int bitrate = 0;

                if (SetUnsignedVal((TextBox)sender, ref bitrate, Mb86H55reb.MAX_BITRATE))
                {
                    mb86h55reb.h264VideoBitrateCbr = bitrate;
                    UpdateEncBitrateTxt();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// systembitrateの入力対象に対してフォーカスが外れたイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputSystemBitrate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The system bitrate is range-checked and stored the same way, with no relation to the
            // video rates checked.
            if (((TextBox)sender).Modified)
            {
                int mb86h55rebH264SystemBitrate = 0;

                //テキストボックスのバリデータで範囲チェック
                if (SetUnsignedVal((TextBox)sender, ref mb86h55rebH264SystemBitrate, Mb86H55reb.MAX_BITRATE))
                {
                    mb86h55reb.h264SystemBitrate = mb86h55rebH264SystemBitrate;
                    UpdateEncBitrateTxt();
                }
                else
                {
                    e.Cancel = true;
                }
            }

        }

        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// pid videoの入力対象に対してフォーカスが外れたイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputPidVideo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((TextBox)sender).Modified)
            {
                // The table entry is passed by ref, so SetUnsignedVal writes the parsed value
                // straight into h264Pids at the video index, with MAX_PID_VALUE as the upper
                // limit. Its false result becomes e.Cancel.
                e.Cancel = (SetUnsignedVal((TextBox)sender, ref mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidVideo], Mb86H55reb.MAX_PID_VALUE) == false);
            }
        }
        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// pid audioの入力対象に対してフォーカスが外れたイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputPidAudio_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((TextBox)sender).Modified)
            {
                // Same pattern for the audio PID entry.
                e.Cancel = (SetUnsignedVal((TextBox)sender, ref mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidAudio], Mb86H55reb.MAX_PID_VALUE) == false);
            }
        }
        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// pid pmtの入力対象に対してフォーカスが外れたイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputPidPmt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((TextBox)sender).Modified)
            {
                // Same pattern for the PMT PID entry.
                e.Cancel = (SetUnsignedVal((TextBox)sender, ref mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidPmt], Mb86H55reb.MAX_PID_VALUE) == false);
            }
        }
        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// pid Sitの入力対象に対してフォーカスが外れたイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputPidSit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((TextBox)sender).Modified)
            {
                // Same pattern for the SIT PID entry.
                e.Cancel = (SetUnsignedVal((TextBox)sender, ref mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidSit], Mb86H55reb.MAX_PID_VALUE) == false);
            }
        }
        /// <summary>
        /// ユーザから「テキストボックス」を編集していないタイミング＝＞別の所にフォーカスが当たった時に
        /// pid pcrの入力対象に対してフォーカスが外れたイベントハンドラ
        /// </summary>
        /// <param name="sender">呼び出し元のインスタンス</param>
        /// <param name="e">付与情報</param>
        private void txtEncOutputPidPcr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((TextBox)sender).Modified)
            {
                // Same pattern for the PCR PID entry.
                e.Cancel = (SetUnsignedVal((TextBox)sender, ref mb86h55reb.h264Pids[(int)Mb86H55reb.PidTypeEnum.EnmPidPcr], Mb86H55reb.MAX_PID_VALUE) == false);
            }
        }


        /// <summary>
        /// 本FORMCLOSE処理を可能とする
        /// </summary>
        public void MasterFormClose()
        {
            // mbIsFormClose is set before Close() so that it is already true when the closing
            // events run.
            mbIsFormClose = true;
            Close();
        }

        public void MasterFormStart(bool in_bCaptureEnabled, bool in_bPreviewEnabled)
        {
            //シリアル側で動作されるモードに応じて
            switch (tabSettings.SelectedIndex)
            {
                // Tab 0 is encode, and nothing happens if encoding is already on. The two flags
                // map to a capture/preview mode: both gives BOTH, capture alone gives
                // CAPTURE_ONLY, preview alone gives PREVIEW_ONLY, and neither leaves the switch
                // without starting anything. The toggle is set before its click handler runs,
                // matching the state a real click would leave.
                case 0: //Operation type = ENCODE
                    if (tglEncode.Checked) return;
                    if (in_bCaptureEnabled && in_bPreviewEnabled){ mFlagCapAndPre = Mb86H55rebDll.Mb86H55reb.CAP_AND_PRE.BOTH; }
                    else if (in_bCaptureEnabled && !in_bPreviewEnabled){ mFlagCapAndPre = Mb86H55rebDll.Mb86H55reb.CAP_AND_PRE.CAPTURE_ONLY; }
                    else if (!in_bCaptureEnabled && in_bPreviewEnabled){ mFlagCapAndPre = Mb86H55rebDll.Mb86H55reb.CAP_AND_PRE.PREVIEW_ONLY; }
                    else { break; }

                    tglEncode.Checked = true;
                    tglEncode_Click(null, null);
                    break;
                // Tab 1 is decode. A decode that is already running is left alone; otherwise the
                // same path as a user click on tglDecode runs, including its TS format check.
                case 1: //Operation type = DECODE
                    if (tglDecode.Checked) return;
                    tglDecode.Checked = true;
                    tglDecode_Click(null, null);
                    break;
            }
        }
        /// <summary>
        /// 本FORMの状態をSTOPにする
        /// </summary>
        public void MasterFormStop()
        {
            // Stops whichever operation the selected tab shows, and only if its toggle is on. Any
            // other tab index does nothing.
            switch (tabSettings.SelectedIndex)
            {
                case 0: //Operation type = ENCODE
                    if (!tglEncode.Checked) return;
                    tglEncode.Checked = false;
                    tglEncode_Click(null, null);
                    break;
                case 1: //DECODE
                    if (!tglDecode.Checked) return;
                    tglDecode.Checked = false;
                    tglDecode_Click(null, null);
                    break;

            }
        }

        
        public void MasterFormReboot()
        {
            rtxtMsgArea.Clear();

            // Reboot, Processing screen, then hardware reset, in the same order as the Reboot Firm
            // menu item.
            mb86h55reb.RebootFirm();
            SetScreenMode(ScreenMode.Processing);   // 処理中画面にスイッチ
            //ハードウェアリセット
            mb86h55reb.Reset();
 
        }

        /// <summary>
        /// DIRECTSHOW画面の再サイズを行う
        /// </summary>
        /// <returns>mb86h55reb.DirectShowResize()の戻り値</returns>
        public int MasterFormDirectShowResize()
        {
            // Returns the library's result unchanged.
            return mb86h55reb.DirectShowResize();
        }

        public int MasterFormOperationType()
        {
            // Returns 0 for encode and 1 for decode, as MasterFormStart and MasterFormStop use
            // them; any other tab returns its own index.
            return tabSettings.SelectedIndex;
        }

        /// <summary>
        /// DIRECTSHOWスナップショットを行う
        /// </summary>
        /// <returns>mb86h55reb.DirectShowSnap()の戻り値</returns>
        public int MasterFormDirectShowSnap()
        {
            return mb86h55reb.DirectShowSnap();
        }

        /// <summary>
        /// メインフォームの動作を初期起動走行　
        /// </summary>
        public void MasterFormInitRun()
        {
            // Runs a short capture-only encode to a temporary file and then undoes its side
            // effects. The current file name is saved and replaced by "Tmp." plus the chip number,
            // and encode is toggled on and, 32 ms later, off. The temporary file is deleted if it
            // was created, and the saved name is restored. The encode tab stays selected
            // afterwards.
            string fileName = mb86h55reb.h264FileName;

            tabSettings.SelectedIndex = 0;
            mb86h55reb.h264FileName = "Tmp." + miChipNo;
            mFlagCapAndPre = Mb86H55rebDll.Mb86H55reb.CAP_AND_PRE.CAPTURE_ONLY;
            tglEncode.Checked = true;
            tglEncode_Click(null, null);
            // Sleep blocks the UI thread for the 32 ms between start and stop.
            System.Threading.Thread.Sleep(32);
            tglEncode.Checked = false;
            tglEncode_Click(null, null);

            //初期化走行で生成された一時ファイルがあれば削除
            if(System.IO.File.Exists(mb86h55reb.h264FileName)) 
                System.IO.File.Delete(mb86h55reb.h264FileName);
            
            //元のファイル名に戻す
            mb86h55reb.h264FileName = fileName;
        }

        /// <summary>
        /// デバイスをリセットする
        /// </summary>
        public void MasterFormReset()
        {
            // Resets the device without switching the screen to Processing, unlike the reboot
            // paths.
            mb86h55reb.Reset();
        }

        private void CmbBoxVBRAvg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // peak値を超える平均値は選ばせない(リスト詰め直し中はpeakが未選択)
            if (CmbBoxVBRPeak.SelectedIndex != -1 && Int32.Parse(CmbBoxVBRAvg.SelectedItem.ToString()) > mb86h55reb.h264VideoBitratePeak)
            {
                DispMessage("Please enter the value of peak or less.");
                return;
            }
            txtEncOutputVideoBitrateAverage.Text = CmbBoxVBRAvg.SelectedItem.ToString();
            //Mb86H55rebがもってる構造体と繋げる
            mb86h55reb.h264VideoBitrateAverage = Int32.Parse(txtEncOutputVideoBitrateAverage.Text);
            UpdateEncBitrateTxt();
        }

        private void CmbBoxVBRPeak_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A peak below the current average is reported and ignored. In
            // MasterFormPreviewBitrateLimit the peak index is set after the average, so the
            // average is already in place when this runs.
            if (Int32.Parse(CmbBoxVBRPeak.SelectedItem.ToString()) < mb86h55reb.h264VideoBitrateAverage)
            {
                DispMessage("Please enter a value larger than the average value.");
                return;
            }
            txtEncOutputVideoBitratePeak.Text = CmbBoxVBRPeak.SelectedItem.ToString();
            mb86h55reb.h264VideoBitratePeak = Int32.Parse(txtEncOutputVideoBitratePeak.Text);
            UpdateEncBitrateTxt();
        }

        private void CmbBoxCBR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The CBR choice is copied to the text box and parsed back into h264VideoBitrateCbr,
            // with no relation check.
            txtEncOutputVideoBitrateCbr.Text = CmbBoxCBR.SelectedItem.ToString();
            mb86h55reb.h264VideoBitrateCbr = Int32.Parse(txtEncOutputVideoBitrateCbr.Text);
            UpdateEncBitrateTxt();
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Rebuilds the CBR, VBR average and VBR peak choices. With in_bEnabled the lists are
        /// capped: CBR and average offer only 6000, and peak offers 6000, 8000 and 10000. Otherwise
        /// the lists follow h264VideoFormat and h264VideoFrame. Afterwards the first CBR and
        /// average entries and the third peak entry are selected and copied into the text boxes and
        /// device fields.
        /// </summary>
        public void MasterFormPreviewBitrateLimit(bool in_bEnabled)
        {   // Preview bitrate max:6Mbps for SD preview
            int i;
            if (in_bEnabled)
            {
                CmbBoxCBR.Items.Clear();
                CmbBoxVBRAvg.Items.Clear();
                CmbBoxVBRPeak.Items.Clear();
                CmbBoxCBR.Items.Add(6000.ToString());
                CmbBoxVBRAvg.Items.Add(6000.ToString());
                CmbBoxVBRPeak.Items.Add(6000.ToString());
                CmbBoxVBRPeak.Items.Add(8000.ToString());
                CmbBoxVBRPeak.Items.Add(10000.ToString());
            }
            else
            {
                // Some lists hold strings from ToString() and others hold boxed ints. The handlers
                // read SelectedItem.ToString() and parse it, so both kinds give the same number.
                switch (mb86h55reb.h264VideoFormat)
                {
                        //NORBETRA-H56 integrated board
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            switch (mb86h55reb.h264VideoFrame)
                            {
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994p:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50p:
                                    // Progressive 1920x1080 offers 6000 to 30000 in steps of 2000,
                                    // which is 13 values.
                                    for (i = 6000; i <= 30000; i += 2000)
                                    {
                                        CmbBoxCBR.Items.Add(i);
                                        CmbBoxVBRAvg.Items.Add(i);
                                        CmbBoxVBRPeak.Items.Add(i);
                                    }
                                    break;
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50i:
                                    // Interlaced 1920x1080 offers 6000 to 24000 in steps of 2000,
                                    // which is 10 values.
                                    for (i = 6000; i <= 24000; i += 2000)
                                    {
                                        CmbBoxCBR.Items.Add(i);
                                        CmbBoxVBRAvg.Items.Add(i);
                                        CmbBoxVBRPeak.Items.Add(i);
                                    }
                                    break;
                            }
                        }
                        break;
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1440x1080:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            // 1440x1080 starts with 5000, then 6000 to 24000 in steps of 2000, 11
                            // entries in all. The peak's third entry, selected later, is 8000.
                            CmbBoxCBR.Items.Add(5000.ToString());
                            CmbBoxVBRAvg.Items.Add(5000.ToString());
                            CmbBoxVBRPeak.Items.Add(5000.ToString());
                            for (i = 6000; i <= 24000; i += 2000)
                            {
                                CmbBoxCBR.Items.Add(i);
                                CmbBoxVBRAvg.Items.Add(i);
                                CmbBoxVBRPeak.Items.Add(i);
                            }
                        }
                        break;
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            // 1280x720 offers 4000 to 24000, 11 values, so the default selection
                            // is CBR 4000, average 4000 and peak 8000.
                            for (i = 4000; i <= 24000; i += 2000)
                            {
                                CmbBoxCBR.Items.Add(i);
                                CmbBoxVBRAvg.Items.Add(i);
                                CmbBoxVBRPeak.Items.Add(i);
                            }
                        }
                        break;
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x480:
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x576:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            // 720x480 and 720x576 offer 2000, 4000, 6000, 8000 and 10000, so the
                            // default selection becomes CBR 2000, average 2000 and peak 6000.
                            for (i = 2000; i <= 10000 ; i += 2000)
                            {
                                CmbBoxCBR.Items.Add(i);
                                CmbBoxVBRAvg.Items.Add(i);
                                CmbBoxVBRPeak.Items.Add(i);
                            }
                        }
                        break;
                    default:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            // Any other format gets the same lists as the preview limit.
                            CmbBoxCBR.Items.Add(6000.ToString());
                            CmbBoxVBRAvg.Items.Add(6000.ToString());
                            CmbBoxVBRPeak.Items.Add(6000.ToString());
                            CmbBoxVBRPeak.Items.Add(8000.ToString());
                            CmbBoxVBRPeak.Items.Add(10000.ToString());
                        }
                        break;
                }
            }
            // Selecting in this order runs the SelectedIndexChanged handlers of CmbBoxCBR,
            // CmbBoxVBRAvg and CmbBoxVBRPeak in turn. The average is taken while the peak list has
            // no selection, and the peak is then checked against it. For 1920x1080 60p this gives
            // CBR 6000, average 6000 and peak 10000.
            CmbBoxCBR.SelectedIndex = 0;
            CmbBoxVBRAvg.SelectedIndex = 0;
            CmbBoxVBRPeak.SelectedIndex = 2;
            // The same values are then written again explicitly, so the text boxes and device
            // fields match the selections before the single UpdateEncBitrateTxt call.
            txtEncOutputVideoBitrateCbr.Text = CmbBoxCBR.SelectedItem.ToString();
            mb86h55reb.h264VideoBitrateCbr = Int32.Parse(txtEncOutputVideoBitrateCbr.Text);
            txtEncOutputVideoBitrateAverage.Text = CmbBoxVBRAvg.SelectedItem.ToString();
            mb86h55reb.h264VideoBitrateAverage = Int32.Parse(txtEncOutputVideoBitrateAverage.Text);
            txtEncOutputVideoBitratePeak.Text = CmbBoxVBRPeak.SelectedItem.ToString();
            mb86h55reb.h264VideoBitratePeak = Int32.Parse(txtEncOutputVideoBitratePeak.Text);
            UpdateEncBitrateTxt();
        }

        public void MasterFormEnableIntelMediaSDKH264Decoder(bool in_bFlag)
        {
            // The flag is kept in mbEnableIntelMediaSDKH264Decoder and also passed to the device
            // object at once.
            mbEnableIntelMediaSDKH264Decoder = in_bFlag;
            mb86h55reb.EnableIntelMediaSDKH264Decoder(in_bFlag);
        }

        public void MasterFormEnableTBC(bool in_bFlag)
        {
            // Stores the flag as 1 or 0 in miEnableTBC; nothing else is done with it here.
            if (in_bFlag == true)
                miEnableTBC = 1;
            else
                miEnableTBC = 0;
        }
        #endregion
    }
}
