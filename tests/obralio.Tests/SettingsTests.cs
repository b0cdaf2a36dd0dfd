using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mb86H55rebDll;
using Xunit;

namespace obralio.Tests
{
    public class SettingsTests
    {
        static string[] Items(ComboBox cmb) { return cmb.Items.Cast<object>().Select(o => o.ToString()).ToArray(); }

        static void Select(frmMain f, string combo, string item)
        {
            var cmb = App.C<ComboBox>(f, combo);
            cmb.SelectedIndex = Array.IndexOf(Items(cmb), item);
            Assert.NotEqual(-1, cmb.SelectedIndex);
        }

        static string Text(frmMain f, string box) { return App.C<TextBox>(f, box).Text; }

        [Fact]
        public void VideoSourceIsSetOnTheCardAndReadBack()
        {
            using (var app = new App())
            {
                app.Open(0, 0);
                int v = 0;
                app.Row<ComboBox>(0, 0, "CmbBoxVideoSource").SelectedIndex = 2;
                Assert.Equal(frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS, frmMain.CPLDManCodecVideoSrcGet(0, 0, ref v));
                Assert.Equal(2, v);
                var tx = App.C<ComboBox>(((Array)App.Get(app.Card(0), "Transmitter")).GetValue(0), "CmbBoxVideoSource");
                tx.SelectedIndex = 3;
                frmMain.CPLDManTXVideoSrcGet(0, 0, ref v);
                Assert.Equal(5, v);                     // the HDMI card's transmitter codes 2, 3 as 4, 5

                frmMain.CPLDManCodecVideoSrcSet(0, 1, 3);
                app.Open(0, 1);
                Assert.Equal(3, app.Row<ComboBox>(0, 1, "CmbBoxVideoSource").SelectedIndex);
            }
        }

        [Fact]
        public void EncodeStopsAtTheLicenceCheck()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                Assert.False(File.Exists("DefaultSetting.bin"));
                Assert.Throws<NullReferenceException>(() => app.Row<Button>(0, 0, "BtnStart").PerformClick());
                App.Pump(300);
                Assert.False(f.mb86h55reb.isStreamRunning);

                File.WriteAllText("DefaultSetting.bin", "00000000");   // a wrong code
                App.C<CheckBox>(f, "tglEncode").Checked = true;
                App.Fire(f, "tglEncode_Click");
                App.Pump(300);
                Assert.False(File.Exists("DefaultSetting.bin"));
                Assert.False(f.mb86h55reb.isStreamRunning);
                App.Call(f, "frmMain_KeyUp", f, new KeyEventArgs(Keys.Escape));
                App.Until(() => App.Mode(f) == frmMain.ScreenMode.Idle);
            }
        }

        [Fact]
        public void EncodeSettingsAreStoredAndTheSystemBitrateRecomputed()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                Mb86H55reb mb = f.mb86h55reb;
                Select(f, "cmbEncInputVideoFormat", "720p 1280x720p 50");
                Assert.Equal(Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720, mb.h264VideoFormat);
                Assert.Equal(Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50p, mb.h264VideoFrame);
                Assert.Equal(new[] { "4000", "6000" }, Items(App.C<ComboBox>(f, "CmbBoxCBR")).Take(2));
                Assert.Equal(4000, mb.h264VideoBitrateCbr);
                Assert.Equal("4349", Text(f, "txtEncOutputSystemBitrate"));     // (4000 + 256) * 188 / 184

                Select(f, "cmbEncOutputAudioFormat", "AC-3");
                Assert.Equal(19, Items(App.C<ComboBox>(f, "cmbEncOutputAudioBitrate")).Length);
                Select(f, "cmbEncOutputAudioBitrate", "640kbps");
                App.Call(f, "cmbEncOutputAudioBitrate_SelectionChangeCommitted", null, EventArgs.Empty);
                Assert.Equal(640, mb.h264AudioBitrateCbrs[(int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3]);
                Assert.Equal("4741", Text(f, "txtEncOutputSystemBitrate"));     // (4000 + 640) * 188 / 184
                Select(f, "cmbEncOutputAudioFormat", "AAC");
                Assert.True(App.C<Panel>(f, "pnlEncOutputAudioBitrateTxtVbr").Visible);

                App.C<ComboBox>(f, "cmbEncOutputVideoRateCtrl").SelectedIndex = 1;
                Assert.Equal(Mb86H55reb.NORBETRAVideoRateCtlEnum.NORBETRAEnmVideoRateCtlVbr, mb.h264VideoRateCtl);
                Assert.True(App.C<Panel>(f, "pnlEncOutputVideoVbr").Visible);

                Assert.True(App.Type(f, "txtEncOutputPidVideo", "0x1FFF", "txtEncOutputPidVideo_Validating"));
                Assert.True(App.Type(f, "txtEncOutputPidPcr", "300", "txtEncOutputPidPcr_Validating"));
                Assert.Equal(new[] { 8191, 300 }, new[] { mb.h264Pids[0], mb.h264Pids[4] });

                App.C<ComboBox>(f, "cmbEncOutputRoute").SelectedIndex = 1;
                Assert.Equal(Mb86H55reb.StreamRouteEnum.EnmPortStreamport, mb.h264Route);
                Assert.False(App.C<TextBox>(f, "txtEncOutputFile").Visible);
                App.Drop(f, "txtEncOutputFile_DragDrop", "/tmp/out.ts");
                Assert.Equal("/tmp/out.ts", mb.h264FileName);
            }
        }

        [Fact]
        public void WrongEntriesAreRefusedWithTheFormsMessages()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                App.C<ComboBox>(f, "cmbEncOutputVideoRateCtrl").SelectedIndex = 1;
                Assert.True(App.Type(f, "txtEncOutputVideoBitrateAverage", "4000", "txtEncOutputVideoBitrateAverage_Validating"));
                Assert.True(App.Type(f, "txtEncOutputVideoBitratePeak", "8000", "txtEncOutputVideoBitratePeak_Validating"));
                Assert.True(App.Type(f, "txtEncOutputVideoBitrateAverage", "6000", "txtEncOutputVideoBitrateAverage_Validating"));

                Assert.False(App.Type(f, "txtEncOutputVideoBitrateAverage", "9000", "txtEncOutputVideoBitrateAverage_Validating"));
                Assert.Contains("Please enter the value of peak or less.", App.Messages(f));
                Assert.False(App.Type(f, "txtEncOutputVideoBitratePeak", "5000", "txtEncOutputVideoBitratePeak_Validating"));
                Assert.Contains("Please enter a value larger than the average value.", App.Messages(f));
                Assert.False(App.Type(f, "txtEncOutputAudioBitratePeak", "100", "txtEncOutputAudioBitratePeak_Validating"));
                Assert.False(App.Type(f, "txtEncOutputVideoBitrateCbr", "70000", "txtEncOutputVideoBitrateCbr_Validating"));
                Assert.Contains("Please designate a smaller value.", App.Messages(f));
                Assert.False(App.Type(f, "txtEncOutputPidAudio", "8192", "txtEncOutputPidAudio_Validating"));
                Assert.False(App.Type(f, "txtEncOutputPidAudio", "0x1G", "txtEncOutputPidAudio_Validating"));
                Assert.Contains("Please designate a valid value.", App.Messages(f));
                Assert.False(App.Type(f, "txtEncOutputPidAudio", " ", "txtEncOutputPidAudio_Validating"));
                Assert.Contains("Must designate an indispensable input.", App.Messages(f));
                Assert.Equal(new[] { 8000, 6000, 0x1100 }, new[] { f.mb86h55reb.h264VideoBitratePeak, f.mb86h55reb.h264VideoBitrateAverage, f.mb86h55reb.h264Pids[1] });
                App.C<ComboBox>(f, "CmbBoxVBRAvg").SelectedItem = 10000;     // the lists are held to the same rule
                Assert.True(App.Type(f, "txtEncOutputVideoBitrateAverage", "7000", "txtEncOutputVideoBitrateAverage_Validating"));
                App.C<ComboBox>(f, "CmbBoxVBRPeak").SelectedItem = 6000;
                Assert.Equal(new[] { 8000, 7000 }, new[] { f.mb86h55reb.h264VideoBitratePeak, f.mb86h55reb.h264VideoBitrateAverage });

                Assert.True(App.Type(f, "txtEncOutputVideoBitratePeak", "65535", "txtEncOutputVideoBitratePeak_Validating"));
                Assert.Equal("Calculation error", Text(f, "txtEncOutputSystemBitrate"));
                Assert.Equal(frmMain.ScreenMode.DeviceDisabled, App.Mode(f));
                Assert.True(App.Type(f, "txtEncOutputVideoBitratePeak", "8000", "txtEncOutputVideoBitratePeak_Validating"));
                Assert.Equal(frmMain.ScreenMode.Idle, App.Mode(f));
            }
        }

        [Fact]
        public void DecodeSettingsShowTheProfileAndRefuse60HzOnBD()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                App.C<TabControl>(f, "tabSettings").SelectedIndex = 1;
                var speed = App.C<TrackBar>(f, "sldSpeed");
                Select(f, "cmbDecInputVideoFormat", "1080p 1920x1080p 50");
                Assert.Equal(4, speed.Maximum);
                Select(f, "cmbDecInputVideoFormat", "1080i 1920x1080i 50");
                Assert.Equal(5, speed.Maximum);

                Select(f, "cmbDecInputAudioFormat", "LPCM");
                Assert.Equal("BD", Text(f, "txtDecTsFormat"));
                Select(f, "cmbDecInputVideoFormat", "720p 1280x720p 60");
                Assert.Contains("BD does not support 60Hz.", app.Boxes);
                Assert.Equal(Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i, f.mb86h55reb.h264VideoFrame);
                Assert.Equal("1080i 1920x1080i 59.94", App.C<ComboBox>(f, "cmbDecInputVideoFormat").Text);
                Select(f, "cmbDecInputAudioFormat", "MPEG1 Layer2");
                Assert.Equal("DVB", Text(f, "txtDecTsFormat"));

                App.C<ComboBox>(f, "cmbDecInputRoute").SelectedIndex = 1;
                Assert.Equal(Mb86H55reb.StreamRouteEnum.EnmPortStreamport, f.mb86h55reb.h264Route);
                Assert.False(App.C<GroupBox>(f, "pnlDecStart").Enabled);
            }
        }

        [Fact]
        public void EachVideoFormatSelectsBackAsItself()
        {
            using (var app = new App())
            {
                foreach (var dev in new[] { new[] { 1, 0, 12 }, new[] { 0, 0, 15 } })   // analog card first: the board kind is global
                {
                    frmMain f = app.Open(dev[0], dev[1]);
                    var cmb = App.C<ComboBox>(f, "cmbEncInputVideoFormat");
                    Assert.Equal(dev[2], cmb.Items.Count);
                    for (int i = 0; i < cmb.Items.Count; i++)
                    {
                        cmb.SelectedIndex = i;
                        App.Call(f, "SelectVideoFormatCombobox", cmb, (int)f.mb86h55reb.h264VideoFormat, (int)f.mb86h55reb.h264VideoFrame);
                        Assert.Equal(i, cmb.SelectedIndex);
                    }
                }
            }
        }

        [Fact]
        public void SettingsFilesSaveOpenRecentDropAndAskBeforeLeavingChanges()
        {
            string file = Path.Combine(Path.GetTempPath(), "obralio-test.plyr");
            string bad = Path.Combine(Path.GetTempPath(), "obralio-bad.plyr");
            File.WriteAllText(bad, "not a setting");
            using (var app = new App())
            {
                frmMain f = app.Open();
                Select(f, "cmbEncInputVideoFormat", "480i 720x480i 60");
                Assert.True(App.Type(f, "txtEncOutputPidVideo", "0x0123", "txtEncOutputPidVideo_Validating"));
                Assert.True((bool)App.Call(f, "SaveSetting", file));
                Assert.Equal(file, Program.appSetting.SettingFiles[0]);
                Program.appSetting.Save();
                var kept = new AppSettings();
                kept.Resume(f);
                Assert.Equal(file, kept.SettingFiles[0]);

                Assert.True(App.Type(f, "txtEncOutputPidVideo", "0x0200", "txtEncOutputPidVideo_Validating"));
                app.Answer = DialogResult.No;
                App.Fire(f, "newSettingsToolStripMenuItem_Click");
                Assert.Contains(app.Boxes, b => b.StartsWith("Save changes to '"));
                Assert.Equal("0x1011", Text(f, "txtEncOutputPidVideo"));
                Assert.Contains("New setting", f.Text);

                var recent = App.C<ToolStripMenuItem>(f, "recentFileRToolStripMenuItem");
                Assert.Equal(file, recent.DropDownItems[0].Text);
                recent.DropDownItems[0].PerformClick();
                Assert.Equal("0x0123", Text(f, "txtEncOutputPidVideo"));
                Assert.Equal("480i 720x480i 60", App.C<ComboBox>(f, "cmbEncInputVideoFormat").Text);
                Assert.Equal(0, f.mb86h55reb.pciNo);          // the loaded settings drive this device

                App.Fire(f, "newSettingsToolStripMenuItem_Click");
                App.Drop(f, "tabSettings_DragDrop", file);
                Assert.Equal("0x0123", Text(f, "txtEncOutputPidVideo"));
                Assert.Contains("obralio-test.plyr", f.Text);

                App.Drop(f, "tabSettings_DragDrop", bad);
                Assert.Contains("The file cannot be opened", App.Messages(f));

                string def = Path.Combine(Application.StartupPath, "DefaultSetting.plyr");
                File.Move(def, def + ".away");
                try { App.Fire(f, "newSettingsToolStripMenuItem_Click"); }
                finally { File.Move(def + ".away", def); }
                Assert.Contains("obralio-test.plyr", f.Text);     // no new setting was loaded
            }
        }

        [Fact]
        public void FirmwareFileRebootsTheBoardAndSetsTheAudioFormats()
        {
            string firm = Path.Combine(Path.GetTempPath(), "obralio-firm.bin");
            File.WriteAllBytes(firm, new byte[] { 0x34, 0x12, 0x01, 0x00, 0x41, 0x02, 0x70, 0x40 });
            string setting = Path.Combine(Path.GetTempPath(), "obralio-firm.plyr");
            using (var app = new App())
            {
                frmMain f = app.Open();
                App.Drop(f, "txtFirmFile_DragDrop", firm);
                App.Until(() => App.Mode(f) == frmMain.ScreenMode.Idle);
                Assert.Equal("1234-0001-0241-4070", App.C<Label>(f, "lblFirmVersion").Text);
                Assert.Equal(new[] { "MPEG1 Layer2", "LPCM", "AAC" }, Items(App.C<ComboBox>(f, "cmbEncOutputAudioFormat")));

                App.Call(f, "SaveSetting", setting);
                File.Delete(firm);
                App.Drop(f, "tabSettings_DragDrop", setting);
                Assert.Contains("The firm file cannot be opened in setting file.", App.Messages(f));
            }
        }

        [Fact]
        public void FirmwareAudioPartsGiveTheirAudioFormats()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                var cmb = App.C<ComboBox>(f, "cmbEncOutputAudioFormat");
                var expect = new[] {
                    Tuple.Create(0x000, "MPEG1 Layer2"), Tuple.Create(0x801, "MPEG1 Layer2,AC-3"),
                    Tuple.Create(0x003, "MPEG1 Layer2,LPCM"), Tuple.Create(0x004, "MPEG1 Layer2,AC-3,LPCM"),
                    Tuple.Create(0x405, "MPEG1 Layer2,AAC"), Tuple.Create(0x406, "MPEG1 Layer2,AC-3,AAC"),
                    Tuple.Create(0xc07, "MPEG1 Layer2,LPCM,AAC"), Tuple.Create(0x408, "MPEG1 Layer2,AC-3,LPCM,AAC"),
                    Tuple.Create(0x123, "MPEG1 Layer2") };
                foreach (var e in expect)
                {
                    f.mb86h55reb.FirmVersionAudioPart = (ushort)e.Item1;
                    App.Call(f, "ChangeAudioFormatPatternByFirmVersionAudioPart");
                    Assert.Equal(e.Item2, string.Join(",", Items(cmb)));
                }
            }
        }

        [Fact]
        public void RebootFromTheMasterAndTheMenuResetsTheBoard()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                app.Row<Button>(0, 0, "BtnReboot").PerformClick();
                Assert.Equal(frmMain.ScreenMode.Processing, App.Mode(f));
                App.Until(() => App.Mode(f) == frmMain.ScreenMode.Idle && app.MasterMode() == frmMain.ScreenMode.Idle);
                App.Fire(f, "rebootFirmToolStripMenuItem_Click");
                Assert.Equal(frmMain.ScreenMode.Processing, App.Mode(f));
                App.Until(() => App.Mode(f) == frmMain.ScreenMode.Idle);
            }
        }

        [Fact]
        public void ToolsMenuReachesTheBoard()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                App.C<ToolStripMenuItem>(f, "parameterCanChangePToolStripMenuItem").Checked = true;
                Assert.Equal("TRUE", App.Get(f.mb86h55reb, "canChangeOfParametar").ToString());

                File.Delete("ApCmn.log");
                App.C<ToolStripMenuItem>(f, "saveLogLToolStripMenuItem").Checked = true;
                Assert.False(App.Type(f, "txtEncOutputPidAudio", "8192", "txtEncOutputPidAudio_Validating"));
                App.Fire(f, "showRecentLogsToolStripMenuItem_Click");
                Assert.Contains("A recent log was copied onto the clipboard.", app.Boxes);
                Assert.Contains("MsgArea", Clipboard.GetText());
                Assert.Contains("MsgArea", File.ReadAllText("ApCmn.log"));
                App.C<ToolStripMenuItem>(f, "saveLogLToolStripMenuItem").Checked = false;

                string console = Path.Combine(Application.StartupPath, "norbetra_ioctl_apl.log");
                File.Delete(console);
                App.Fire(f, "openCommandDialogCToolStripMenuItem_Click");
                App.Until(() => File.Exists(console));
                File.Delete(console);
                File.Delete("ApCmn.log");
            }
        }

        [Fact]
        public void ChoosingThePciSlotReopensTheDevice()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                App.C<ToolStripComboBox>(f, "cmbBoardSelection").SelectedIndex = 1;
                App.Until(() => App.Mode(f) == frmMain.ScreenMode.Idle);
                Assert.Equal(0, f.mb86h55reb.pciNo);
                Assert.Contains("PCI 0", f.Text);
            }
            // the device already taken by another window: it can't be opened, and its window says so
            // (under the test host, the name the library gives the device's mutex is its own product name)
            using (var taken = new System.Threading.Mutex(true, "Global\\" + typeof(Mb86H55reb).Assembly.GetName().Name + "0"))
            {
                using (var app = new App())
                {
                    app.Row<Button>(0, 0, "BtnSetting").PerformClick();
                    App.Pump(500);
                    Assert.Contains("Device 0: Open failed!!", app.Boxes);
                    Assert.Equal(frmMain.ScreenMode.DeviceDisabled, App.Mode(app.Player()));
                    Assert.Contains("Cannot access the MB86H55REB device.", App.Messages(app.Player()));
                }
                taken.ReleaseMutex();   // Mono keeps a named mutex while its owner holds it
            }
        }

        [Fact]
        public void MasterOptionsReachTheDeviceWindows()
        {
            using (var app = new App())
            {
                frmMain f = app.Open();
                App.C<CheckBox>(app.Master, "ChkBoxIntelMediaSDKH264Decoder").Checked = false;
                App.C<CheckBox>(app.Master, "checkBoxTBCenable").Checked = false;
                Assert.False(App.C<bool>(f, "mbEnableIntelMediaSDKH264Decoder"));
                Assert.Equal(0, App.C<int>(f, "miEnableTBC"));
                Assert.Equal(0, App.C<int>(app.Player(1, 0), "miEnableTBC"));

                Select(f, "cmbEncInputVideoFormat", "480i 720x480i 59.94");
                App.C<ComboBox>(f, "CmbBoxCBR").SelectedIndex = 3;
                app.Row<CheckBox>(0, 0, "ChkBoxPreview").Checked = true;      // the preview's bitrate list again
                Assert.Equal(2000, f.mb86h55reb.h264VideoBitrateCbr);

                App.Fire(app.Master, "BtnSnap_Click");
                Assert.DoesNotContain("Snapping", App.C<RichTextBox>(app.Master, "RTxtBoxMessage").Text);
                App.C<TabControl>(f, "tabSettings").SelectedIndex = 1;
                App.Fire(app.Master, "BtnSnap_Click");
                Assert.Contains("Snapping only works on enocding with preview mode.", App.C<RichTextBox>(app.Master, "RTxtBoxMessage").Text);
            }
        }
    }
}
