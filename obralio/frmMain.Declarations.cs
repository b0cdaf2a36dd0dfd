/*
 * Declares the native entry points for two DLLs, the static lookup tables behind the form's
 * selection lists, the form's control fields, and its Dispose override. The video tables are
 * parallel arrays: one index picks a label, a resolution value and a frame-rate value that
 * describe the same mode. The non-H56 and decoding tables are built from the H56 encoding tables
 * when the class is first used. The audio-format table holds eight entries, one for each firmware
 * pattern 0..7, and MPEG1 Layer2 comes first in every entry. The bitrate and TS-packet lists hold
 * display strings only.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

using Mb86H55rebDll;

namespace obralio
{
    public partial class frmMain : Form
    {
        #region Dll import

        /// <summary>
        /// Returns an int from a string. No CharSet is given, so the string is marshalled as ANSI
        /// by default, the same as the CPLDMan imports that name it.
        /// </summary>
        [DllImport("ApCmn.dll")]
        private static extern int ApCmnStrToUnsignedInt(string str);

        /// <summary>
        /// The native side writes the year, month and day through the three ref arguments. C#
        /// requires each variable passed by ref to be assigned before the call.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManGetVersion(ref int ot_ipVerYear, ref int ot_ipVerMonth, ref int ot_ipVerDay);
        /// <summary>
        /// Each CPLDMan call reports its outcome as a CPLDManResult_T return value rather than by
        /// throwing, so callers must test that value themselves.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManInitialize();
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManUninitialize();
        /// <summary>
        /// Open and Close take only a bus number. The same number identifies the bus in every
        /// per-bus call below.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManOpen(int in_iBusNo);
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManClose(int in_iBusNo);
        /// <summary>
        /// The getters write their value into the ref int. The setters take the new value directly.
        /// Codec calls are addressed by bus number plus codec number.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManCodecVideoSrcGet(int in_iBusNo, int in_iCodecNo, ref int ot_ipValue);
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManCodecVideoSrcSet(int in_iBusNo, int in_iCodecNo, int in_iValue);
        /// <summary>
        /// Same get/set shape as the codec pair, but addressed by TX number instead of codec
        /// number.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManTXVideoSrcGet(int in_iBusNo, int in_iTXNo, ref int ot_ipValue);
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManTXVideoSrcSet(int in_iBusNo, int in_iTXNo, int in_iValue);
        /// <summary>
        /// Resolution is read-only through these imports: only getters are declared for codec and
        /// TX resolution.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManCodecVideoResGet(int in_iBusNo, int in_iCodecNo, ref int ot_ipValue);
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManTXVideoResGet(int in_iBusNo, int in_iTXNo, ref int ot_ipValue);
        /// <summary>
        /// The 8051, CPLD and FPGA versions each come back as one int through the ref argument, per
        /// bus.
        /// </summary>
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDMan8051Version(int in_iBusNo, ref int ot_ipValue);
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManCPLDVersion(int in_iBusNo, ref int ot_ipValue);
        [DllImport("CPLDMan.dll", CharSet = CharSet.Ansi)]
        public static extern CPLDManResult_T CPLDManFPGAVersion(int in_iBusNo, ref int ot_ipValue);

        #endregion


        //StreamRoute settings
        private static Mb86H55reb.StreamRouteEnum[] StreamRouteEnmsFS = new Mb86H55reb.StreamRouteEnum[] { 
      Mb86H55reb.StreamRouteEnum.EnmPortFile,
      Mb86H55reb.StreamRouteEnum.EnmPortStreamport
   }; //FSデフォルト：0
        /// <summary>
        /// Labels for StreamRouteEnmsFS at the same index: 0 is File, which the comment above gives
        /// as the default, and 1 is Stream port.
        /// </summary>
        private static string[] StreamRouteH264StrFS = new string[] { "File", "Stream port" };

        //H56 投入/播出映像フォーマット設定
        private static string[] H264VideoFormatEncStrH56 = new string[] {
                                   "1080p 1920x1080p 60",
                                   "1080p 1920x1080p 59.94",
                                   "1080p 1920x1080p 50",
                                   "1080i 1920x1080i 60",
                                   "1080i 1920x1080i 59.94",
                                   "1080i 1920x1080i 50",
                                   "1080i 1440x1080i 60",
                                   "1080i 1440x1080i 59.94",
                                   "1080i 1440x1080i 50",
                                   "720p 1280x720p 60",
                                   "720p 1280x720p 59.94",
                                   "720p 1280x720p 50",
                                   "480i 720x480i 60",
                                   "480i 720x480i 59.94",
                                   "576i 720x576i 50"
                                 };
        /// <summary>
        /// Parallel to the label array above, 15 entries each. For example, index 6 "1080i
        /// 1440x1080i 60" maps to NORBETRAEnmVideoFmt1440x1080 here and to NORBETRAEnmVideoFrm_60i
        /// in the frame table below. Inserting or removing an entry in one array only misaligns
        /// every later index.
        /// </summary>
        private static Mb86H55reb.NORBETRAVideoFormatEnum[] H264VideoFormatEncEnmsH56 = new Mb86H55reb.NORBETRAVideoFormatEnum[] {
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1440x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1440x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1440x1080,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x480,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x480,
                                  Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x576
                                 };
        /// <summary>
        /// The p or i suffix of each label chooses the progressive or interlaced frame value. For
        /// example, index 13 "480i 720x480i 59.94" gives NORBETRAEnmVideoFrm_5994i, paired with
        /// 720x480 in the format table.
        /// </summary>
        private static Mb86H55reb.NORBETRAVideoFrameEnum[] H264VideoFrameEncEnmsH56 = new Mb86H55reb.NORBETRAVideoFrameEnum[] {
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994p,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50p,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60p,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994p,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50p,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_60i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i,
                                  Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_50i
                                 };

        // H56以外のボード：1080pのない12種（H56の並びの4番目から）
        private static string[] H264VideoFormatEncStr = H264VideoFormatEncStrH56.Skip(3).ToArray();
        /// <summary>
        /// Skip(3) drops the three 1920x1080p entries and leaves 12, so the non-H56 index n equals
        /// the H56 index n+3. For example, non-H56 index 0 is "1080i 1920x1080i 60". Static
        /// initializers in one file run in textual order, so the H56 arrays must stay declared
        /// above these lines. Otherwise Skip would receive null and throw.
        /// </summary>
        private static Mb86H55reb.NORBETRAVideoFormatEnum[] H264VideoFormatEncEnms = H264VideoFormatEncEnmsH56.Skip(3).ToArray();
        /// <summary>
        /// The same offset of 3 must be used here as for the labels and formats, or a selected
        /// label would map to the wrong frame rate.
        /// </summary>
        private static Mb86H55reb.NORBETRAVideoFrameEnum[] H264VideoFrameEncEnms = H264VideoFrameEncEnmsH56.Skip(3).ToArray();

        // デコードのリストはエンコードと同じ並び (SelectVideoFormatCombobox)
        private static string[] DecH264VideoFormatStrH56 = (string[])H264VideoFormatEncStrH56.Clone();
        /// <summary>
        /// This is a plain reference assignment, not a copy: the decoding and encoding format
        /// arrays are the same object, so writing an element through either name changes both. The
        /// label arrays are cloned instead, giving a separate array whose elements can be replaced
        /// without touching the encoding labels.
        /// </summary>
        private static Mb86H55reb.NORBETRAVideoFormatEnum[] H264VideoFormatDecEnmsH56 = H264VideoFormatEncEnmsH56;
        private static Mb86H55reb.NORBETRAVideoFrameEnum[] H264VideoFrameDecEnmsH56 = H264VideoFrameEncEnmsH56;
        /// <summary>
        /// Clone is a shallow copy of the already derived 12-entry list, so it keeps the same
        /// offset-by-3 relation to the H56 table.
        /// </summary>
        private static string[] DecH264VideoFormatStr = (string[])H264VideoFormatEncStr.Clone();
        /// <summary>
        /// Shares the encoding arrays by reference, as the H56 decoding arrays above do.
        /// </summary>
        private static Mb86H55reb.NORBETRAVideoFormatEnum[] H264VideoFormatDecEnms = H264VideoFormatEncEnms;
        private static Mb86H55reb.NORBETRAVideoFrameEnum[] H264VideoFrameDecEnms = H264VideoFrameEncEnms;

        //エンコード, デコード想定レート設定
        private static string[] VideoRateCtrlStr = new string[] { "CBR", "VBR" };

        //AudioFormat: firmware audio pattern 0..7 (bit 0: AC-3, bit 1: LPCM, bit 2: AAC)
        private static DataSrcAndVal[] AudioFormatH264s = new DataSrcAndVal[] {   //formatIsMpeg1Audio_partH264
            new DataSrcAndVal(new string[] { "MPEG1 Layer2" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2 }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "AC-3" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3 }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "LPCM" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "AC-3", "LPCM" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "AAC" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAac }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "AC-3", "AAC" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAac }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "LPCM", "AAC" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAac }),
            new DataSrcAndVal(new string[] { "MPEG1 Layer2", "AC-3", "LPCM", "AAC" }, new int[] { (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtMpeg1l2, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAc3, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtLpcm, (int)Mb86H55reb.AudioFormatEnum.EnmAudioFmtAac })
         };
        //オーディオ固定ビットレート
        //PCM用
        //PCMの扱い方　標準サンプラー１６ビットに固定して　配置 1（　2、3、4 <-44.1, 48, 32kHz PCM 廃止ver02.9.0）
        private static string[] AudioBitrateLpcmStr = new string[] { "512kbps", "768kbps", "1152kbps", "1536kbps", "2304kbps", "3072kbps" };
        //MPEG1 L2用
        private static string[] AudioBitrateMpeg1L2Str = new string[] { "32kbps", "48kbps", "56kbps",
                                      "64kbps", "80kbps", "96kbps", "112kbps", "128kbps", "160kbps", 
                                      "192kbps", "224kbps", "256kbps", "320kbps", "384kbps", "Free-bitrate"
                                 };
        //AC-3用
        private static string[] AudioBitrateAc3Str = new string[] { "32kbps", "40kbps", "48kbps",
                                      "56kbps", "64kbps", "80kbps", "96kbps", "112kbps", "128kbps", 
                                      "160kbps", "192kbps", "224kbps", "256kbps", "320kbps",
                                      "384kbps", "448kbps", "512kbps", "576kbps", "640kbps"
                                 };

        //TSパケットフォーマット
        private static string[] TsPacketFormatH264Str = new string[] { "188", "192", "192e" };

        //エラー用メッセージ
        private static string NORBETRA_INPUTERR_INVALID_VALUE = "{0}: Please designate a valid value.";
        /// <summary>
        /// Each template carries a {0} placeholder that must be filled by formatting before
        /// display. This one is the over-limit case; the one above covers values that are simply
        /// invalid.
        /// </summary>
        private static string NORBETRA_INPUTERR_TOO_LARGE_VALUE = "{0}: Please designate a smaller value.";
        /// <summary>
        /// Template for a required field left empty. It takes the same single placeholder argument
        /// as the two above.
        /// </summary>
        private static string NORBETRA_INPUTERR_INDISPENSABLE = "{0}: Must designate an indispensable input.";


        /// <summary>
        /// Encode, decode and audio are on/off CheckBoxes, so their state is read from Checked
        /// rather than from a selection index.
        /// </summary>
        private System.Windows.Forms.CheckBox tglEncode;
        private System.Windows.Forms.CheckBox tglDecode;
        private System.Windows.Forms.OpenFileDialog openFileDialogH264;
        private System.Windows.Forms.CheckBox tglAudio;
        private System.Windows.Forms.Button btnFrameAdvance;

        //enm
        private enum ReservedChangeFlagEnm
        {
            /// <summary>
            /// Without explicit values, On is 0 and Off is 1, so default(ReservedChangeFlagEnm) is
            /// On. Swapping the order would flip any stored or compared integer.
            /// </summary>
            On, Off
        } ;

        private frmMain.ScreenMode currentScreenMode;

        /// <summary>
        /// A second stream-file open dialog, kept alongside openFileDialogH264 so each keeps its
        /// own filter and last folder.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogMpeg2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem saveLogToolStripMenuItem;
        /// <summary>
        /// The speed TrackBar is grouped with its label in pnlSpeed, next to the pause toggle.
        /// </summary>
        private System.Windows.Forms.TrackBar sldSpeed;
        private System.Windows.Forms.CheckBox tglPause;
        private System.Windows.Forms.GroupBox pnlSpeed;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.ToolStripMenuItem parameterCanChangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pCISlotToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem pCISlotSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterCanChangePToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLogLToolStripMenuItem;
        /// <summary>
        /// A ComboBox hosted inside the menu strip (ToolStripComboBox), so its items live on the
        /// ToolStrip rather than in the form's Controls collection.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cmbBoardSelection;        
        /// <summary>
        /// RichTextBox used as the message area. Its text is the content the save-log menu items
        /// would work with.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtxtMsgArea;

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel pnlOperation;

        /// <summary>
        /// Save dialog for the encoded stream output, the counterpart to openFileDialogH264 on the
        /// decode side.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogH264;

        /// <summary>IPストリーム/制御情報ファイル　オープンダイアログ</summary>
        private System.Windows.Forms.OpenFileDialog openFileDialogSetting;
        /// <summary>
        /// Settings load and save use separate dialogs, so the open and save folders are remembered
        /// independently.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem recentFileRToolStripMenuItem;
        private ToolStripMenuItem showRecentLogsToolStripMenuItem;
        private ToolStripMenuItem rebootFirmToolStripMenuItem;
        private ToolStripMenuItem openCommandDialogCToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem newSettingsToolStripMenuItem;

        /// <summary>
        /// Encode and decode settings sit on separate tab pages. Only one page is visible at a
        /// time, but the controls on the hidden page still hold their values.
        /// </summary>
        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tabPageEnc;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox cmbEncOutputTsPacketFormat;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbEncOutputAudioFormat;
        /// <summary>
        /// The audio bitrate has two panels: a ComboBox for fixed rates, and text boxes for an
        /// average and a peak value.
        /// </summary>
        private System.Windows.Forms.Panel pnlEncOutputAudioBitrateCmb;
        private System.Windows.Forms.ComboBox cmbEncOutputAudioBitrate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel pnlEncOutputAudioBitrateTxtVbr;
        private System.Windows.Forms.TextBox txtEncOutputAudioBitrateAverage;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtEncOutputAudioBitratePeak;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbEncOutputVideoRateCtrl;
        /// <summary>
        /// The video bitrate likewise has a CBR panel with one text box and a VBR panel with
        /// average and peak boxes, matching the two entries of VideoRateCtrlStr.
        /// </summary>
        private System.Windows.Forms.Panel pnlEncOutputVideoCbr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEncOutputVideoBitrateCbr;
        private System.Windows.Forms.Panel pnlEncOutputVideoVbr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEncOutputVideoBitrateAverage;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.TextBox txtEncOutputVideoBitratePeak;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.GroupBox groupBox7;
        /// <summary>
        /// PIDs are entered as text. In an MPEG-2 transport stream a PID is a 13-bit field, 0 to
        /// 0x1FFF, so typed values must be parsed and range-checked before use.
        /// </summary>
        private System.Windows.Forms.TextBox txtEncOutputPidPcr;
        private System.Windows.Forms.TextBox txtEncOutputPidSit;
        private System.Windows.Forms.TextBox txtEncOutputPidPmt;
        private System.Windows.Forms.TextBox txtEncOutputPidAudio;
        private System.Windows.Forms.TextBox txtEncOutputPidVideo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtEncOutputSystemBitrate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbEncOutputRoute;
        private System.Windows.Forms.Button btnEncOutputRef;
        private System.Windows.Forms.TextBox txtEncOutputFile;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbEncInputVideoFormat;
        private System.Windows.Forms.TabPage tabPageDec;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox cmbDecInputTsPacketFormat;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.GroupBox groupBox10;
        /// <summary>
        /// The decode-side PID boxes mirror the five encode-side boxes, one each for PCR, SIT, PMT,
        /// audio and video.
        /// </summary>
        private System.Windows.Forms.TextBox txtDecInputPcr;
        private System.Windows.Forms.TextBox txtDecInputSit;
        private System.Windows.Forms.TextBox txtDecInputPidPmt;
        private System.Windows.Forms.TextBox txtDecInputPidAudio;
        private System.Windows.Forms.TextBox txtDecInputPidVideo;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button btnDecInputRef;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbDecInputRoute;
        private System.Windows.Forms.TextBox txtDecInputFile;
        private System.Windows.Forms.ComboBox cmbDecInputAudioFormat;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbDecInputVideoFormat;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox pnlDecStart;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Decode start position is chosen with a TrackBar, an integer slider bounded by its
        /// Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.TrackBar sldDecStart;
        /// <summary>
        /// Firmware file group: a path box with a browse button and its own open dialog, plus a
        /// version label.
        /// </summary>
        private System.Windows.Forms.GroupBox pnlFirmFile;
        private System.Windows.Forms.Label lblFirmVersion;
        private System.Windows.Forms.Button btnFirmFileRef;
        private System.Windows.Forms.TextBox txtFirmFile;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.OpenFileDialog openFileDialogFirm;
        private System.Windows.Forms.TextBox txtEncInputRoute;
        private System.Windows.Forms.TextBox txtEncTsFormat;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtDecTsFormat;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Three labels, one each for the 8051, CPLD and FPGA versions.
        /// </summary>
        private System.Windows.Forms.Label LblVersion8051;
        private System.Windows.Forms.Label LblVersionCPLD;
        private System.Windows.Forms.Label LblVersionFPGA;
        /// <summary>
        /// Three ComboBoxes: one for CBR and two for the VBR average and peak.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbBoxCBR;
        private System.Windows.Forms.ComboBox CmbBoxVBRAvg;
        private System.Windows.Forms.ComboBox CmbBoxVBRPeak;

        /// <summary>
        /// 破棄するリソースがある場合 true、それ以外は false。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true. A false value means the
            // call comes from finalization, where other managed objects must not be touched.
            if (disposing && (components != null))
            {
                // Disposing the container also disposes every component that was added to it.
                components.Dispose();
            }
            // The base Form is disposed in both cases, so window handles and child controls are
            // released even when components is null.
            base.Dispose(disposing);
        }

    }
}
