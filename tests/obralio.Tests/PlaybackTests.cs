/*
 * Drives the decode tab of card 0, device 0 through App, calling the window's own handlers and
 * polling screen modes. Each test makes a fresh App, opens the device window, selects tab 1 and
 * drops a file into the input box, then works the decode, pause, speed, audio and options
 * controls. Progress is checked by polling both the window's mode and the master row's mode until
 * both reach Operating or Idle, then asserting on message boxes, the message area and mb86h55reb
 * state. The 40,000,000-byte files are used where a test stops the decode itself; the smaller ones
 * where it waits for the stream's end.
 */
using System.IO;
using System.Windows.Forms;
using Mb86H55rebDll;
using Xunit;

namespace obralio.Tests
{
    public class PlaybackTests
    {
        // the device window on its decode tab, with the file chosen by dropping it on the file box
        static frmMain DecodeTab(App app, string file)
        {
            frmMain f = app.Open();
            // Selected before the drop, so the drop handler runs with that tab shown.
            App.C<TabControl>(f, "tabSettings").SelectedIndex = 1;
            App.Drop(f, "txtDecInputFile_DragDrop", file);
            return f;
        }

        static void Decode(frmMain f, bool on)
        {
            // Fire does not toggle the box, so Checked is set first and the handler sees the new
            // state as a user's click would leave it.
            App.C<CheckBox>(f, "tglDecode").Checked = on;
            App.Fire(f, "tglDecode_Click");
        }

        static void UntilOperating(App app, frmMain f)
        {
            // Both modes are polled, since the asserts that follow read the window and the master
            // row's buttons.
            App.Until(() => App.Mode(f) == frmMain.ScreenMode.Operating && app.MasterMode() == frmMain.ScreenMode.Operating);
        }

        static void UntilIdle(App app, frmMain f)
        {
            App.Until(() => App.Mode(f) == frmMain.ScreenMode.Idle && app.MasterMode() == frmMain.ScreenMode.Idle);
        }

        [Fact]
        public void DecodePlaysTheFileToItsEndAndReturnsToIdle()
        {
            using (var app = new App())
            {
                frmMain f = DecodeTab(app, App.Stream(300000));
                Decode(f, true);
                // Read before any message is pumped, so it shows the mode the click handler itself
                // left.
                Assert.Equal(frmMain.ScreenMode.Processing, App.Mode(f));
                UntilOperating(app, f);
                Assert.True(app.Row<Button>(0, 0, "BtnStop").Enabled);
                Assert.False(app.Row<Button>(0, 0, "BtnStart").Enabled);

                // The end of the stream is reported by a message box; App's timer records its text
                // and answers it.
                App.Until(() => app.Boxes.Contains("Finished decoding"));
                UntilIdle(app, f);
                // Back at Idle, the program has cleared the decode toggle.
                Assert.False(App.C<CheckBox>(f, "tglDecode").Checked);
                Assert.True(app.Row<Button>(0, 0, "BtnStart").Enabled);
            }
        }

        [Fact]
        public void MissingFileIsReportedAndTheBoardReset()
        {
            using (var app = new App())
            {
                frmMain f = DecodeTab(app, Path.Combine(Path.GetTempPath(), "obralio-no-such-file.ts"));
                Decode(f, true);
                // The failure appears in the window's message area, not in a box.
                App.Until(() => App.Messages(f).Contains("It cannot access the H.264 stream file"));
                UntilIdle(app, f);

                App.C<TrackBar>(f, "sldDecStart").Value = 5;     // from a start position: the board reports it too
                Decode(f, true);
                App.Until(() => App.Messages(f).Contains("It cannot access the H.264 stream file"));
                UntilIdle(app, f);
                // PAUSE while idle starts a decode, so it hits the same missing file.
                App.C<CheckBox>(f, "tglPause").Checked = true;
                App.Fire(f, "tglPause_Click");
                App.Until(() => App.Messages(f).Contains("It cannot access the H.264 stream file"));
                UntilIdle(app, f);
            }
        }

        [Fact]
        public void OnlyTheTs188PacketFormatDecodes()
        {
            using (var app = new App())
            {
                frmMain f = DecodeTab(app, App.Stream(300000));
                var ts = App.C<ComboBox>(f, "cmbDecInputTsPacketFormat");
                ts.SelectedIndex = 1;
                // The encoder's output-format handler is called with the decode combo as sender;
                // the assert checks the board now holds the 192-byte format.
                App.Call(f, "cmbEncOutputTsPacketFormat_SelectionChangeCommitted", ts, System.EventArgs.Empty);
                Assert.Equal(Mb86H55reb.NORBETRATsFormatEnum.NORBETRAEnmTsFormat192, f.mb86h55reb.h264TsFormat);

                Decode(f, true);
                // Asserted with no pumping: the click handler itself rejects the format and clears
                // the toggle.
                Assert.Contains("TS packet Pattern supports only 188 bytes.", App.Messages(f));
                Assert.False(App.C<CheckBox>(f, "tglDecode").Checked);
                // Pumps 300 ms, then confirms no stream started afterwards.
                App.Pump(300);
                Assert.False(f.mb86h55reb.isStreamRunning);
            }
        }

        [Fact]
        public void DecodeOffMasterStopAndEscapeStopTheBoard()
        {
            using (var app = new App())
            {
                frmMain f = DecodeTab(app, App.Stream(40000000));

                Decode(f, true);
                UntilOperating(app, f);
                Decode(f, false);
                UntilIdle(app, f);
                Assert.False(f.mb86h55reb.isStreamRunning);

                // The master row's START restarts the same decode from the device's settings.
                app.Row<Button>(0, 0, "BtnStart").PerformClick();
                UntilOperating(app, f);
                app.Row<Button>(0, 0, "BtnStop").PerformClick();
                UntilIdle(app, f);

                Decode(f, true);
                UntilOperating(app, f);
                // Escape is delivered through the window's KeyUp handler.
                App.Call(f, "frmMain_KeyUp", f, new KeyEventArgs(Keys.Escape));
                UntilIdle(app, f);
                Assert.False(f.mb86h55reb.isStreamRunning);
                // None of the three stops counts as reaching the end.
                Assert.DoesNotContain("Finished decoding", app.Boxes);
            }
        }

        [Fact]
        public void PauseFrameAdvanceSpeedAndStartPositionActOnTheRunningDecode()
        {
            using (var app = new App())
            {
                string file = App.Stream(40000000);
                frmMain f = DecodeTab(app, file);
                var pause = App.C<CheckBox>(f, "tglPause");
                var speed = App.C<TrackBar>(f, "sldSpeed");
                App.C<TrackBar>(f, "sldDecStart").Value = 5;

                pause.Checked = true;           // PAUSE while idle starts paused
                App.Fire(f, "tglPause_Click");
                UntilOperating(app, f);
                // With the slider at 5, the expected start is half the file: 20,000,000 of
                // 40,000,000 bytes.
                Assert.Equal((ulong)(new FileInfo(file).Length / 2), f.mb86h55reb.startPosition);
                Assert.True(App.C<Button>(f, "btnFrameAdvance").Enabled);

                // Each frame step passes through Processing and back to Operating.
                App.Fire(f, "btnFrameAdvance_Click");
                Assert.Equal(frmMain.ScreenMode.Processing, App.Mode(f));
                UntilOperating(app, f);

                pause.Checked = false;          // restart
                App.Fire(f, "tglPause_Click");
                UntilOperating(app, f);
                // Resuming from pause puts the speed slider at its maximum.
                Assert.Equal(speed.Maximum, speed.Value);

                // Steps down one value at a time to 0, each step passing through Processing before
                // Operating again.
                for (int v = speed.Maximum - 1; v >= 0; v--)
                {
                    speed.Value = v;            // 1/2.5, 1/5, 1/10, 1/20, pause
                    App.Fire(f, "sldSpeed_Scroll");
                    Assert.Equal(frmMain.ScreenMode.Processing, App.Mode(f));
                    UntilOperating(app, f);
                }
                // Value 0 leaves the pause toggle checked.
                Assert.True(pause.Checked);

                speed.Value = speed.Maximum;
                App.Fire(f, "sldSpeed_Scroll");
                UntilOperating(app, f);
                Assert.True(f.mb86h55reb.isStreamRunning);
                Decode(f, false);
                UntilIdle(app, f);
            }
        }

        [Fact]
        public void AudioButtonMutesAndUnmutesAsTheBoardReports()
        {
            using (var app = new App())
            {
                frmMain f = DecodeTab(app, App.Stream(40000000));
                var audio = App.C<CheckBox>(f, "tglAudio");
                Decode(f, true);
                UntilOperating(app, f);
                App.Until(() => audio.Checked && audio.Enabled);

                // Unlike Decode, Checked is not set here; the toggle changes only once the board
                // has reported.
                App.Fire(f, "tglAudio_Click");
                App.Until(() => !audio.Checked && App.Mode(f) == frmMain.ScreenMode.Operating);
                Assert.False(f.mb86h55reb.isAudioEnable);

                App.Fire(f, "tglAudio_Click");
                App.Until(() => audio.Checked && App.Mode(f) == frmMain.ScreenMode.Operating);
                Decode(f, false);
                UntilIdle(app, f);
            }
        }

        [Fact]
        public void RepeatFromTheOptionsStartsTheDecodeAgainAtTheEnd()
        {
            using (var app = new App())
            {
                frmMain f = DecodeTab(app, App.Stream(200000));
                // Started before the Ctrl+O call and disposed after it returns, so it can tick
                // while that call is still open, tick the repeat box and accept the options form.
                var answer = new Timer { Interval = 20 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form o in Application.OpenForms)
                        if (o is OptionForm) { App.C<CheckBox>(o, "chkRepeat").Checked = true; o.DialogResult = DialogResult.OK; break; }
                };
                answer.Start();
                App.Call(f, "frmMain_KeyUp", f, new KeyEventArgs(Keys.Control | Keys.O));
                answer.Dispose();

                int ends = 0;
                // Subscribed before the decode, so every auto-stop at the stream's end is counted.
                f.mb86h55rebEventHandler += (int chip, ref Message m, Mb86H55reb.AsyncEventResult r, string c, bool running) =>
                {
                    if (r == Mb86H55reb.AsyncEventResult.OperationCompleteAutoStop) ends++;
                };
                Decode(f, true);
                // Two ends with the window back in Operating show the decode was started again
                // after reaching the end.
                App.Until(() => ends >= 2 && App.Mode(f) == frmMain.ScreenMode.Operating);
                // A repeating decode does not report that it finished.
                Assert.DoesNotContain("Finished decoding", app.Boxes);
                Decode(f, false);
                UntilIdle(app, f);
            }
        }
    }
}
