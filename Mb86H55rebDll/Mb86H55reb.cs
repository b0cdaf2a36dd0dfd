/*
 * Wraps the native ApCmn.dll and ApScenario.dll entry points so an application can drive one
 * encoder/decoder chip per chip number, from 0 to 63. Open claims a named system mutex for the
 * chip, initializes the native scenario layer with a window handle, and reads the firmware version
 * and subsystem id. Encode, Decode and StartPause build a NORBETRAProperty from the instance's
 * settings and start a native init request. OnMsg handles the window messages that follow and
 * issues the start or pause command once an init request completes. Mode, mutex, stream-running
 * and audio flags sit in static arrays indexed by the chip number, so every instance holding the
 * same chip number shares them.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace Mb86H55rebDll
{
	public class Mb86H55reb
	{
		// 定数定義
		private const int LOG_NUMOF_LOGBUFF = 1024;
		/// <summary>
		/// Size in characters of the inline errMsg buffer in ApCmnErrInfo: 1 &lt;&lt; 10 = 1024.
		/// </summary>
		private const int LOG_SIZEOF_LOGBUFF = (1 << 10);
		/// <summary>
		/// Capacity of the StringBuilder that RecentLogs hands to the native log reader: 1 &lt;&lt;
		/// 20 = 1,048,576 characters.
		/// </summary>
		private const int LOG_SIZEOF_TOTAL_LOGBUFF = (1 << 20);

		/// <summary>
		/// LSI version electing the support module  
		/// </summary>
		public const int LSI_VERSION_H55 = 0x40;

		/// <summary>
		/// LSI version in the H56.  
		/// </summary>
		public const int LSI_VERSION_H56 = 0x41;

		/// <summary>
		/// SubsystemId indicating that the HDMI board is present.  
		/// </summary>
		public const int SUBSYSTEM_ID_HDMI = 0x0ffff;

		/// <summary>
		/// SubsystemId indicating that the analog board is present.  
		/// </summary>
		public const int SUBSYSTEM_ID_ADDA = 0x0fffe;

		// APCMN.H
		private const int APCMN_FD_MAX = 64;

		// FMBMNG.H
		/// <summary>
		/// Value indicating an invalid bit rate.
		/// </summary>
		public const int BITRATE_INVALID_VAL = -1;

		/// <summary>
		/// The maximum value used for designation of the CBR bit rate.[bps]
		/// </summary>
		public const int MAX_BITRATE = 0xffff;

		/// <summary>
		/// The maximum value used for designation of the PID value.
		/// </summary>
		public const int MAX_PID_VALUE = 0x1fff;

		/// <summary>
		/// The maximum value (VBR specified) used for designation of the audio bit rate.[kbps]
		/// </summary>
		public const int MAX_AUDIO_BITRATE_VBR = 512;

		/// <summary>
		/// The minimum value (VBR specified) used for designation of the audio bit rate.[kbps]
		/// </summary>
		public const int MIN_AUDIO_BITRATE_VBR = 128;

		/// <summary>
		/// The maximum value used for designation of the CBR bit rate.[bps]
		/// </summary>
		public const int NORBETRA_MAX_BITRATE_CBR = 65535;

		/// <summary>
		/// The maximum value (total) used for designation of the VBR bit rate.[bps]
		/// </summary>
		public const int NORBETRA_MAX_BITRATE_VBR = 65535;

		/// <summary>
		/// Types of the operation Mode
		/// </summary>
		private const int NORBETRA_FUNCTION_MODE_NUM = 3;

		/// <summary>
		/// The maximum value used for designation of the PID value.
		/// </summary>
		public const int NORBETRA_MAX_PID_VALUE = 0x1fff;

		/// <summary>
		/// Type of Audio Format filtering
		/// </summary>
		private const int NORBETRA_AUDIO_FORMAT_KIND = (int)Mb86H55reb.AudioFormatEnum.EnmAudioNumofFmt;

		/// <summary>
		/// The maximum value (VBR specified) used for designation of the audio bit rate.[kbps]
		/// </summary>
		private const int NORBETRA_MAX_AUDIO_BITRATE_VBR = 512;

		/// <summary>
		/// The minimum value (VBR specified) used for designation of the audio bit rate.[kbps]
		/// </summary>
		private const int NORBETRA_MIN_AUDIO_BITRATE_VBR = 128;

		// ApScenario.h
		private const int MAX_PATH = 260;
		/// <summary>
		/// Version and subsystem-id buffers are sized as this many bytes divided by two, giving
		/// arrays of 8 ushort words.
		/// </summary>
		private const int NORBETRA_VERSION_REG_SIZE = 16;

		/// <summary>
		/// Types of the audio format
		/// </summary>
		public enum AudioFormatEnum
		{
			/// <summary>
			/// Values are passed to native code as plain integers, so their numbering must stay
			/// fixed.
			/// </summary>
			EnmAudioFmtMpeg1l2 = 0,
			EnmAudioFmtAc3 = 1,
			EnmAudioFmtLpcm = 2,
			EnmAudioFmtAac = 3,
			/// <summary>
			/// Equals 4, the count of the formats above; it sizes every per-format audio bitrate
			/// array.
			/// </summary>
			EnmAudioNumofFmt
		}

		/// <summary>
		/// Codes assigned to the event types
		/// </summary>
		private const int APSCE_WM_EVENT = 0x8001;
		/// <summary>
		/// OnMsg compares the incoming window message number against these codes to decide how to
		/// handle it.
		/// </summary>
		private const int APSCE_WM_XERROR = 0x8002;
		private const int APSCE_WM_SYSACK_ERROR = 0x8003;
		private const int APSCE_WM_INVALID_CMD_ERROR = 0x8004;
		private const int APSCE_WM_INVALID_PARAM_ERROR = 0x8005;
		private const int APSCE_WM_DECODE_ERROR = 0x8006;
		private const int APSCE_WM_APCMN_ERROR = 0x8007;
		private const int APSCE_WM_STREAM_ALREADY_START = 0x8008;
		private const int APSCE_WM_STREAM_FILE_ERROR = 0x8009;
		private const int APSCE_WM_HDMI_CABLE_STATUS_CHANGED = 0x800a;
		private const int APSCE_WM_ENDOF_PARAMCHANGE = 0x800b;
		private const int APSCE_WM_AUDIO_STATUS_CHANGE = 0x800c;

		/// <summary>
		/// Return values of the Asynchronous event control function
		/// </summary>
		public enum AsyncEventResult
		{
			UnknownEvent = 0,
			OperationContinue,
			OperationComplete,
			OperationCompleteStop,
			/// <summary>
			/// Returned by OnMsg when a decode-core stop request completes; OperationCompleteStop
			/// is returned for an explicit Stop request instead.
			/// </summary>
			OperationCompleteAutoStop,
			OperationCancel,
			Warning,
			SeriousError,
			HdmiCableStatusChanged,
			AudioStatusChanged
		}

		public enum FirmVersionForAudioFormatEnum
		{
			EnmFirmVer00,
			EnmFirmVer01,
			EnmFirmVer03,
			EnmFirmVer04,
			EnmFirmVer05,
			EnmFirmVer06,
			EnmFirmVer07,
			EnmFirmVer08
		}

		/// <summary>
		/// Stands in for the native integer boolean, with 0 as FALSE and 1 as TRUE, in native
		/// return values and arguments.
		/// </summary>
		private enum BOOL
		{
			FALSE = 0,
			TRUE
		}

		//*******************************************************
		// ApCmnErrGetInfo()で返却されるエラー情報
		//*******************************************************
		private struct ApCmnErrInfo
		{
			/// <summary>
			/// Filled by ApCmnErrGetInfo; the strings are inline fixed-size buffers of 256,
			/// LOG_SIZEOF_LOGBUFF and 261 characters, so field order and sizes must match the
			/// native layout.
			/// </summary>
			public E_ApCmnErr errClass;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string comment;
			public uint errCode;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = LOG_SIZEOF_LOGBUFF)]
			public string errMsg;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (261))]
			public string srcFileName;
			public uint srcLine;
		}

		//*******************************************************
		// ApCmnErrGetInfo()で返却されるエラー情報
		//*******************************************************
		private enum E_ApCmnErr
		{
			E_ApCmnErrNothing,
			E_ApCmnErrWin,
			E_ApCmnErrSys,
			E_ApCmnErrUsr,
			E_ApCmnErrCom,
			E_ApCmnErrDirectShowEventWarning,
			E_ApCmnErrDirectShowEventAbort,
			E_ApCmnNumofErr
		}

		//*******************************************************
		// ApCmnEventGetFactor()で返却されるイベント情報
		//*******************************************************
		private enum E_ApCmnEvent
		{
			E_ApCmnEventNothing,
			E_ApCmnEventStreamReadComplete,
			E_ApCmnEventStreamWriteComplete,
			E_ApCmnEventIoctl,
			E_ApCmnEventError,
			E_ApCmnEventElse,
			E_ApCmnNumofEvent
		}

		/// <summary>
		/// Types of the audio format (LPCM)
		/// </summary>
		public enum NORBETRAAudioLpcmEnum
		{
			NORBETRAEnmAudioLpcm16stereo
		}

		/// <summary>
		/// Types of the broadcast profile
		/// </summary>
		public enum NORBETRAProfileEnum
		{
			NORBETRAEnmProfileDVB = 0,
			NORBETRAEnmProfileBD
		}

		public enum NORBETRABitrateCalcEnum
		{
			NORBETRAEnmBitrateCalcVideobase = 0,
			NORBETRAEnmBitrateCalcSystembase
		}

		/// <summary>
		/// Types of the operation Mode
		/// </summary>
		public enum NORBETRAFuncModeEnum
		{
			NORBETRAEnmFuncModeEnc = 0,
			NORBETRAEnmFuncModeDec
		}

		private enum NORBETRAPidTypeEnum
		{
			NORBETRAEnmInputVideoPid,
			NORBETRAEnmInputAudioPid,
			NORBETRAEnmInputPmtPid,
			NORBETRAEnmInputSitPid,
			NORBETRAEnmInputPcrPid,
			NORBETRAEnmOutputVideoPid,
			NORBETRAEnmOutputAudioPid,
			NORBETRAEnmOutputPmtPid,
			NORBETRAEnmOutputSitPid,
			NORBETRAEnmOutputPcrPid,
			NORBETRAEnmPidMax
		}

		/// <summary>
		/// Types of the input/output paths
		/// </summary>
		private enum NORBETRAPortEnum
		{
			NORBETRAEnmPortHdmi = 0,
			NORBETRAEnmPortFile,
			NORBETRAEnmPortStreamport,
			NORBETRAEnmAnalogboard
		}

		/// <summary>
		/// Types of the TS input/output processing
		/// </summary>
		public enum NORBETRATsFormatEnum
		{
			NORBETRAEnmTsFormat188,
			NORBETRAEnmTsFormat192,
			NORBETRAEnmTsFormat192e
		}

		/// <summary>
		/// Native code writes the current request into a variable of this type through
		/// ApSceOnNorbetraMessage, so the order of the values must match the native numbering;
		/// inserting or reordering values would misroute completions in OnMsg.
		/// </summary>
		private enum NORBETRARequestEnum		/* Request for processing currently done (by application) */
		{
			NORBETRAEnmReqNothing,			/* 以下はapNorbetraInit正常終了後に実行できるコマンド */
			NORBETRAEnmReqInitEnc1pic,
			NORBETRAEnmReqInitEnc,
			NORBETRAEnmReqInitDec,
			NORBETRAEnmReqInitDec1pic,
			NORBETRAEnmReqInitStartPause,

			NORBETRAEnmReqStartEnc,
			NORBETRAEnmReqStartEnc1Pic,
			NORBETRAEnmReqStartDecNormal,
			NORBETRAEnmReqStartDecSlow,
			NORBETRAEnmReqStartDecFrameAdvance,
			NORBETRAEnmReqStartDec1pic,

			NORBETRAEnmReqPause,
			NORBETRAEnmReqStop,
			NORBETRAEnmReqReset,
			NORBETRAEnmReqMute,
		
			NORBETRAEnmReqStopDecStream,	// デコード継続してデータストリームを停止
			NORBETRAEnmReqStopDecCore	// デコードを停止してコア停止（Resetは必要ない）

		}

		private enum NORBETRAResultEnum // Result of Asynchronous event handling process
		{
			NORBETRAEnmResultContinue,		/* An operation not reached after completion */
			NORBETRAEnmResultRequestComplete 	/* After completion of operation */
		}

		/// <summary>
		/// Operation mode for video encoding
		/// </summary>
		public enum NORBETRAVideoFormatEnum
		{
			NORBETRAEnmVideoFmt1920x1080 = 0,// 1920x1080 video format
			NORBETRAEnmVideoFmt1440x1080,	// 1440x1080 video format
			NORBETRAEnmVideoFmt1280x720,	// 1280x720 video format
			NORBETRAEnmVideoFmt720x480,	// 720x480 video format
			NORBETRAEnmVideoFmt720x576,	// 720x576 video format
			EnmVideoNumofFmt
		}

		/// <summary>
		/// Operation mode for video encoding
		/// </summary>
		public enum NORBETRAVideoFrameEnum
		{
			NORBETRAEnmVideoFrm_60p,		// 1920x1080-60P, 1280x720-60P, 720x480-60P
			NORBETRAEnmVideoFrm_5994p,		// 1920x1080-59.94P, 1280x720-59.94P, 720x480-59.94P
			NORBETRAEnmVideoFrm_50p,		// 1920x1080-50P, 1280x720-50P, 720x576-50P
			NORBETRAEnmVideoFrm_60i,		// 1920x1080-60I, 1440x1080-60I, 720x480-60I
			NORBETRAEnmVideoFrm_5994i,	// 1920x1080-59.94I, 1440x1080-59.94I, 720x480-59.94I
			NORBETRAEnmVideoFrm_50i,		// 1920x1080-50I, 1440x1080-50I, 720x576-50I
			EnmVideoNumofFrm
		}

		/// <summary>
		/// Types of the bit rate control methods
		/// </summary>
		public enum NORBETRAVideoRateCtlEnum
		{
			NORBETRAEnmVideoRateCtlCbr,
			NORBETRAEnmVideoRateCtlVbr
		}

		/// <summary>
		/// Structures of the "NORBETRA_MAKE_PROPERTY"
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct NORBETRAProperty
		{
			/// <summary>
			/// Passed by reference to several native calls, so field order, types and inline sizes
			/// make up the native layout and must not be reordered; audioBitrateCbr is laid out
			/// inline as NORBETRA_AUDIO_FORMAT_KIND (4) ints.
			/// </summary>
			public AudioFormatEnum audioFmt;
			public int audioFmtReload;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = NORBETRA_AUDIO_FORMAT_KIND)] 
			public int[] audioBitrateCbr;
			public int audioBitrateVbrAverage;
			public int audioBitrateVbrPeak;
			public NORBETRAAudioLpcmEnum audioLpcm;
			public NORBETRAProfileEnum profile;
			public NORBETRAPortEnum inputPort;
			public NORBETRAPortEnum outputPort;
			/// <summary>
			/// File paths travel inline as MAX_PATH + 1 = 261 Unicode characters, following the
			/// struct's CharSet.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH+1)]
			public string inputfile;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
			public string outputfile;
			public NORBETRAVideoRateCtlEnum videoRateCtl;
			public NORBETRABitrateCalcEnum bitrateCalckind;
			public int videoBitrateCbr;
			public int videoBitrateVbrAverage;
			public int videoBitrateVbrPeak;
			public NORBETRAVideoBitrateParam videoBitrateParam;
			// ビデオ情報
			public NORBETRAVideoFormatEnum videoInputFmt;
			public NORBETRAVideoFrameEnum videoInputFrm;
			public NORBETRAVideoFormatEnum videoOutputFmt;
			public NORBETRAVideoFrameEnum videoOutputFrm;
			public int video3des;
			// ビデオデコード動作速度調整データ
			public double speedSlow;	// デコードスロー再生速度と同じ精度、形式（2.5f to 20.0f）
			// オーディオデコードミュート
			public int isMute;
			/// <summary>
			/// Only the decode builder fills this, from the public startPosition field; encoding
			/// leaves it at zero.
			/// </summary>
			public ulong startPosition;
		}

		public enum BasebandRouteEnum
		{
			EnmPortHdmi,
			EnmPortAnalogBoard
		}
		public enum StreamRouteEnum
		{
			EnmPortFile,
			EnmPortStreamport
		}

		/// <summary>
		/// Types of the request
		/// </summary>
		public enum RequestEnum
		{
			EnmReqNothing,
			EnmReqEnc,
			EnmReqDecNormal,
			EnmReqDecSlow,
			EnmReqDecFrameAdvance,
			EnmReqPause,
			EnmReqStop,
			EnmReqReset,
			EnmReqMute
		}

		/// <summary>
		/// Types of the decode-speed sign
		/// </summary>
		public enum SlowSpeedEnum
		{
			Speed2_5,
			Speed5,
			Speed10,
			Speed20
		}

		/// <summary>
		/// Structures of the "NORBETRA_VIDEO_BITRATE_PARAM"
		/// </summary>
		private struct NORBETRAVideoBitrateParam
		{
			/// <summary>
			/// Embedded in NORBETRAProperty; the native bitrate calculation fills it, and
			/// SetToNORBETRAProperty always overwrites muxRate with h264SystemBitrate before each
			/// native call.
			/// </summary>
			public ushort vRateMode;
			public uint vBitrate;
			public ushort vAveBitrate;
			public ushort vMinBitrate;
			public ushort vMaxBitrate;
			public uint muxRate;
			public uint isValid;
		}

		/// <summary>
		/// Structures of the "NORBETRA_FIRM_FILE_NAME"
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct FirmFileName
		{
			/// <summary>
			/// Single-field wrapper so RebootFirm can pass the firmware path as an inline
			/// 261-character Unicode buffer by reference.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH + 1)]
			public string firmfile;
		}

		public enum PidTypeEnum
		{
			EnmPidVideo,
			EnmPidAudio,
			EnmPidPmt,
			EnmPidSit,
			EnmPidPcr,
			EnmPidNumofPid
		}

		public enum CAP_AND_PRE
		{
			CAPTURE_ONLY = 1,
			PREVIEW_ONLY = 2,
			BOTH = 3
		}

		[DllImport("ApCmn.dll")]
		private static extern E_ApCmnEvent ApCmnEventGetFactor(int in_iChipNo, int fd);
		[DllImport("ApCmn.dll")]
		private static extern void ApCmnErrGetInfo(out ApCmnErrInfo errInfo);
		[DllImport("ApCmn.dll")]
		private static extern void ApCmnSetLogOption(uint option);
		[DllImport("ApCmn.dll")]
		private static extern int ApCmnStrToUnsignedInt(string str);

		/// <summary>
		/// The native side writes into the caller's StringBuilder, so the caller must supply enough
		/// capacity; RecentLogs supplies LOG_SIZEOF_TOTAL_LOGBUFF.
		/// </summary>
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnGetLogString(StringBuilder str);

		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnLogNorbetraStr(string str);

		/// <summary>
		/// Takes the chip number as an argument instead of using miChipNo, so it can be called for
		/// any chip, including before Open; the bool becomes the native 1 or 0 flag.
		/// </summary>
		public void DirectShowEnabled(int in_iChipNo, bool in_bFlag)
		{
			if (in_bFlag){
				ApCmnDirectShowEnabled(in_iChipNo, 1);
			} else {
				ApCmnDirectShowEnabled(in_iChipNo, 0);
			}
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnDirectShowEnabled(int in_iChipNo, int in_iFlag);

		/// <summary>
		/// Returns the native pointer for the chip this instance holds; before Open or after Close,
		/// miChipNo is -1 and that value is passed through as is.
		/// </summary>
		public IntPtr GetSourceFilter()
		{
			return ApCmnGetSourceFilter(this.miChipNo);
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern IntPtr ApCmnGetSourceFilter(int in_iChipNo);

		public void SetCanvasHandle(IntPtr in_hCanvas)
		{
			ApCmnSetCanvasHandle(this.miChipNo, in_hCanvas);
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnSetCanvasHandle(int in_iChipNo, IntPtr in_hCanvas);

		/// <summary>
		/// Encode also calls the native setter directly with the video and audio entries of
		/// h264Pids, so a value set here can be replaced at the next Encode.
		/// </summary>
		public void SetPIDVideoAudio(int in_iPIDVideo, int in_iPIDAudio)
		{
			ApCmnSetPIDVideoAudio(this.miChipNo, in_iPIDVideo, in_iPIDAudio);
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnSetPIDVideoAudio(int in_iChipNo, int in_iPIDVideo, int in_iPIDAudio);

		public int DirectShowResize()
		{
			return ApCmnDirectShowResize(this.miChipNo);
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern int ApCmnDirectShowResize(int in_iChipNo);

		public void SetCapAndPre(CAP_AND_PRE in_eFlag)
		{
			ApCmnSetCapAndPre(this.miChipNo, (int)in_eFlag);
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnSetCapAndPre(int in_iChipNo, int in_iFlag);

		public int DirectShowSnap()
		{
			return ApCmnDirectShowSnap(this.miChipNo);
		}
		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern int ApCmnDirectShowSnap(int in_iChipNo);

		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnSetWidthAndHeight(int in_iChipNo, int in_iWidth, int in_iHeight);

		/// <summary>
		/// Converts the bool to the native 0 or 1 flag for the current chip number.
		/// </summary>
		public void EnableIntelMediaSDKH264Decoder(bool in_bFlag)
		{
			if (in_bFlag == false){
				ApCmnEnableIntelMediaSDKH264Decoder(this.miChipNo, 0);
			} else {
				ApCmnEnableIntelMediaSDKH264Decoder(this.miChipNo, 1);
			}
		}

		[DllImport("ApCmn.dll", CharSet = CharSet.Ansi)]
		private static extern void ApCmnEnableIntelMediaSDKH264Decoder(int in_iChipNo, int in_iFlag);

		[DllImport("ApScenario.dll")]
		private static extern BOOL ApSceNorbetraInit(int pciNoArg, int hWnd);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraTerminate(int in_iChipNo);
		/// <summary>
		/// The PID array is marshalled In and Out, so the native init can write values back into
		/// the h264Pids array passed by Encode, Decode and StartPause.
		/// </summary>
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraInitEnc(int in_iChipNo, ref NORBETRAProperty prop, [In, Out] int[] pids, int in_iEnableTBC);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraInitDec(int in_iChipNo, ref NORBETRAProperty prop, [In, Out] int[] pids);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraInitStartPause(int in_iChipNo, ref NORBETRAProperty prop, [In, Out] int[] pids);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraStartEnc(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraStartDecNormal(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern NORBETRAResultEnum ApSceNorbetraStartDecSlow(int in_iChipNo, double speed);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraStartDecFrameAdvance(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraPause(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraSetMuteMode(int in_iChipNo, BOOL isMute);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraStop(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraReset(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern BOOL ApSceNorbetraCancelRequest(int in_iChipNo);
		/// <summary>
		/// Returns whether the current native request has finished and reports, through req, which
		/// request the message belonged to; OnMsg relies on both.
		/// </summary>
		[DllImport("ApScenario.dll")]
		private static extern NORBETRAResultEnum ApSceOnNorbetraMessage(int in_iChipNo, uint msgVal, ref NORBETRARequestEnum req);
		[DllImport("ApScenario.dll")]
		private static extern BOOL ApSceNorbetraCalcVideoBitrateParam(int in_iChipNo, ref NORBETRAProperty prop);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceSetOperationMode(int in_iChipNo, NORBETRAFuncModeEnum mode);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceSetParameterCanChange(int in_iChipNo, BOOL canChange);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceSetIsSaveLog(int in_iChipNo, BOOL isSaveLog);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceSetTsFormat(int in_iChipNo, NORBETRATsFormatEnum tsFormatMpeg2, NORBETRATsFormatEnum tsFormatH264);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceGetXerrorInfo(int in_iChipNo, out uint mErrInfo, out uint vErrInfo, out uint aErrInfo);
		[DllImport("ApScenario.dll")]
		private static extern NORBETRARequestEnum ApSceGetCurrentRequest(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern BOOL ApSceHdmiIsEnabled(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern BOOL ApSceAnalogBoardIsEnabled(int in_iChipNo);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceRebootFirm(int in_iChipNo, ref FirmFileName file);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceGetFirmVersion(int in_iChipNo, [In, Out] ushort[] firmVersion);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceNorbetraApplySettingGpioVideoFormat(int in_iChipNo, ref NORBETRAProperty prop);
		[DllImport("ApScenario.dll")]
		private static extern void ApSceGetSubsystemId(int in_iChipNo, [In, Out] ushort[] SubsystemId);


		/// <summary>
		/// Static, so the last successful Open in the process sets it for all instances; the
		/// property builders compare it with SUBSYSTEM_ID_HDMI to choose between the HDMI port and
		/// the analog board.
		/// </summary>
		public static ulong SubsystemId = 0;

		public int STOP_TIME_COUNTER = 0;

		/// <summary>
		/// The structure member variables that maintaining the processing conditions.
		/// </summary>
		public static ushort FirmLSIVersion = 0;

		/// <summary>
		/// Fields and properties marked XmlIgnore are left out of the XML that Equals compares;
		/// every other public read/write member takes part.
		/// </summary>
		[XmlIgnore]
		public ulong startPosition = 0;
		/// <summary>
		/// Eight ushort words, refilled in place by RebootFirm and GetFirmVersion.
		/// </summary>
		[XmlIgnore]
		public ushort[] firmFileVersion = new ushort[NORBETRA_VERSION_REG_SIZE / 2];
		[XmlIgnore]
		public NORBETRAProfileEnum profile = NORBETRAProfileEnum.NORBETRAEnmProfileDVB;

		/// <summary>
		/// Indexed by chip number, with 64 slots; the public wrapper properties check the range and
		/// skip or default when miChipNo is out of it.
		/// </summary>
		private static NORBETRAFuncModeEnum[] _operationMode = new NORBETRAFuncModeEnum[APCMN_FD_MAX];
		[XmlIgnore] 
		private static ushort[] _FirmVersionAudioPart = new ushort[APCMN_FD_MAX];

		/// <summary>
		/// Indexed by PidTypeEnum (video, audio, PMT, SIT, PCR), so it holds 5 entries; Encode
		/// reads the video and audio entries and the whole array goes to the native init calls.
		/// </summary>
		public int[] h264Pids = new int[(int)PidTypeEnum.EnmPidNumofPid];
		public string firmFileName = "";
		public string h264FileName = null;
		
		/// <summary>
		/// Backing fields for the h264 properties below; their setters only store the value until
		/// CommitProperty has run, and after that they also resynchronize the bitrate and/or GPIO
		/// settings.
		/// </summary>
		private StreamRouteEnum _h264Route = StreamRouteEnum.EnmPortFile;
		private NORBETRAVideoFormatEnum _h264VideoFormat = NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080;
		private NORBETRAVideoFrameEnum _h264VideoFrame = NORBETRAVideoFrameEnum.NORBETRAEnmVideoFrm_5994i;
		private NORBETRAVideoRateCtlEnum _h264VideoRateCtl = NORBETRAVideoRateCtlEnum.NORBETRAEnmVideoRateCtlCbr;
		private int _h264VideoBitrateCbr = 0;
		private int _h264VideoBitrateAverage;
		private int _h264VideoBitratePeak = 0;
		private int _h264SystemBitrate = 0;
		private AudioFormatEnum _h264AudioFormat = AudioFormatEnum.EnmAudioFmtMpeg1l2;
		private int[] _h264AudioBitrateCbrs = new int[NORBETRA_AUDIO_FORMAT_KIND];
		private int _h264AudioBitrateAverage = 0;
		private int _h264AudioBitratePeak = 0;
		private NORBETRATsFormatEnum _h264TsFormat = NORBETRATsFormatEnum.NORBETRAEnmTsFormat188;
		/// <summary>
		/// Last bitrate parameter block returned by a successful UpdateBitrate; it is copied into
		/// every property struct built afterwards.
		/// </summary>
		private NORBETRAVideoBitrateParam videoBitrateParam;

		/// <summary>
		/// ChipNo of the open device.
		/// </summary>
		[XmlIgnore]
		private int miChipNo = -1;
		/// <summary>
		/// Holds the named mutex Open creates for each chip number, so a second Open of the same
		/// chip number fails while one is held.
		/// </summary>
		[XmlIgnore]
		private static Mutex[] _PciNoMutex = new Mutex[APCMN_FD_MAX];
		/// <summary>
		/// Reset to -1 by Close; the pciNo property reads it, and CommitProperty uses -1 to tell
		/// that the chip is not open.
		/// </summary>
		[XmlIgnore]
		private static int[] _pciNo = new int[APCMN_FD_MAX];
		/// <summary>
		/// Set to true by OnMsg when an init request completes and to false on stop, core stop or
		/// reset; Decode uses it to choose between resuming and reinitializing.
		/// </summary>
		private static bool[] _isStreamRunning = new bool[APCMN_FD_MAX];
		[XmlIgnore]
		private static bool[] _isAudioEnable = new bool[APCMN_FD_MAX];
		[XmlIgnore]
		public bool isValidBitrate = true;

		// パラメータの途中変更を許すかどうか
		private static BOOL[] _canChangeOfParametar = new BOOL[APCMN_FD_MAX];

		public string ProductVersion;

		/// <summary>
		/// False until CommitProperty runs; while false, the property setters only store values and
		/// make no native calls.
		/// </summary>
		private bool isCommitedProperty = false;

		/// <summary>
		/// Records which side the last bitrate edit came from: video-side setters select Videobase,
		/// so UpdateBitrate derives the system rate; the system-rate setter selects Systembase, so
		/// the video rates are derived instead.
		/// </summary>
		private NORBETRABitrateCalcEnum h264BitrateCalckind = NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase;

		/// <summary>
		/// After commit, a route change reapplies the GPIO video settings but does not recalculate
		/// bitrates.
		/// </summary>
		public StreamRouteEnum h264Route
		{
			set
			{
				_h264Route = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					ApplyGpio();
				}
				return;
			}
			get
			{
				return _h264Route;
			}
		}
		/// <summary>
		/// Resolution affects the achievable rates, so after commit it triggers a bitrate
		/// recalculation followed by a GPIO update.
		/// </summary>
		public NORBETRAVideoFormatEnum h264VideoFormat
		{
			set
			{
				_h264VideoFormat = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					UpdateBitrate();
					ApplyGpio();
				}
				return;
			}
			get
			{
				return _h264VideoFormat;
			}
		}
		public NORBETRAVideoFrameEnum h264VideoFrame
		{
			set
			{
				_h264VideoFrame = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					UpdateBitrate();
					ApplyGpio();
				}
				return;
			}
			get
			{
				return _h264VideoFrame;
			}
		}
		/// <summary>
		/// Video-side edits like this one switch the calculation to video-base, so the next
		/// UpdateBitrate derives h264SystemBitrate from the video rates.
		/// </summary>
		public NORBETRAVideoRateCtlEnum h264VideoRateCtl
		{
			set
			{
				_h264VideoRateCtl = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					h264BitrateCalckind = NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase;
					UpdateBitrate();
				}
				return;
			}
			get
			{
				return _h264VideoRateCtl;
			}
		}
		public int h264VideoBitrateCbr
		{
			set
			{
				_h264VideoBitrateCbr = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					h264BitrateCalckind = NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase;
					UpdateBitrate();
				}
				return;
			}
			get
			{
				return _h264VideoBitrateCbr;
			}
		}
		public int h264VideoBitrateAverage
		{
			set
			{
				_h264VideoBitrateAverage = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					h264BitrateCalckind = NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase;
					UpdateBitrate();
				}
				return;
			}
			get
			{
				return _h264VideoBitrateAverage;
			}
		}
		public int h264VideoBitratePeak
		{
			set
			{
				_h264VideoBitratePeak = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					h264BitrateCalckind = NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase;
					UpdateBitrate();
				}
				return;
			}
			get
			{
				return _h264VideoBitratePeak;
			}
		}

		/// <summary>
		/// Marked XmlIgnore, so it is not part of the Equals comparison; setting it after commit
		/// makes the video rates the derived values.
		/// </summary>
		[XmlIgnore]
		public int h264SystemBitrate
		{
			set
			{
				_h264SystemBitrate = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					h264BitrateCalckind = NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcSystembase;
					UpdateBitrate();
				}
				return;
			}
			get
			{
				return _h264SystemBitrate;
			}
		}
		/// <summary>
		/// Audio edits recalculate with whichever calculation kind was already selected, without
		/// switching it.
		/// </summary>
		public AudioFormatEnum h264AudioFormat
		{
			set
			{
				_h264AudioFormat = value;
				if (!isCommitedProperty)
				{
				}
				else
					UpdateBitrate();
				return;
			}
			get
			{
				return _h264AudioFormat;
			}
		}
		/// <summary>
		/// Stores the caller's array reference itself; changing its elements later changes the
		/// stored values without triggering a recalculation.
		/// </summary>
		public int[] h264AudioBitrateCbrs
		{
			set
			{
				_h264AudioBitrateCbrs = value;
				if (!isCommitedProperty)
				{
				}
				else
					UpdateBitrate();
				return;
			}
			get
			{
				return _h264AudioBitrateCbrs;
			}
		}
		public int h264AudioBitrateAverage
		{
			set
			{
				_h264AudioBitrateAverage = value;
				if (!isCommitedProperty)
				{
				}
				else
					UpdateBitrate();
				return;
			}
			get
			{
				return _h264AudioBitrateAverage;
			}
		}
		public int h264AudioBitratePeak
		{
			set
			{
				_h264AudioBitratePeak = value;
				if (!isCommitedProperty)
				{
				}
				else
					UpdateBitrate();
				return;
			}
			get
			{
				return _h264AudioBitratePeak;
			}
		}
		/// <summary>
		/// After commit, pushes the new format to native code first and then reapplies GPIO from
		/// the updated settings.
		/// </summary>
		public NORBETRATsFormatEnum h264TsFormat
		{
			set
			{
				this._h264TsFormat = value;
				if (!isCommitedProperty)
				{
				}
				else
				{
					UpdateTsFormat();
					ApplyGpio();
				}
				return;
			}
			get
			{
				return _h264TsFormat;
			}
		}
        /// <summary>
        /// Stored per chip number: while miChipNo is out of range (before Open, for example), a set
        /// is dropped and a get returns the encode mode. After commit, the mode is pushed first
        /// because UpdateTsFormat, UpdateBitrate and ApplyGpio all branch on it.
        /// </summary>
        [XmlIgnore]
		public NORBETRAFuncModeEnum operationMode
		{
			set
			{
				if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
				{
					_operationMode[miChipNo] = value;
				}
				else
				{
					return;
				}
				if (!isCommitedProperty)
				{
				}
				else
				{
					ApSceSetOperationMode(miChipNo, _operationMode[miChipNo]);
					UpdateTsFormat();
					UpdateBitrate();
					ApplyGpio();
				}
				return;
			}
			get
			{
				if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
				{
					return _operationMode[miChipNo];
				}
				else
				{
					return NORBETRAFuncModeEnum.NORBETRAEnmFuncModeEnc;
				}
			}
		}
		/// <summary>
		/// Set by Open to the fourth firmware version word shifted right by 4 bits; RebootFirm does
		/// not refresh it.
		/// </summary>
		[XmlIgnore]
        public ushort FirmVersionAudioPart
        {
            set
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    _FirmVersionAudioPart[miChipNo] = value;
                }
            }
            get
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    return _FirmVersionAudioPart[miChipNo];
                }
                else
                {
                    return 0;
                }
            }
        }
		/// <summary>
		/// Per-chip slot accessor for the open mutex; it returns null when miChipNo is out of
		/// range, which Close checks before releasing.
		/// </summary>
		[XmlIgnore]
        private Mutex PciNoMutex
        {
            set
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    _PciNoMutex[miChipNo] = value;
                }
            }
            get
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    return _PciNoMutex[miChipNo];
                }
                else
                {
                    return null;
                }
            }
        }
		/// <summary>
		/// Returns -1 when miChipNo is out of range or after Close; CommitProperty treats -1 as
		/// "not opened".
		/// </summary>
		[XmlIgnore]
        public int pciNo
        {
            get
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    return _pciNo[miChipNo];
                }
                else
                {
                    return -1;
                }
            }
        }
		[XmlIgnore]
        public bool isStreamRunning
        {
            get
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    return _isStreamRunning[miChipNo];
                }
                else
                {
                    return false;
                }
            }
        }
		/// <summary>
		/// Each read allocates a 1 MB-capacity buffer and copies the native log text into it.
		/// </summary>
		[XmlIgnore]
        public string RecentLogs
        {
            get
            {
                StringBuilder str = new StringBuilder(LOG_SIZEOF_TOTAL_LOGBUFF);
                ApCmnGetLogString(str);
                return str.ToString();
            }
        }
		/// <summary>
		/// Also updated by OnMsg when an audio-status message arrives.
		/// </summary>
		[XmlIgnore]
        public bool isAudioEnable
        {
            set
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    _isAudioEnable[miChipNo] = value;
                }
            }
            get
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    return _isAudioEnable[miChipNo];
                }
                else
                {
                    return false;
                }
            }
        }
		/// <summary>
		/// Stored per chip; it only reaches native code when Encode, Decode or StartPause passes
		/// it, so a change takes effect at the next start.
		/// </summary>
		[XmlIgnore]
        private BOOL canChangeOfParametar
        {
            set
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    _canChangeOfParametar[miChipNo] = value;
                }
            }
            get
            {
                if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
                {
                    return _canChangeOfParametar[miChipNo];
                }
                else
                {
                    return BOOL.FALSE;
                }
            }
        }

		/// <summary>
		/// Serializes through a temporary file named after the process id in the application's
		/// startup folder, reads the text back and deletes the file. Two instances in the same
		/// process therefore use the same file name.
		/// </summary>
		private string ToXmlString(Mb86H55reb m)
		{
			string processId = Process.GetCurrentProcess().Id.ToString();
			XmlSerializer xs = new XmlSerializer(typeof(Mb86H55reb));
			string xmlFileName = Path.Combine(Application.StartupPath, "tempSettings" + processId + ".xml");
			using (FileStream fs = new FileStream(xmlFileName, FileMode.Create))
			{
				xs.Serialize(fs, m);
			}

			StreamReader sr = new StreamReader(xmlFileName);
			string xmlString = sr.ReadToEnd();
			sr.Close();
			File.Delete(xmlFileName);

			return xmlString;
		}

		/// <summary>
		/// Enc and Dec both pass the single h264TsFormat value for the MPEG-2 and H.264 arguments;
		/// other mode values send nothing.
		/// </summary>
		private void UpdateTsFormat()
		{
			switch (operationMode)
			{
				case NORBETRAFuncModeEnum.NORBETRAEnmFuncModeEnc:
				case NORBETRAFuncModeEnum.NORBETRAEnmFuncModeDec:
					ApSceSetTsFormat(miChipNo, h264TsFormat, h264TsFormat);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// DLL(AccesDllMgr)初期化
		/// It acquires the necessary resources to process in ApScenario.
		///  This instruction should be called in prior to the following.
		///  (Example of the application window object send e.g. PCI information acquisition message)
		/// </summary>
		/// <param name="pciNoArg"></param>
		/// <param name="hWnd"></param>
		/// <returns></returns>
		public Boolean Open(int pciNoArg, IntPtr hWnd)
		{
			Boolean ret = false;
			BOOL initRes = BOOL.FALSE;

			// Chip numbers must index the 64-slot static arrays, so any value outside 0 to 63 is
			// rejected before state changes.
			if (pciNoArg < 0 || APCMN_FD_MAX <= pciNoArg)
			{
				return false;
			}
			miChipNo = pciNoArg;

			// 同じChipNoを開かないようMutexをかける。
			try
			{
				// The mutex is created already owned, and ret reports whether it was newly
				// created; ret is false when the name already exists, for example when another
				// instance or process under the same product name holds that chip number.
				PciNoMutex = new Mutex(true, "Global\\" + Application.ProductName + pciNoArg, out ret);
			}
			catch
			{
				ret = false;
			}
			// On failure, the chip number is reset to -1 so later per-chip accessors treat this
			// instance as not opened.
			if (ret == false){
				if (PciNoMutex != null) PciNoMutex.Close();
				PciNoMutex = null;
				miChipNo = -1;
				return false;
			}
			// カレントディレクトリを変えられると困るので、もし変わっていたら戻す。
			string startCurrentDir = Environment.CurrentDirectory;
			// Native init runs with the application's startup folder as the current directory, and
			// the caller's directory is restored straight afterwards.
			Environment.CurrentDirectory = Application.StartupPath;
			initRes = ApSceNorbetraInit(pciNoArg, (int)hWnd);
			Environment.CurrentDirectory = startCurrentDir;

			// A failed native init undoes the mutex claim, so the chip number can be opened again.
			if (initRes == BOOL.FALSE)
			{
				PciNoMutex.ReleaseMutex();
				PciNoMutex.Close();
				PciNoMutex = null;
				miChipNo = -1;
				return false;
			}

			// Recording the chip number here makes pciNo non-negative, which CommitProperty reads
			// as "opened".
			_pciNo[miChipNo] = pciNoArg;

			ushort[] tmpVersionArray = new ushort[NORBETRA_VERSION_REG_SIZE / 2];
			// 初期状態が分からなければ、ChipNoのバージョンを取得しておく
			ApSceGetFirmVersion(miChipNo, tmpVersionArray);
			// Worked example: if word 3 is 0x1234, shifting right by 4 stores 0x123; if word 2 is
			// 0x0140, masking with 0x00FF gives 0x40, the value of LSI_VERSION_H55.
			FirmVersionAudioPart = tmpVersionArray[3];
			FirmVersionAudioPart = (ushort)(FirmVersionAudioPart >> 4);
			FirmLSIVersion = (ushort)(tmpVersionArray[2] & 0x00FF);

			ushort[] tmpSubsystemIdArray = new ushort[ NORBETRA_VERSION_REG_SIZE/2 ];

			ApSceGetSubsystemId(miChipNo, tmpSubsystemIdArray);

			// Only the first of the eight words is kept as the subsystem id.
			SubsystemId = tmpSubsystemIdArray[0];

			// The stored mode, format and GPIO settings are pushed on every Open, whether or not
			// CommitProperty has run, so the device matches the settings already on the instance.
			ApSceSetOperationMode(miChipNo, operationMode);

			//スレーブ・モニター間でフォーマットとレートが異なるため、
			//ApplyGpio()の引数を一致させる
			UpdateTsFormat();
			ApplyGpio();
			return true;
		}
		/// <summary>
		/// DLL(AccesDllMgr)の終了処理
		/// </summary>
		public void Close()
		{
			// Only acts while a chip is held: it releases the mutex, terminates the native side
			// for the chip and clears the shared slot. It then deletes DefaultSetting.bin from the
			// current directory, so Encode can run only after that file is placed again.
			if (0 <= miChipNo && miChipNo < APCMN_FD_MAX)
			{
				if (PciNoMutex != null)
				{
					PciNoMutex.ReleaseMutex();
					PciNoMutex.Close();
				}
				PciNoMutex = null;

				ApSceNorbetraTerminate(miChipNo);
				_pciNo[miChipNo] = -1;
				miChipNo = -1;

				System.IO.File.Delete("DefaultSetting.bin");
			}
		}

		/// <summary>
		/// Operation of the Encode
		/// </summary>
		public void Encode(int iEnableTBC)
		{
			// Encode first checks the contents of DefaultSetting.bin; on a mismatch it deletes the
			// file and returns without starting. It then pushes the settings and the frame size
			// and starts the native encode init. The actual encode start follows later in OnMsg.
			NORBETRAProperty norbetraProperty;

			byte[] szBuf = new byte[8];

			string filename = ("DefaultSetting.bin");

			if (!File.Exists(filename))
			{
			}

			FileStream stream = null;
			try
			{
				stream = new FileStream(filename, FileMode.Open);

				// Only the first four of the eight bytes read are checked; each is turned into a
				// digit value.
				stream.Read(szBuf, 0, 8);
				int[] setNum = new int[8];

				for (int i = 0; i < 4; i++)
				{
					// Standard ASCII hex-digit conversion: '0' to '9' give 0 to 9, and other bytes
					// subtract 0x37, so 'A' (0x41) gives 10.
					if ((szBuf[i] >= 0x30) && (szBuf[i] <= 0x39))
						setNum[i] = szBuf[i] - 0x30;
					else
						setNum[i] = szBuf[i] - 0x37;
				}

				// Each digit is XORed with its own constant, and the results are compared against
				// fixed sets of allowed values.
				setNum[4] = setNum[0] ^ 0x02;
				setNum[5] = setNum[1] ^ 0x02;
				setNum[6] = setNum[2] ^ 0x0D;
				setNum[7] = setNum[3] ^ 0x05;

				// Any failed comparison closes and deletes the file and leaves Encode before any
				// native call.
				if (setNum[4] != 0x03 && setNum[4] != 0x04 && setNum[4] != 0x05)
				{
					stream.Close();
					File.Delete(filename);
					return;
				}

				if (setNum[5] != 0x0)
				{
					stream.Close();
					File.Delete(filename);
					return;
				}

				if (setNum[6] != 0x02 && setNum[6] != 0x04)
				{
					stream.Close();
					File.Delete(filename);
					return;
				}

				if (setNum[7] != 0x0E)
				{
					stream.Close();
					File.Delete(filename);
					return;
				}
			}
			catch( Exception ex)
			{
			}
			finally
			{
				stream.Close();
			}

			// Order matters: the change permission is passed first, the property struct is built,
			// and the PIDs and frame size reach the DirectShow side before the native init that
			// uses them.
			ApSceSetParameterCanChange(miChipNo, canChangeOfParametar);

			SetToNORBETRAProperty(out norbetraProperty);

			ApCmnSetPIDVideoAudio(miChipNo, h264Pids[(int)PidTypeEnum.EnmPidVideo], h264Pids[(int)PidTypeEnum.EnmPidAudio]);

			//ビデオフォーマットの設定
			switch (norbetraProperty.videoInputFmt)
			{
				// The frame size follows the input format; a value outside the enum falls back to
				// 1920x1080.
				case NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1920x1080:
					ApCmnSetWidthAndHeight(miChipNo, 1920, 1080);		
					break;
				case NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1440x1080:
					ApCmnSetWidthAndHeight(miChipNo, 1440, 1080);		
					break;
				case NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt1280x720:
					ApCmnSetWidthAndHeight(miChipNo, 1280, 720);
					break;
				case NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x480:
					ApCmnSetWidthAndHeight(miChipNo, 720, 480);
					break;
				case NORBETRAVideoFormatEnum.NORBETRAEnmVideoFmt720x576:
					ApCmnSetWidthAndHeight(miChipNo, 720, 576);
					break;
				default:
					ApCmnSetWidthAndHeight(miChipNo, 1920, 1080);
					break;
			}
			// Starts only the init request; OnMsg issues ApSceNorbetraStartEnc and sets the
			// stream-running flag once this request reports completion.
			ApSceNorbetraInitEnc(miChipNo, ref norbetraProperty, h264Pids, iEnableTBC);
		}

		/// <summary>
		/// Operation of the Decode
		/// </summary>
		public void Decode()
		{
			// When the stream is already running, decoding resumes directly; otherwise a decode
			// init starts, and OnMsg calls StartDecNormal once that init completes.
			ApSceSetParameterCanChange(miChipNo, canChangeOfParametar);
			// 初めから再生するとき
			if (isStreamRunning)
			{
				// ストリームは回っているので、そのまま流す
				ApSceNorbetraStartDecNormal(miChipNo);
			}
			else
			{
				// ストリームを流し始める
				NORBETRAProperty norbetraProperty;
				SetToNORBETRAProperty(out norbetraProperty);

				ApSceNorbetraInitDec(miChipNo, ref norbetraProperty, h264Pids);
			}
		}

		/// <summary>
		/// Operation of the StartPause
		/// </summary>
		public void StartPause()
		{
			// Always reinitializes from the current settings; when the init completes, OnMsg
			// pauses instead of playing and marks the stream as running.
			ApSceSetParameterCanChange(miChipNo, canChangeOfParametar);
			NORBETRAProperty norbetraProperty;
			SetToNORBETRAProperty(out norbetraProperty);

			ApSceNorbetraInitStartPause(miChipNo, ref norbetraProperty, h264Pids);
		}

		/// <summary>
		/// 静止
		/// </summary>
		public void Pause()
		{
			ApSceNorbetraPause(miChipNo);
		}

		/// <summary>
		/// スロー再生
		/// </summary>
		public AsyncEventResult Slow(SlowSpeedEnum speed)
		{
			// The enum value indexes this table, so Speed2_5 (0) gives 2.5 and Speed20 (3) gives
			// 20; new enum members need a matching entry here.
			double[] speedNum = { 2.5, 5, 10, 20 };

			NORBETRAResultEnum ret = ApSceNorbetraStartDecSlow(miChipNo, speedNum[(int)speed]);

			// The native call may finish at once; if it does not, the caller should expect further
			// messages through OnMsg.
			if (ret == NORBETRAResultEnum.NORBETRAEnmResultRequestComplete)
				return AsyncEventResult.OperationComplete;
			else
				return AsyncEventResult.OperationContinue;
		}

		/// <summary>
		/// 動作の停止
		/// </summary>
		public void Stop()
		{
			// Stop is always followed by a native reset, so OnMsg can see completions for both
			// requests.
			ApSceNorbetraStop(miChipNo);
			ApSceNorbetraReset(miChipNo);
		}

		/// <summary>
		/// リセット
		/// </summary>
		public void Reset()
		{
			// The result of the cancel is ignored; the reset is issued either way.
			ApSceNorbetraCancelRequest(miChipNo);
			ApSceNorbetraReset(miChipNo);
		}
		
		/// <summary>
		/// コマ送り
		/// </summary>
		public void FrameAdvance()
		{
			ApSceNorbetraStartDecFrameAdvance(miChipNo);
		}

		public void SetAudioEnable(bool isAudioEnable)
		{
			// Audio enabled maps to mute off and disabled to mute on.
			if (isAudioEnable)
			{
				ApSceNorbetraSetMuteMode(miChipNo, BOOL.FALSE);
			}
			else
			{
				ApSceNorbetraSetMuteMode(miChipNo, BOOL.TRUE);
			}
		}

		/// <summary>
		/// Operation on the process response.
		/// </summary>
		/// <param name="m"></param>
		public AsyncEventResult OnMsg(ref Message m, out string comment)
		{
			// Starts from SeriousError, so a branch that assigns nothing reports an error.
			AsyncEventResult asyncResult = AsyncEventResult.SeriousError;
			NORBETRARequestEnum req = NORBETRARequestEnum.NORBETRAEnmReqNothing;
			int msg = m.Msg;
			comment = "";

			switch (msg)
			{
				case APSCE_WM_EVENT:
				case APSCE_WM_ENDOF_PARAMCHANGE:
					asyncResult = AsyncEventResult.OperationContinue;
					// Event and end-of-parameter-change messages go to the native state machine,
					// which reports which request they belong to and whether it finished.
					NORBETRAResultEnum result = ApSceOnNorbetraMessage(miChipNo, (uint)msg, ref req);
					// No request is active, so the message is reported as unknown and the stream
					// flags stay unchanged.
					if (req == NORBETRARequestEnum.NORBETRAEnmReqNothing)
					{
						return AsyncEventResult.UnknownEvent;
					}
					// An unfinished request keeps the OperationContinue result set above.
					if (result == NORBETRAResultEnum.NORBETRAEnmResultRequestComplete)
					{
						switch (req)
						{
							// Completion of each init request is chained to its start command
							// here, so Encode, Decode and StartPause need this handler to actually
							// begin streaming.
							case NORBETRARequestEnum.NORBETRAEnmReqInitEnc:
								ApSceNorbetraStartEnc(miChipNo);
								_isStreamRunning[miChipNo] = true;
								break;
							case NORBETRARequestEnum.NORBETRAEnmReqInitDec:
								ApSceNorbetraStartDecNormal(miChipNo);
								_isStreamRunning[miChipNo] = true;
								break;
							case NORBETRARequestEnum.NORBETRAEnmReqInitStartPause:
								ApSceNorbetraPause(miChipNo);
								_isStreamRunning[miChipNo] = true;
								break;
							case NORBETRARequestEnum.NORBETRAEnmReqStopDecCore:
								//デコードストリームの停止処理が完了した場合は、
								//フラグを降ろして、OperationCompleteAutoStopを返す
								_isStreamRunning[miChipNo] = false;
								// Clearing the flag makes the next Decode reinitialize instead of
								// resuming.
								asyncResult = AsyncEventResult.OperationCompleteAutoStop;
								break;
							case NORBETRARequestEnum.NORBETRAEnmReqStop:
								_isStreamRunning[miChipNo] = false;
								asyncResult = AsyncEventResult.OperationCompleteStop;
								break;
							case NORBETRARequestEnum.NORBETRAEnmReqReset:
								asyncResult = AsyncEventResult.OperationCancel;
								_isStreamRunning[miChipNo] = false;
								break;
							// Other completed requests, such as pause or mute, report a plain
							// OperationComplete.
							default:
								asyncResult = AsyncEventResult.OperationComplete;
								break;
						}
					}
					break;
				case APSCE_WM_XERROR:
					uint mErrInfo;
					uint vErrInfo;
					uint aErrInfo;
					// The three error words are fetched from native code and shown as 8-digit hex
					// values.
					ApSceGetXerrorInfo(miChipNo, out mErrInfo, out vErrInfo, out aErrInfo);
					comment = "ERROR: In MB86H55, a fatal error occurred. (0x" + mErrInfo.ToString("x8") + ", 0x" + vErrInfo.ToString("x8") + ", 0x" + aErrInfo.ToString("x8") + ")";
					asyncResult = AsyncEventResult.SeriousError;
					break;
				case APSCE_WM_SYSACK_ERROR:
					// WParam and LParam carry the command ids and are shown as at least 4 hex
					// digits each.
					comment = "ERROR: The system command terminated abnormally. (cack_ID=0x" + m.WParam.ToString("x4") + ", sub_cack_ID=0x" + m.LParam.ToString("x4") + ")";
					asyncResult = AsyncEventResult.SeriousError;
					break;
				case APSCE_WM_INVALID_CMD_ERROR:
					comment = "ERROR: Invalid Video Command. (CMD_INVALID=1)";
					asyncResult = AsyncEventResult.SeriousError;
					break;
				case APSCE_WM_INVALID_PARAM_ERROR:
					comment = "ERROR: Invalid Video parametaer. (MODE=0xF0)";
					asyncResult = AsyncEventResult.SeriousError;
					break;
				case APSCE_WM_DECODE_ERROR:
					// The two words are concatenated: WParam 0x12 and LParam 0x3 give "00120003".
					comment = "ERROR: Decode error occurred. (0x" + m.WParam.ToString("x4") + m.LParam.ToString("x4") + ")  Please check the input stream.";
					asyncResult = AsyncEventResult.Warning;
					break;
				case APSCE_WM_APCMN_ERROR:
					ApCmnErrInfo errInfo = new ApCmnErrInfo();
					ApCmnErrGetInfo(out errInfo);
					
					// A DirectShow abort resets the chip and lets the operation continue; a
					// DirectShow warning only reports; any other class is a serious error with the
					// message, source file and line.
					switch (errInfo.errClass)
					{
						case E_ApCmnErr.E_ApCmnErrDirectShowEventAbort:
							comment = errInfo.comment;
							Reset();
							asyncResult = AsyncEventResult.OperationContinue;
							break;
						case E_ApCmnErr.E_ApCmnErrDirectShowEventWarning:
							comment = errInfo.comment;
							asyncResult = AsyncEventResult.Warning;
							break;
						default:
							comment = errInfo.comment + "\r\n" + errInfo.errMsg.Trim() + "\r\n"
								+ errInfo.srcFileName + "(" + errInfo.srcLine + ")";
							asyncResult = AsyncEventResult.SeriousError;
							break;
					}
					break;
				case APSCE_WM_STREAM_ALREADY_START:
					comment = "The stream processing has already been done by other applications. ";
					Reset();
					asyncResult = AsyncEventResult.OperationContinue;
					break;
				case APSCE_WM_STREAM_FILE_ERROR:
					ApCmnErrInfo errInfo2 = new ApCmnErrInfo();
					ApCmnErrGetInfo(out errInfo2);
					// WParam 0 marks the H.264 file and any other value the MPEG-2 file; the chip
					// is then reset.
					if (m.WParam.ToInt32() == 0)
					{
						comment = "It cannot access the H.264 stream file. \r\n(";
					}
					else
					{
						comment = "It cannot access the MPEG2 stream file. \r\n(";
					}
					comment = comment + errInfo2.errMsg.Trim() + ")";
					Reset();
					asyncResult = AsyncEventResult.OperationContinue;
					break;
				case APSCE_WM_HDMI_CABLE_STATUS_CHANGED:
					// 入力のLockステータスが変わった時
					asyncResult = AsyncEventResult.HdmiCableStatusChanged;
					break;
				case APSCE_WM_AUDIO_STATUS_CHANGE: 
					asyncResult = AsyncEventResult.AudioStatusChanged;
					// Only a WParam of exactly 1 counts as audio enabled.
					isAudioEnable = (m.WParam.ToInt32() == 1);
					break;
				default:
					asyncResult = AsyncEventResult.UnknownEvent;
					break;
			}
			return asyncResult;
		}

		/// <summary>
		/// Reads the error record kept by the native side and returns its message text with
		/// surrounding whitespace trimmed.
		/// </summary>
		public string GetDetailErrorDescription()
		{
			ApCmnErrInfo errInfo = new ApCmnErrInfo();
			ApCmnErrGetInfo(out errInfo);
			return errInfo.errMsg.Trim();
		}

		/// <summary>
		/// Checking the value of the public member variable within the structure
		/// </summary>
		/// <param name="target"></param>
		/// <returns>Box-typing value to be compared</returns>
		public Boolean Equals(ref Mb86H55reb target)
		{
			// Equality means both instances serialize to the same XML text, so only public
			// serializable members count; this overload takes a ref argument and is separate from
			// object.Equals.
			String sourceString = this.ToXmlString(this);
			String targetString = ToXmlString(target);

			return (sourceString.CompareTo(targetString) == 0);
		}

		/// <summary>
		/// Confirm a structure member variable
		/// </summary>
		public void CommitProperty()
		{
			isCommitedProperty = true;
			// GPIO and TS format are pushed only once the chip is open, while the bitrate is
			// recalculated in every case.
			if (pciNo == -1) // Open前はGpioの更新をしない
			{
			}
			else
			{
				UpdateTsFormat();
				ApplyGpio();
			}
			// Runs after the flag is set, so property edits from here on trigger their own
			// updates.
			UpdateBitrate();
		}

		/// <summary>
		/// Overwrite the register
		/// </summary>
		public void ApplyGpio()
		{
			// Rebuilds the full property struct from the current settings each time, so it
			// reflects every edit made before the call.
			NORBETRAProperty norbetraProperty;

			SetToNORBETRAProperty(out norbetraProperty);
			ApSceNorbetraApplySettingGpioVideoFormat(miChipNo, ref norbetraProperty);
		}

		/// <summary>
		/// The specification to change the parameter or not in the processing"
		/// </summary>
		/// <param name="canChange"></param>
		public void SetParameterCanChange(Boolean canChange)
		{
			// Stored per chip number and ignored while miChipNo is out of range; it is sent to
			// native code at the next Encode, Decode or StartPause.
			if (canChange)
			{
				canChangeOfParametar = BOOL.TRUE;
			}
			else
			{
				canChangeOfParametar = BOOL.FALSE;
			}

		}

		/// <summary>
		/// Set to retrieve the log.
		/// </summary>
		/// <param name="isSaveLog"></param>
		public void SetIsSaveLog(Boolean isSaveLog)
		{
			// Switches logging through the ApCmn log option, with 1 for on and 0 for off.
			if (isSaveLog)
			{
				ApCmnSetLogOption(1);
			}
			else
			{
				ApCmnSetLogOption(0);
			}
		}

		/// <summary>
		/// With the specified firmware, set again to rebooting MB86H55
		/// </summary>
		public void RebootFirm()
		{
			FirmFileName file;

			// The path travels in a 261-character inline buffer; after the reboot, only
			// firmFileVersion is refreshed, while FirmVersionAudioPart and FirmLSIVersion keep the
			// values read at Open.
			file.firmfile = firmFileName;
			ApSceRebootFirm(miChipNo, ref file);
			ApSceGetFirmVersion(miChipNo, firmFileVersion);
		}

		public void GetFirmVersion()
		{
			ApSceGetFirmVersion(miChipNo, firmFileVersion);
		}

		public void WriteToLog(string log)
		{
			ApCmnLogNorbetraStr(log);
		}

		/// <summary>
		/// ChipNoだけを変更する
		/// </summary>
		public void SetChipNo(int in_iChipNo)
		{
			// Changes only the index: no mutex, native init or shared-slot update happens, yet the
			// per-chip properties then read the slots of the new number.
			this.miChipNo = in_iChipNo;
		}

		/// <summary>
		/// The calculation of the bit rate
		/// </summary>
		private void UpdateBitrate()
		{
			// Example: with video-base CBR selected, a successful native calculation copies the
			// returned muxRate into h264SystemBitrate. If the calculation fails, the derived side
			// becomes -1 and isValidBitrate becomes false, while the values the caller set stay as
			// they were.
			isValidBitrate = true;

			NORBETRAProperty norbetraProperty;

			SetToNORBETRAProperty(out norbetraProperty);
			if (ApSceNorbetraCalcVideoBitrateParam(miChipNo, ref norbetraProperty) == BOOL.TRUE)
			{
				// Only the derived side is overwritten, chosen by which kind of setter ran last.
				if (h264BitrateCalckind == NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase)
				{
					_h264SystemBitrate = (int)norbetraProperty.videoBitrateParam.muxRate;
				}
				else
				{
					_h264VideoBitrateCbr = norbetraProperty.videoBitrateCbr;
					_h264VideoBitrateAverage = norbetraProperty.videoBitrateVbrAverage;
					_h264VideoBitratePeak = norbetraProperty.videoBitrateVbrPeak;
				}
				videoBitrateParam = norbetraProperty.videoBitrateParam;
			}
			else
			{
				// The cached videoBitrateParam is kept from the last success, so later property
				// structs still carry it.
				isValidBitrate = false;
				if (h264BitrateCalckind == NORBETRABitrateCalcEnum.NORBETRAEnmBitrateCalcVideobase)
				{
					_h264SystemBitrate = BITRATE_INVALID_VAL;
				}
				else
				{
					_h264VideoBitrateCbr = BITRATE_INVALID_VAL;
					_h264VideoBitrateAverage = BITRATE_INVALID_VAL;
					_h264VideoBitratePeak = BITRATE_INVALID_VAL;
				}
			}
		}

		/// <summary>
		/// Set the values of various public member variables into the NORBETRAProperty
		/// </summary>
		/// <param name="prop"></param>
		private void SetToNORBETRAProperty(out NORBETRAProperty prop)
		{
			switch (operationMode)
			{
				case NORBETRAFuncModeEnum.NORBETRAEnmFuncModeEnc:
					SetToNORBETRAPropertyForEncode(out prop);
					break;
				case NORBETRAFuncModeEnum.NORBETRAEnmFuncModeDec:
					SetToNORBETRAPropertyForDecode(out prop);
					break;
				default:
					SetToNORBETRAPropertyForDecode(out prop);
					break;
			}
			// The system rate always overrides muxRate; if it holds -1 from a failed calculation,
			// the uint cast gives 4294967295.
			videoBitrateParam.muxRate = (uint)h264SystemBitrate;
			prop.videoBitrateParam = videoBitrateParam;
		}

		private void SetToNORBETRAPropertyForEncode(out NORBETRAProperty prop)
		{
			// Encoding reads from the board chosen by SubsystemId and writes to a file or the
			// stream port; the output file name is set only on the file route. Input and output
			// formats are identical, and fields not assigned here remain zero.
			prop = new NORBETRAProperty();
			prop.audioFmt = h264AudioFormat;
			prop.audioBitrateCbr = h264AudioBitrateCbrs;
			prop.audioBitrateVbrAverage = h264AudioBitrateAverage;
			prop.audioBitrateVbrPeak = h264AudioBitratePeak;

			// SubsystemIdからボードを見分ける
			if (SubsystemId == SUBSYSTEM_ID_HDMI)
			{
				prop.inputPort = NORBETRAPortEnum.NORBETRAEnmPortHdmi;
			}
			else
			{
				prop.inputPort = NORBETRAPortEnum.NORBETRAEnmAnalogboard;
			}
			if (h264Route == StreamRouteEnum.EnmPortFile)
			{
				prop.outputPort = NORBETRAPortEnum.NORBETRAEnmPortFile;
				prop.outputfile = h264FileName;
			}
			else
			{
				prop.outputPort = NORBETRAPortEnum.NORBETRAEnmPortStreamport;
			}

			prop.videoRateCtl = h264VideoRateCtl;
            prop.bitrateCalckind = h264BitrateCalckind;
            prop.videoBitrateCbr = h264VideoBitrateCbr;
			prop.videoBitrateVbrAverage = h264VideoBitrateAverage;
			prop.videoBitrateVbrPeak = h264VideoBitratePeak;
			prop.videoInputFmt = h264VideoFormat;
			prop.videoInputFrm = h264VideoFrame;
			prop.videoOutputFmt = h264VideoFormat;
			prop.videoOutputFrm = h264VideoFrame;
			prop.profile = profile;
		}

		private void SetToNORBETRAPropertyForDecode(out NORBETRAProperty prop)
		{
			prop = new NORBETRAProperty();
			prop.audioFmt = h264AudioFormat;
			prop.audioBitrateCbr = h264AudioBitrateCbrs;
			prop.audioBitrateVbrAverage = h264AudioBitrateAverage;
			prop.audioBitrateVbrPeak = h264AudioBitratePeak;

			// Decoding mirrors encoding: the file or stream port is the input, and the board
			// chosen by SubsystemId is the output.
			if (h264Route == StreamRouteEnum.EnmPortFile)
			{
				prop.inputPort = NORBETRAPortEnum.NORBETRAEnmPortFile;
				prop.inputfile = h264FileName;
			}
			else
			{
				prop.inputPort = NORBETRAPortEnum.NORBETRAEnmPortStreamport;
			}
			// SubsystemIdからボードを見分ける
			if (SubsystemId == SUBSYSTEM_ID_HDMI)
			{
				prop.outputPort = NORBETRAPortEnum.NORBETRAEnmPortHdmi;
			}
			else
			{
				prop.outputPort = NORBETRAPortEnum.NORBETRAEnmAnalogboard;
			}
			prop.videoRateCtl = h264VideoRateCtl;
			prop.bitrateCalckind = h264BitrateCalckind;
			prop.videoBitrateCbr = h264VideoBitrateCbr;
			prop.videoBitrateVbrAverage = h264VideoBitrateAverage;
			prop.videoBitrateVbrPeak = h264VideoBitratePeak;
			prop.videoInputFmt = h264VideoFormat;
			prop.videoInputFrm = h264VideoFrame;
			prop.videoOutputFmt = h264VideoFormat;
			prop.videoOutputFrm = h264VideoFrame;
			// Only decoding passes a start position; the encode builder leaves this field at zero.
			prop.startPosition = startPosition;
			prop.profile = profile;
		}
	}
}
