/*
 * Event handlers of the main form drive an encoder/decoder device through the shared mb86h55reb
 * object. On load the form binds its combo boxes, deserializes a per-chip or default XML setting
 * file into mb86h55reb and shows hardware version numbers. After that, each combo box or text box
 * handler copies the user's choice straight into mb86h55reb properties. The encode and decode
 * option tables switch between two parallel sets based on the static SubsystemId and
 * FirmLSIVersion checks, so the string lists bound at load and the enum arrays read in the
 * handlers must stay index-aligned. Power suspend and resume close and reopen the device, and form
 * closing either hides the form or releases the device and the power subscription.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Mb86H55rebDll;

namespace obralio
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Startup runs in a fixed order: subscribe to power events, bind combo sources, load
		/// settings, reset dialog file names, record the size used by Resize, read version numbers,
		/// and finally drop the decode tab for one category.
		/// </summary>
		private void frmMain_Load(System.Object sender, System.EventArgs e)
		{
			int ver = 0;
			string setfile = string.Empty;
			FileStream fs = null;

            // SystemEvents is static and holds this delegate, so FormClosing removes it again when
            // the form really closes.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

			//設定ファイルの読み込み
			cmbBoardSelection.SelectedIndex = miChipNo;
			// If the device was not opened beforehand, ExitThread ends this thread's message loop
			// and the return skips all remaining setup.
			if (!mbIsMb86h55rebOpened)
			{
				//閉じる
				Application.ExitThread();
				return;
			}
			else
			{
				//setting値の設定
				Size = new Size(699, 676);
                // The same HDMI plus H56 test is repeated in both video format handlers, which
                // index the matching enum tables with the selected position of these lists.
                if (Mb86H55reb.SubsystemId == Mb86H55reb.SUBSYSTEM_ID_HDMI && Mb86H55reb.FirmLSIVersion == Mb86H55reb.LSI_VERSION_H56)
                {
					cmbEncInputVideoFormat.DataSource = H264VideoFormatEncStrH56;
					cmbDecInputVideoFormat.DataSource = DecH264VideoFormatStrH56;
				}
				else
				{
					cmbEncInputVideoFormat.DataSource = H264VideoFormatEncStr;
					cmbDecInputVideoFormat.DataSource = DecH264VideoFormatStr;
				}
				cmbEncOutputVideoRateCtrl.DataSource = VideoRateCtrlStr;
				cmbEncOutputTsPacketFormat.DataSource = TsPacketFormatH264Str;
				cmbEncOutputVideoRateCtrl.SelectedIndex = 0;
				// The CBR and VBR video panels are stacked at the same spot, and the audio VBR
				// text panel shares the combo panel's left edge; the visibility toggles in the
				// rate control and audio format handlers then swap one for the other in place.
				pnlEncOutputVideoCbr.Top = pnlEncOutputVideoVbr.Top;
				pnlEncOutputVideoCbr.Left = pnlEncOutputVideoVbr.Left;
				pnlEncOutputAudioBitrateTxtVbr.Left = pnlEncOutputAudioBitrateCmb.Left;
				cmbDecInputTsPacketFormat.DataSource = TsPacketFormatH264Str;

				try
				{
					// The file name is relative, so it is resolved against the current directory;
					// for example chip 0 looks for "Config0.plyr" and falls back to
					// "DefaultSetting.plyr" when that file is absent.
					setfile = "Config" + miChipNo.ToString() + ".plyr";
					if (File.Exists(setfile))
					{
						fs = new FileStream(setfile, FileMode.Open, FileAccess.Read);
					}
					else
					{
						setfile = "DefaultSetting.plyr";
						fs = new FileStream(setfile, FileMode.Open, FileAccess.Read);
					}

					XmlReader xmlread = null;
					XmlSerializer serializer = null;
					try
					{
						// DTD processing is prohibited and no resolver is set, so the setting file
						// cannot pull in external entities while it is read.
						xmlread = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
						serializer = new XmlSerializer(typeof(Mb86H55rebDll.Mb86H55reb));
						// Deserialization replaces the whole mb86h55reb object. Chip number,
						// decode operation mode and the output name "h264(N).mpg" are then forced
						// onto it, so these values never come from the file.
						mb86h55reb = (Mb86H55rebDll.Mb86H55reb)serializer.Deserialize(xmlread);
						mb86h55reb.SetChipNo(miChipNo);
						mb86h55reb.operationMode = Mb86H55rebDll.Mb86H55reb.NORBETRAFuncModeEnum.NORBETRAEnmFuncModeDec;
						mb86h55reb.CommitProperty();
						mb86h55reb.ProductVersion = Application.ProductVersion;
						mb86h55reb.h264FileName = "h264(" + miChipNo.ToString() + ").mpg";

					}
					catch (Exception)
					{
						throw;
					}
					finally
					{
						// The stream is closed whether or not deserialization succeeded; a failure
						// still propagates to the outer catch.
						if (fs != null) fs.Close();
					}
					openFileDialogSetting.FileName = setfile;
					saveFileDialogSetting.FileName = setfile;
					SetTitle(setfile);

					// A missing firmware file only produces a message; loading continues and the
					// name is still passed on below.
					if (mb86h55reb.firmFileName != "")
					{
						if (!File.Exists(mb86h55reb.firmFileName))
						{
							DispMessage("The firm file cannot be opened in setting file.");
						}
					}
					// With a board selected the firmware file is applied through ChangeFirmFile;
					// with no selection (index -1) it is only shown.
					if (cmbBoardSelection.SelectedIndex != -1)
					{
						ChangeFirmFile(mb86h55reb.firmFileName);
					}
					else
					{
						ShowFirmFile(mb86h55reb.firmFileName);
					}
				}
				catch (Exception wex)
				{
					// Any failure, including a missing default file, is reported in the message
					// area together with its inner exception, and startup carries on with whatever
					// mb86h55reb already holds.
					DispMessage("The file cannot be opened. \r\n(" + wex.Message + "\r\n" + wex.InnerException + ")");
				}
				finally
				{
					// Refreshes the currently selected tab's controls from mb86h55reb whether
					// loading succeeded or not; both arguments are null because the handler only
					// reads tabSettings.SelectedIndex.
					tabSettings_Selected(null, null);
				}

				// After loading, the dialogs and the title are reset to an unnamed "New setting",
				// so a later save does not default to overwriting the loaded file.
				openFileDialogSetting.FileName = "";
				saveFileDialogSetting.FileName = "New setting";
				SetTitle(saveFileDialogSetting.FileName);
				ChangeCurrentDirectory(Path.Combine(Application.StartupPath, "DefaultSetting.plyr"));

				// Recording the size here enables frmMain_Resize, which returns early while
				// originalWidth is still zero, so the Size assignment above does not trigger any
				// tab resizing.
				originalWidth = this.Width;
				originalHeight = this.Height;
				openFileDialogH264.InitialDirectory = System.Environment.CurrentDirectory;
				openFileDialogMpeg2.InitialDirectory = System.Environment.CurrentDirectory;
				saveFileDialogH264.InitialDirectory = System.Environment.CurrentDirectory;
				openFileDialogSetting.InitialDirectory = System.Environment.CurrentDirectory;
				saveFileDialogSetting.InitialDirectory = System.Environment.CurrentDirectory;
				openFileDialogFirm.InitialDirectory = System.Environment.CurrentDirectory;
				UpdateRecentFilesMenu();

				this.Text = "Device " + miChipNo.ToString() + ": " + this.Text;

				// ver is reused for all three reads. On success the value is shown in hexadecimal,
				// for example 26 appears as "1A"; a failed read appends "N/A." instead.
				var rtn = CPLDMan8051Version(miBusNo,ref ver);
				if(rtn == CPLDManResult_T.CPLD_RESULT_SUCCESS)
					LblVersion8051.Text = LblVersion8051.Text + " " + Conversion.Hex(ver) ;
				else
					LblVersion8051.Text = LblVersion8051.Text + " N/A." ;

				rtn = CPLDManCPLDVersion(miBusNo,ref ver);
				if(rtn == CPLDManResult_T.CPLD_RESULT_SUCCESS)
					LblVersionCPLD.Text = LblVersionCPLD.Text + " " + Conversion.Hex(ver) ;
				else
					LblVersionCPLD.Text = LblVersionCPLD.Text + " N/A." ;

				rtn = CPLDManFPGAVersion(miBusNo,ref ver);
				if(rtn == CPLDManResult_T.CPLD_RESULT_SUCCESS)
					LblVersionFPGA.Text = LblVersionFPGA.Text + " " + Conversion.Hex(ver) ;
				else
					LblVersionFPGA.Text = LblVersionFPGA.Text + " N/A." ;

                // For this category value the decode tab is removed, so tab index 1 then never
                // reaches SelectedTabPageDecode.
                if (miCategory == 0x502E)
                {
					tabSettings.TabPages.Remove(tabPageDec);
				}
			}
		}

        /// <summary>
        /// On suspend the device is closed. On resume it is reopened only when a board is selected:
        /// the DirectShow flag is applied before Open, then GPIO, firmware reboot, Processing mode
        /// and Reset follow, but only if Open succeeded.
        /// </summary>
        private void SystemEvents_PowerModeChanged(System.Object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case Microsoft.Win32.PowerModes.Suspend:
                    {
                        this.mb86h55reb.Close();
                        break;
                    }
                case Microsoft.Win32.PowerModes.Resume:
                    {
                        if (cmbBoardSelection.SelectedIndex >= 0)
                        {
                            mb86h55reb.DirectShowEnabled(this.miChipNo, this.mbDirectShowEnabled);
                            // The open result is stored back into mbIsMb86h55rebOpened, which the
                            // encode handler and FormClosing check before touching the device.
                            mbIsMb86h55rebOpened = mb86h55reb.Open(miChipNo, this.Handle);
                            mb86h55reb.SetCanvasHandle(this.mPnlCanvas.Handle);
                            if (!mbIsMb86h55rebOpened)
                            {
                                MessageBox.Show("Device " + miChipNo.ToString() + ": Open failed!!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                mb86h55reb.ApplyGpio();
                                mb86h55reb.RebootFirm();
                                this.SetScreenMode(ScreenMode.Processing);
                                this.mb86h55reb.Reset();
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Unless mbIsFormClose is set, closing is cancelled and the form is only hidden, so the
        /// device stays open. On a real close the device is closed once and the flag is cleared, so
        /// it is not closed twice.
        /// </summary>
        private void frmMain_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
			if (!mbIsFormClose)
			{
				e.Cancel = true;
				this.Visible = false;
			}
			else
			{
                if (mbIsMb86h55rebOpened)
                {
                    mb86h55reb.Close();
                    mbIsMb86h55rebOpened = false;
                }
                // Removing a newly built delegate works because delegates compare equal by target
                // and method.
                Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
				e.Cancel = false;
			}
        }

        protected override void WndProc(ref Message m)
		{
			// Device messages are examined before the standard form processing, so every message
			// passes through DoMb86h55Events first.
			DoMb86h55Events(ref m);
			base.WndProc(ref m);
		}

		/// <summary>
		/// Escape while operating or processing puts the form into Processing mode and resets the
		/// device. Ctrl+O opens the option dialog only with Control alone, because Modifiers must
		/// equal Keys.Control exactly.
		/// </summary>
		private void frmMain_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//EC等処理中に中断する処理を追加
			if (e.KeyCode == Keys.Escape)
			{
				if (currentScreenMode == ScreenMode.Operating || currentScreenMode == ScreenMode.Processing)
				{
					SetScreenMode(ScreenMode.Processing);
					mb86h55reb.Reset();
				}
			}

			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.O)
			{
                this.option.ShowDialog();
			}
		}

		/// <summary>
		/// Tab index 0 refreshes the encode page and index 1 the decode page; any other index does
		/// nothing.
		/// </summary>
		private void tabSettings_Selected(System.Object sender, TabControlEventArgs e)
		{
			switch (tabSettings.SelectedIndex)
			{
				case 0:
					SelectedTabPageEncode();
					break;
				case 1:
					SelectedTabPageDecode();
					break;
				default:
					break;

			}
		}

		/// <summary>
		/// Width is pinned to its recorded value, and every height change is passed to the tab
		/// control. For example, a form shrunk from 676 to 600 gives dif -76, so a 500-pixel tab
		/// becomes 424. If the tab height would go below zero, the old height is restored instead.
		/// </summary>
		private void frmMain_Resize(System.Object sender, System.EventArgs e)
		{
			int dif = 0;
			int w = 0;


			if (originalWidth <= 0)
			{
				return;
			}
			this.Width = originalWidth;
			dif = this.Height - originalHeight;
			w = tabSettings.Height + dif;
			if (w < 0)
			{
				//最小サイズ以下にはならない
				this.Height = originalHeight;
				return;
			}
			tabSettings.Height += dif;
			// Updating originalHeight makes the next resize compute its difference from the
			// current height rather than from the startup height.
			originalHeight = this.Height;
		}

		private void cmbEncInputVideoFormat_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			int sel = 0;
			ComboBox cmb = (ComboBox)sender;
            // The selected index picks matching entries from the format and frame tables, so both
            // tables must have one entry per combo item.
            if (Mb86H55reb.SubsystemId == Mb86H55reb.SUBSYSTEM_ID_HDMI && Mb86H55reb.FirmLSIVersion == Mb86H55reb.LSI_VERSION_H56)
            {
				mb86h55reb.h264VideoFormat = H264VideoFormatEncEnmsH56[cmb.SelectedIndex];
				mb86h55reb.h264VideoFrame = H264VideoFrameEncEnmsH56[cmb.SelectedIndex];
			}
			else
			{
				mb86h55reb.h264VideoFormat = H264VideoFormatEncEnms[cmb.SelectedIndex];
				mb86h55reb.h264VideoFrame = H264VideoFrameEncEnms[cmb.SelectedIndex];
			}

			// The BD profile rejects 60p and 60i: the choice is replaced by 1920x1080 at 59.94i,
			// and the combo box is reselected to match before the bitrate lists are built.
			if (mb86h55reb.profile == Mb86H55rebDll.Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileBD)
			{
				if (mb86h55reb.h264VideoFrame == Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p ||
                    mb86h55reb.h264VideoFrame == Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i)
                {//60fps
					ShowMsgBox("BD does not support 60Hz.", MessageBoxButtons.OK);
					mb86h55reb.h264VideoFormat = Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080;
					mb86h55reb.h264VideoFrame = Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i;
					SelectVideoFormatCombobox(cmbEncInputVideoFormat, (int)mb86h55reb.h264VideoFormat, (int)mb86h55reb.h264VideoFrame);
				}
			}

			// Rebuilds the three video bitrate lists for the chosen resolution. For example, 1080
			// progressive gives 6000 to 30000 in 2000 steps (13 items), 1080 interlaced gives 6000
			// to 24000 (10 items), 1440x1080 adds a leading "5000" for 11 items, 720p gives 4000
			// to 24000 (11 items), and 480/576 give 2000 to 10000 (5 items).
			switch (mb86h55reb.h264VideoFormat)
			{
				case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080:
					CmbBoxCBR.Items.Clear();
					CmbBoxVBRAvg.Items.Clear();
					CmbBoxVBRPeak.Items.Clear();

					switch (mb86h55reb.h264VideoFrame)
					{
						case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p:
						case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994p:
						case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50p:
							for (sel = 6000; sel <= 30000; sel += 2000)
							{
								CmbBoxCBR.Items.Add(sel);
								CmbBoxVBRAvg.Items.Add(sel);
								CmbBoxVBRPeak.Items.Add(sel);
							}
							break;
						case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i:
						case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i:
						case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50i:
							for (sel = 6000; sel <= 24000; sel += 2000)
							{
								CmbBoxCBR.Items.Add(sel);
								CmbBoxVBRAvg.Items.Add(sel);
								CmbBoxVBRPeak.Items.Add(sel);
							}
							break;
					}
					break;
				case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1440x1080:
					CmbBoxCBR.Items.Clear();
					CmbBoxVBRAvg.Items.Clear();
					CmbBoxVBRPeak.Items.Clear();

					CmbBoxCBR.Items.Add("5000");
					CmbBoxVBRAvg.Items.Add("5000");
					CmbBoxVBRPeak.Items.Add("5000");
					for (sel = 6000; sel <= 24000; sel += 2000)
					{
						CmbBoxCBR.Items.Add(sel);
						CmbBoxVBRAvg.Items.Add(sel);
						CmbBoxVBRPeak.Items.Add(sel);
					}
					break;
				case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720:
					CmbBoxCBR.Items.Clear();
					CmbBoxVBRAvg.Items.Clear();
					CmbBoxVBRPeak.Items.Clear();

                    for (sel = 4000; sel <= 24000; sel += 2000)
                    {
                        CmbBoxCBR.Items.Add(sel);
                        CmbBoxVBRAvg.Items.Add(sel);
                        CmbBoxVBRPeak.Items.Add(sel);
                    }
					break;
                case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x480:
                case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x576:
					CmbBoxCBR.Items.Clear();
					CmbBoxVBRAvg.Items.Clear();
					CmbBoxVBRPeak.Items.Clear();

                    for (sel = 2000; sel <= 10000; sel += 2000)
                    {
                        CmbBoxCBR.Items.Add(sel);
                        CmbBoxVBRAvg.Items.Add(sel);
                        CmbBoxVBRPeak.Items.Add(sel);
                    }
					break;
				// Any other format gets a single CBR and average value of 6000 and three peak
				// values, so index 2 below still exists.
				default:
					CmbBoxCBR.Items.Clear();
					CmbBoxVBRAvg.Items.Clear();
					CmbBoxVBRPeak.Items.Clear();

					CmbBoxCBR.Items.Add("6000");

					CmbBoxVBRAvg.Items.Add("6000");

					CmbBoxVBRPeak.Items.Add("6000");
					CmbBoxVBRPeak.Items.Add("8000");
					CmbBoxVBRPeak.Items.Add("10000");
					break;
			}
			// CBR and average take the first list entry and peak takes the third. For 1080p this
			// gives 6000, 6000 and 10000; for 480 or 576 it gives 2000, 2000 and 6000. Items are
			// mixed strings and integers, so each one is turned into text before int.Parse.
			CmbBoxCBR.SelectedIndex = 0;
			CmbBoxVBRAvg.SelectedIndex = 0;
			CmbBoxVBRPeak.SelectedIndex = 2;
			txtEncOutputVideoBitrateCbr.Text = CmbBoxCBR.SelectedItem.ToString();
			mb86h55reb.h264VideoBitrateCbr = int.Parse(txtEncOutputVideoBitrateCbr.Text);
			txtEncOutputVideoBitrateAverage.Text = CmbBoxVBRAvg.SelectedItem.ToString();
			mb86h55reb.h264VideoBitrateAverage = int.Parse(txtEncOutputVideoBitrateAverage.Text);
			txtEncOutputVideoBitratePeak.Text = CmbBoxVBRPeak.SelectedItem.ToString();
			mb86h55reb.h264VideoBitratePeak = int.Parse(txtEncOutputVideoBitratePeak.Text);

			UpdateEncBitrateTxt();
		}

		/// <summary>
		/// The route combo's Tag holds a route enum array parallel to its items. A -1 selection is
		/// replaced by index 0, and setting it raises this handler again to apply that route.
		/// </summary>
		private void cmbEncOutputRoute_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (cmbEncOutputRoute.SelectedIndex == -1)
			{
				cmbEncOutputRoute.SelectedIndex = 0;
				return;
			}
			Mb86H55rebDll.Mb86H55reb.StreamRouteEnum[] strTagAry = (Mb86H55rebDll.Mb86H55reb.StreamRouteEnum[])cmbEncOutputRoute.Tag;

			// Only a file route shows the file box and browse button and enables pause and the
			// decode start slider; any other route also rewinds the slider to 0.
			txtEncOutputFile.Visible = strTagAry[cmbEncOutputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			btnEncOutputRef.Visible = strTagAry[cmbEncOutputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			tglPause.Enabled = strTagAry[cmbEncOutputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			pnlDecStart.Enabled = strTagAry[cmbEncOutputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			//ループバックまたは無しの場合はDecStartを0にしておく。
            if (strTagAry[cmbEncOutputRoute.SelectedIndex] != Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile)
            {
				sldDecStart.Value = 0;
			}
			mb86h55reb.h264Route = strTagAry[cmbEncOutputRoute.SelectedIndex];
		}

		private void cmbEncVideoRateCtrl_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Index 0 shows the CBR panel and any other index the VBR panel; the index is cast
			// straight to the rate control enum, so combo order must follow enum order.
			pnlEncOutputVideoCbr.Visible = (cmbEncOutputVideoRateCtrl.SelectedIndex == 0);
			pnlEncOutputVideoVbr.Visible = !(cmbEncOutputVideoRateCtrl.SelectedIndex == 0);
			mb86h55reb.h264VideoRateCtl = (Mb86H55rebDll.Mb86H55reb.NORBETRAVideoRateCtlEnum)cmbEncOutputVideoRateCtrl.SelectedIndex;
			UpdateEncBitrateTxt();
		}

		private void cmbEncAudioFormat_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			DataSrcAndVal dsv;

			// The Tag holds a DataSrcAndVal whose Vals map each combo position to an audio format
			// value; a -1 selection is replaced by index 0, which re-enters this handler.
			dsv = (DataSrcAndVal)cmbEncOutputAudioFormat.Tag;
			if (cmbEncOutputAudioFormat.SelectedIndex == -1)
			{
				cmbEncOutputAudioFormat.SelectedIndex = 0;
			}
			else
			{
				mb86h55reb.h264AudioFormat = (Mb86H55rebDll.Mb86H55reb.AudioFormatEnum)dsv.Vals[cmbEncOutputAudioFormat.SelectedIndex];
				switch (mb86h55reb.h264AudioFormat)
				{
					case Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2:
						cmbEncOutputAudioBitrate.DataSource = AudioBitrateMpeg1L2Str;
						// Each format keeps its own CBR audio bitrate in h264AudioBitrateCbrs,
						// indexed by the format's enum value, so switching formats restores that
						// format's last chosen bitrate.
						SelectCombobox(cmbEncOutputAudioBitrate, mb86h55reb.h264AudioBitrateCbrs[(int)Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2]);
						pnlEncOutputAudioBitrateCmb.Visible = true;
						cmbEncOutputAudioBitrate.Visible = true;
						pnlEncOutputAudioBitrateTxtVbr.Visible = false;
						break;
					case Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3:
						cmbEncOutputAudioBitrate.DataSource = AudioBitrateAc3Str;
						SelectCombobox(cmbEncOutputAudioBitrate, mb86h55reb.h264AudioBitrateCbrs[(int)Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3]);
						pnlEncOutputAudioBitrateCmb.Visible = true;
						cmbEncOutputAudioBitrate.Visible = true;
						pnlEncOutputAudioBitrateTxtVbr.Visible = false;
						break;
					// AAC uses the average/peak text panel instead of the bitrate combo, so no
					// combo data source is bound for it.
					case Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtAac:
						pnlEncOutputAudioBitrateCmb.Visible = false;
						pnlEncOutputAudioBitrateTxtVbr.Visible = true;
						break;
					case Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm:
						cmbEncOutputAudioBitrate.DataSource = AudioBitrateLpcmStr;
						SelectCombobox(cmbEncOutputAudioBitrate, mb86h55reb.h264AudioBitrateCbrs[(int)Mb86H55rebDll.Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm]);
						pnlEncOutputAudioBitrateCmb.Visible = true;
						cmbEncOutputAudioBitrate.Visible = true;
						pnlEncOutputAudioBitrateTxtVbr.Visible = false;
						break;
				}
				// After the format is set, the TS format and the summary bitrate text are
				// refreshed from the new audio settings.
				SetTsFormatbyAudioFormatAndFirmVersionAudioPart();
				UpdateEncBitrateTxt();
			}
		}

		/// <summary>
		/// A confirmed browse stores the name in mb86h55reb and sets mbIsFileRewrite, which makes
		/// the next stop in tglEncode_Click keep this name instead of picking a numbered one.
		/// </summary>
		private void btnEncOutputRef_Click(System.Object sender, System.EventArgs e)
		{
			saveFileDialogH264.FileName = txtEncOutputFile.Text;
			if (saveFileDialogH264.ShowDialog() == DialogResult.OK)
			{
				txtEncOutputFile.Text = saveFileDialogH264.FileName;
				txtEncOutputFile.SelectAll();
				txtEncOutputFile.ScrollToCaret();
				mb86h55reb.h264FileName = saveFileDialogH264.FileName;
                sldDecStart.Value = 0;		//DecodeのスクラブをStartに戻しておかないと、次のファイル再生で再生開始の遅延が生じる
				mbIsFileRewrite = true;
			}
		}

        /// <summary>
        /// Only the slot of the current audio format is changed, and the array is written back
        /// through the property. Conversion.Val reads the leading number of the combo text, so
        /// "192" gives 192.
        /// </summary>
        private void cmbEncOutputAudioBitrate_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            int[] tmpAudioBitrateCbrs = mb86h55reb.h264AudioBitrateCbrs;
            tmpAudioBitrateCbrs[(int)mb86h55reb.h264AudioFormat] = (int)Conversion.Val(cmbEncOutputAudioBitrate.Text);
            mb86h55reb.h264AudioBitrateCbrs = tmpAudioBitrateCbrs;
            UpdateEncBitrateTxt();
        }

		/// <summary>
		/// Runs only when the text was edited. SetUnsignedVal checks the value against the VBR
		/// audio range, and cancelling keeps focus in the box. The average must not exceed the
		/// stored peak; for example, with a peak of 256 an average of 320 is refused.
		/// </summary>
		private void txtEncOutputAudioBitrateAverage_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((TextBox)sender).Modified)
			{
				int inVal = 0;
				if (SetUnsignedVal((TextBox)sender, ref inVal, Mb86H55reb.MIN_AUDIO_BITRATE_VBR, Mb86H55reb.MAX_AUDIO_BITRATE_VBR))
				{
					if (inVal > mb86h55reb.h264AudioBitratePeak)
					{
						e.Cancel = true;
						((TextBox)sender).SelectAll();
						DispMessage("Please enter the value of peak or less.");
						return;
					}
					mb86h55reb.h264AudioBitrateAverage = inVal;
					UpdateEncBitrateTxt();
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// This is the mirror rule of the average check: a peak below the stored average is refused
		/// and the box keeps focus, so average ≤ peak holds whichever box is edited first.
		/// </summary>
		private void txtEncOutputAudioBitratePeak_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((TextBox)sender).Modified)
			{
				int inVal = 0;
				if (SetUnsignedVal((TextBox)sender, ref inVal, Mb86H55reb.MIN_AUDIO_BITRATE_VBR, Mb86H55reb.MAX_AUDIO_BITRATE_VBR))
				{
					if (inVal < mb86h55reb.h264AudioBitrateAverage)
					{
						e.Cancel = true;
						((TextBox)sender).SelectAll();
						DispMessage("Please enter a value larger than the average value.");
						return;
					}
					mb86h55reb.h264AudioBitratePeak = inVal;
					UpdateEncBitrateTxt();
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// This does the same as the encode route handler, but reads the decode route combo and its
		/// Tag array. Both handlers write the shared h264Route and the same pause and slider
		/// controls.
		/// </summary>
		private void cmbDecInput_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (cmbDecInputRoute.SelectedIndex == -1)
			{
				cmbDecInputRoute.SelectedIndex = 0;
				return;
			}
			Mb86H55rebDll.Mb86H55reb.StreamRouteEnum[] strTagAry = (Mb86H55rebDll.Mb86H55reb.StreamRouteEnum[])cmbDecInputRoute.Tag;

			txtDecInputFile.Visible = strTagAry[cmbDecInputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			btnDecInputRef.Visible = strTagAry[cmbDecInputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			tglPause.Enabled = strTagAry[cmbDecInputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			pnlDecStart.Enabled = strTagAry[cmbDecInputRoute.SelectedIndex] == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile;
			//ループバックまたは無しの場合はDecStartを0にしておく。
            if (strTagAry[cmbDecInputRoute.SelectedIndex] != Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile)
            {
				sldDecStart.Value = 0;
			}

			mb86h55reb.h264Route = strTagAry[cmbDecInputRoute.SelectedIndex];
		}

		/// <summary>
		/// Like the encode browse button, it stores the chosen name in h264FileName and rewinds the
		/// decode start slider, but it does not set mbIsFileRewrite.
		/// </summary>
		private void btnDecInputRef_Click(System.Object sender, System.EventArgs e)
		{

			openFileDialogH264.FileName = txtDecInputFile.Text;
			if (openFileDialogH264.ShowDialog() == DialogResult.OK)
			{
				txtDecInputFile.Text = openFileDialogH264.FileName;
				txtDecInputFile.SelectAll();
				txtDecInputFile.ScrollToCaret();
				mb86h55reb.h264FileName = openFileDialogH264.FileName;
				sldDecStart.Value = 0;
			}

		}

		/// <summary>
		/// Maps the combo position to an audio format through the Tag's Vals; -1 is replaced by
		/// index 0, which re-enters the handler.
		/// </summary>
		private void cmbDecInputAudioFormat_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			DataSrcAndVal dsv;

			dsv = (DataSrcAndVal)cmbDecInputAudioFormat.Tag;
			if (cmbDecInputAudioFormat.SelectedIndex == -1)
			{
				cmbDecInputAudioFormat.SelectedIndex = 0;
			}
			else
			{
				mb86h55reb.h264AudioFormat = (Mb86H55rebDll.Mb86H55reb.AudioFormatEnum)dsv.Vals[cmbDecInputAudioFormat.SelectedIndex];
				SetTsFormatbyAudioFormatAndFirmVersionAudioPart();
			}
		}

		private void cmbDecInputVideoFormat_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            if (Mb86H55reb.SubsystemId == Mb86H55reb.SUBSYSTEM_ID_HDMI && Mb86H55reb.FirmLSIVersion == Mb86H55reb.LSI_VERSION_H56)
            {
				mb86h55reb.h264VideoFormat = H264VideoFormatDecEnmsH56[cmbDecInputVideoFormat.SelectedIndex];
				mb86h55reb.h264VideoFrame = H264VideoFrameDecEnmsH56[cmbDecInputVideoFormat.SelectedIndex];
			}
			else
			{
				mb86h55reb.h264VideoFormat = H264VideoFormatDecEnms[cmbDecInputVideoFormat.SelectedIndex];
				mb86h55reb.h264VideoFrame = H264VideoFrameDecEnms[cmbDecInputVideoFormat.SelectedIndex];
			}

			if (mb86h55reb.profile == Mb86H55rebDll.Mb86H55reb.NORBETRAProfileEnum.NORBETRAEnmProfileBD)
			{
				if (mb86h55reb.h264VideoFrame == Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p ||
                    mb86h55reb.h264VideoFrame == Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i)
                {//60fps
					ShowMsgBox("BD does not support 60Hz.", MessageBoxButtons.OK);
					mb86h55reb.h264VideoFormat = Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080;
					mb86h55reb.h264VideoFrame = Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i;
					SelectVideoFormatCombobox(cmbDecInputVideoFormat, (int)mb86h55reb.h264VideoFormat, (int)mb86h55reb.h264VideoFrame);
				}
			}

			//Format480iなど、ファイルの情報では出ない４８０ｉを選択するとトリックプレイで再生しない(※後退は仕様なので対象外)
			//   プレビューしたいフォーマットにあわせてスピード表記を変更するように対応
			switch (mb86h55reb.h264VideoFrame)
			{
				case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p:
				case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994p:
				case Mb86H55rebDll.Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50p:
					lblSpeed.Text = "Pause   1/20    1/10    1/5     1/1";
					if (sldSpeed.Value == sldSpeed.Maximum)
					{
						//NOWDださらないと﹁最大値/１/１﹂が﹁最大値/最大値/１﹂になり、値が最大値/１に反映されない
						sldSpeed.Maximum = 4;
						sldSpeed.Value = sldSpeed.Maximum;
					}
					else
					{
						sldSpeed.Maximum = 4;
					}
					break;
				default:
					lblSpeed.Text = "Pause 1/20 1/10  1/5   1/2.5 1/1";
					if (sldSpeed.Value == sldSpeed.Maximum)
					{
						//NOWDださらないと﹁最大値/１/１﹂が﹁最大値/最大値/１﹂になり、値が最大値/１に反映されない
						sldSpeed.Maximum = 5;
						sldSpeed.Value = sldSpeed.Maximum;
					}
					else
					{
						sldSpeed.Maximum = 5;
					}
					break;
			}
		}

		/// <summary>
		/// Return flips the toggle by hand and then calls the click handler, which reads only
		/// tglEncode.Checked and ignores its null arguments.
		/// </summary>
		private void tglEncode_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				tglEncode.Checked = !(tglEncode.Checked);
				tglEncode_Click(null, null);
			}
		}

		private void tglEncode_Click(System.Object sender, System.EventArgs e)
		{

			int num = 0;
			string str = string.Empty;

			// Checked already holds its new state here, so false means encoding is stopping.
			// Unless a browsed file name is pending, h264FileName becomes the first unused variant
			// of the text box name.
			if (!(tglEncode.Checked))
			{
				if (mbIsFileRewrite)
				{
					mbIsFileRewrite = false;
				}
				else
				{
					mb86h55reb.h264FileName = txtEncOutputFile.Text;
					// A numbered suffix is inserted before the last four characters. For example,
					// "cap.mpg" (length 7) becomes "cap_1.mpg", then "cap_2.mpg" while those files
					// exist.
					while (File.Exists(mb86h55reb.h264FileName))
					{
						num += 1;
						str = "_" + num.ToString();
						mb86h55reb.h264FileName = txtEncOutputFile.Text.Insert(txtEncOutputFile.Text.Length - 4, str);
					}
				}
			}
			// Processing mode is set for both start and stop, before the device call.
			SetScreenMode(ScreenMode.Processing);

			if (tglEncode.Checked)
			{
				rtxtMsgArea.Clear();
				// Starting needs an open device: the canvas handle and capture/preview flag are
				// set before Encode. Without a device the toggle is unchecked again and a message
				// is shown.
				if (mbIsMb86h55rebOpened)
				{
					mb86h55reb.SetCanvasHandle(this.mPnlCanvas.Handle);
					mb86h55reb.SetCapAndPre(mFlagCapAndPre);
					mb86h55reb.Encode(miEnableTBC);
				}
				else
				{
					tglEncode.Checked = false;
                    DispMessage("Device does not open yet.");
				}

			}
			else
			{
				if (mbIsMb86h55rebOpened)
				{
					//Encode中止処理中止を追加
					mb86h55reb.Stop();
				}
			}
		}

        /// <summary>
        /// While encoding, the decode, pause, start-slider and firmware controls are locked, and
        /// the button shows the stop image. Unchecking restores them, with pause re-enabled only
        /// for the file route. The two images come from different resource sets.
        /// </summary>
        private void tglEncode_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (tglEncode.Checked)
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(obralio.Properties.Resources));
                tglEncode.Image = ((System.Drawing.Image)(resources.GetObject("EncStop")));
                tglDecode.Enabled = false;
                tglPause.Enabled = false;
                pnlDecStart.Enabled = false;
                pnlFirmFile.Enabled = false;
            }
            else
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(obralio.frmMain));
                tglEncode.Image = ((System.Drawing.Image)(resources.GetObject("tglEncode.Image")));
                tglDecode.Enabled = true;
                tglPause.Enabled = (mb86h55reb.h264Route == Mb86H55rebDll.Mb86H55reb.StreamRouteEnum.EnmPortFile);
                pnlDecStart.Enabled = true;
                pnlFirmFile.Enabled = true;
            }
        }

		/// <summary>
		/// Return flips the decode toggle and calls its click handler directly, in the same way as
		/// the encode toggle.
		/// </summary>
		private void tglDecode_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				tglDecode.Checked = !(tglDecode.Checked);
				tglDecode_Click(null, null);
			}
		}
	}

}
