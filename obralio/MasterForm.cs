/*
 * Main window that finds the installed capture cards through the native DeviceMan library, lays
 * out one row of controls per device and per transmitter in PnlDeviceSetting, and drives each
 * device through its own frmMain player form. MasterForm_Load fills mCard from the native card
 * list, opens the CPLD library per bus, registers two filter DLLs and builds the rows, so every
 * other handler depends on it having run first. Button, checkbox and combo handlers find their
 * device by scanning mCard for the control that raised the event, then call the matching frmMain
 * method or CPLD function. Asynchronous results from the player forms come back through
 * MasterForm_mb86h55rebEventHandler, which logs them to RTxtBoxMessage and switches the row's
 * button states through MasterForm_SetScreenMode. On closing, each bus is closed, the CPLD library
 * is uninitialized and then every player form is told to close.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Mb86H55rebDll;

namespace obralio
{
    // マスターフォーム

    public partial class MasterForm : Form
    {
        /// <summary>
        /// Upper bound on cards: it sizes mCard and the native card list buffer, and it is the slot
        /// count of the per-card device and transmitter info strings in CardList_T.
        /// </summary>
        public const int APCMN_FD_MAX = 8;

        public const int MAX_BUFFER_SIZE = 512;

        /// <summary>
        /// Retry limit for DMA errors, paired with Device_T.iDMAErrorCounter.
        /// </summary>
        public const int DMA_ERROR_LIMIT = 3;           // DMAエラーのリトライ回数

        /// <summary>
        /// Byte width of one NUL-terminated info string slot in CardList_T; InfoString reads slot n
        /// starting at n times this value.
        /// </summary>
        public const int DEVICE_STRING_BUFFER_MAX = 256;

        /// <summary>
        /// Pixel gaps used by the row layout: the outer gap separates the video source column from
        /// the capture column and the operation buttons from the panel's right edge; the inner gap
        /// separates adjacent controls and rows.
        /// </summary>
        public const int DISTANCE_OUTER = 15;
        public const int DISTANCE_INNER = 5;

        //------------------------------------------------------------------------
        //
        //  構造体定義
        //
        //------------------------------------------------------------------------

        private struct HDCapture_T
        {
            /// <summary>
            /// Managed copy of one card's counts, taken from the CardList_T record the native
            /// library returned for that card.
            /// </summary>
            public int iCategory;                                       // (i) カテゴリー
            public int iBusNo;                                          // (i) バス番号
            public int iDeviceNum;                                      // (i) デバイス数
            public int iTransmitterNum;                                 // (i) トランスミッター数

            /// <summary>
            /// Arrays sized by iDeviceNum and iTransmitterNum in MasterForm_Load; they stay null
            /// for mCard slots past miInstalledCardNum, so loops must be bounded by
            /// miInstalledCardNum.
            /// </summary>
            public Device_T[] Device;                                   // (i) デバイス
            public Transmitter_T[] Transmitter;                         // (i) トランスミッター
        }

        //  Cardに含まれるdeviceが送ってくる情報の受け口

        private struct CardList_T
        {
            /// <summary>
            /// Marshalled from the native buffer with Marshal.PtrToStructure, so field order and
            /// the SizeConst values must match the native record exactly; with these sizes one
            /// record is 16 + 16 + 2048 + 2048 = 4128 bytes.
            /// </summary>
            public int iCategory;                                       // (i) カテゴリ

            public int iBusNo;                                          // (i) 自分のバス番号
            /// <summary>
            /// MasterForm_Load reads iDeviceNo by device index, so a card's device count must not
            /// exceed the four entries of iDeviceNo.
            /// </summary>
            public int iDeviceNum;                                      // (i) 認識したデバイス数
            public int iTransmitterNum;                                 // (i) 認識したトランスミッター数

            // (i) デバイスの番号（固定サイズだが実際はiDeviceNumだけ有効）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public int[] iDeviceNo;

            // (i) デバイス情報（固定サイズだが実際はiDeviceNumだけ有効）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DEVICE_STRING_BUFFER_MAX * APCMN_FD_MAX)]
            public sbyte[] cDeviceInfo;

            // (i) トランスミッター情報（固定サイズだが実際はiTransmitterNumだけ有効）
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DEVICE_STRING_BUFFER_MAX * APCMN_FD_MAX)]
            public sbyte[] cTransmitterInfo;
        }

        /// <summary>
        /// Values are implicit, starting at 0 for SUCCESS, and are compared against the int the
        /// native functions return, so the member order must stay aligned with the native
        /// definition.
        /// </summary>
        private enum DeviceManResult_T
        {
            DEVICE_MAN_RESULT_SUCCESS,                          // (i) 正常終了
            DEVICE_MAN_RESULT_NULL_ADDRESS,                     // (i) NULLポインタのパラメータが渡された
            DEVICE_MAN_RESULT_ATOU_FAILED,                      // (i) atouの変換に失敗した
            DEVICE_MAN_RESULT_UTOA_FAILED,                      // (i) utoaの変換に失敗した
            DEVICE_MAN_RESULT_INVALID_HANDLE,                   // (i) 無効なハンドルが渡された
            DEVICE_MAN_RESULT_BUF_ERR_MAXIMUM,                  // (i) バッファに最大値を大きく超える値が設定された場合
            DEVICE_MAN_RESULT_BUF_ERR_LENGTH,                   // (i) バッファの長さが規定以下の場合
            DEVICE_MAN_RESULT_BUF_ERR_OVER_MAX,                 // (i) デバイス、トランスミッターの検出数の取得 で iMaxCardNum を超えた
            DEVICE_MAN_RESULT_PARAMETER_ERROR,                  // (i) 不正なパラメータが指定された場合
            DEVICE_MAN_RESULT_MEM_ALLOC_FAILED,                 // (i) メモリの確保に失敗した
            DEVICE_MAN_RESULT_NO_CARD,                          // (i) 検出したカードの総数が0だった
            DEVICE_MAN_RESULT_GET_UI_NO_FAILED,                 // (i) カードの数量番号の取得に失敗した
            DEVICE_MAN_RESULT_GET_BUS_NO_FAILED,                // (i) カードのバス番号の取得に失敗した
            DEVICE_MAN_RESULT_GET_INFO_FAILED,                  // (i) カード、デバイスなどの情報の取得に失敗した
            DEVICE_MAN_RESULT_UNKNOWN_ERROR,                    // (i) 上記以外のなにか不明なエラーが起こった

            // (i) CPLD関連のエラー
            DEVICE_MAN_RESULT_CPLD_MEM_ALLOC_FAILED,            // (i) メモリの確保に失敗した
            DEVICE_MAN_RESULT_CPLD_LIB_INITIALIZED,             // (i) ライブラリの初期化に成功した
            DEVICE_MAN_RESULT_CPLD_LIB_UNINITIALIZED,           // (i) ライブラリの初期化に失敗した
            DEVICE_MAN_RESULT_CPLD_LIB_INITIALIZE_FAILED,       // (i) ライブラリ初期化時にエラーが起こった
            DEVICE_MAN_RESULT_CPLD_LIB_UNINITIALIZE_FAILED,     // (i) ライブラリ非初期化時にエラーが起こった
            DEVICE_MAN_RESULT_CPLD_OPENED_NUMBER_OVER,          // (i) ライブラリがすでに管理しているテーブルがいっぱいである場合
            DEVICE_MAN_RESULT_CPLD_OPEN_FAILED,                 // (i) ライブラリにてボードのオープンに失敗した
            DEVICE_MAN_RESULT_CPLD_INVALID_CERTIFICATE,         // (i) ライブラリにてボードの認証結果が無効だった
            DEVICE_MAN_RESULT_CPLD_INVALID_PARAMETER,           // (i) ライブラリにて設定したパラメータが無効だった
            DEVICE_MAN_RESULT_CPLD_VIDEO_SOURCE_GET_FAILED,     // (i) ライブラリにてビデオソースの取得に失敗した
            DEVICE_MAN_RESULT_CPLD_VIDEO_SOURCE_SET_FAILED,     // (i) ライブラリにてビデオソースの設定に失敗した
            DEVICE_MAN_RESULT_CPLD_VIDEO_RESOLUTION_NO_OUTPUT,  // (i) ライブラリにて映像出力をしていなかった場合
            DEVICE_MAN_RESULT_CPLD_VIDEO_RESOLUTION_NO_HDMI,    // (i) ライブラリにてHDMIで出力していなかった場合
            DEVICE_MAN_RESULT_CPLD_VIDEO_RESOLUTION_INVALID,    // (i) ライブラリにて解像度情報が無効だった場合
            DEVICE_MAN_RESULT_CPLD_VIDEO_RESOLUTION_GET_FAILED, // (i) ライブラリにて解像度情報の取得に失敗した
            DEVICE_MAN_RESULT_CPLD_VERSION_8051_GET_FAILED,     // (i) ライブラリにて取得対象の8051のバージョン情報の取得に失敗した
            DEVICE_MAN_RESULT_CPLD_VERSION_CPLD_GET_FAILED,     // (i) ライブラリにて取得対象のCPLDの_バージョン情報の取得に失敗した
            DEVICE_MAN_RESULT_CPLD_VERSION_FPGA_GET_FAILED,     // (i) ライブラリにて取得対象のFPGAの_バージョン情報の取得に失敗した
            DEVICE_MAN_RESULT_CPLD_UNKNOWN_ERROR,               // (i) ライブラリの未定義のエラーが起こった
        }

        //------------------------------------------------------------------------
        //
        //  Device_Tの内容解説
        //
        //------------------------------------------------------------------------

        //  デバイスに関する情報

        private struct Device_T
        {
            /// <summary>
            /// Device_T is a struct, so changes must be made through the array element
            /// mCard[i].Device[j] or a ref to it; a local copy would be changed without touching
            /// the stored row.
            /// </summary>
            public int iBusNo;                                          // (i) バス番号
            public int iChipNo;                                         // (i) チップ番号
            public int iDMAErrorCounter;                                // (i) DMAエラーカウンター
            /// <summary>
            /// Set by the first click on the row's Setting button; until then
            /// MasterForm_SetScreenMode ignores mode changes for this device.
            /// </summary>
            public bool bIsLoaded;                                      // (i) リソースのロード状況
            /// <summary>
            /// Updated from every asynchronous event for this chip with the library's
            /// stream-running flag.
            /// </summary>
            public bool bIsOperating;                                   // (i) 動作状態

            public Label LblInfo;                                       // (i) 情報用ラベル
            public Button BtnSetting;                                   // (i) セッティングボタン
            public Button BtnStart;                                     // (i) スタートボタン
            public Button BtnStop;                                      // (i) ストップボタン
            public Button BtnReboot;                                    // (i) リブートボタン
            public CheckBox ChkBoxCapture;                              // (i) キャプチャチェックボックス
            public CheckBox ChkBoxPreview;                              // (i) プレビューチェックボックス
            public ComboBox CmbBoxVideoSource;                          // (i) ビデオソースコンボボックス

            /// <summary>
            /// Per-device player form created in MasterForm_Load; Start, Stop, Reboot, preview,
            /// snap and decoder options are all forwarded to it.
            /// </summary>
            public frmMain PlayerForm;                                  // (i) プレイヤーフォーム

            /// <summary>
            /// Last mode applied by MasterForm_SetScreenMode; the OperationContinue event checks it
            /// to avoid reapplying Processing.
            /// </summary>
            public frmMain.ScreenMode ScreenMode;                       // (i) 画面状態
        }

        // (i) トランスミッターに関する情報

        private struct Transmitter_T
        {
            /// <summary>
            /// Transmitter rows have only an info label and a video source combo; the combo is
            /// enabled the first time any device on the same card is loaded.
            /// </summary>
            public int iBusNo;                                          // (i) バス番号

            public Label LblInfo;                                       // (i) 情報用ラベル
            public ComboBox CmbBoxVideoSource;                          // (i) ビデオソースコンボボックス
        }

        //------------------------------------------------------------------------
        //
        //  インスタンス用変数定義
        //
        //------------------------------------------------------------------------
        private int miRowCounter = 1;

        /// <summary>
        /// Fixed array of APCMN_FD_MAX cards; only the first miInstalledCardNum entries are filled.
        /// </summary>
        private HDCapture_T[] mCard = new HDCapture_T[APCMN_FD_MAX];    // (i) 各デバイスの情報

        private int miCardListAddress = 0;
        /// <summary>
        /// Running count of devices across all cards, incremented once per device row in
        /// MasterForm_Load.
        /// </summary>
        private int miTotalChipCounter = 0;
        private int miInstalledCardNum = 0;

        /// <summary>
        /// Card and device index of the previewing device; -1 in either means none, and
        /// MasterForm_PreviewCheckBoxEnabled does nothing in that case.
        /// </summary>
        private int miPreviewCardIndex = -1;
        private int miPreviewDeviceIndex = -1;

        private string mstrFormTitle = "HDCapture64";

        //------------------------------------------------------------------------
        //
        //  コンストラクタ
        //
        //------------------------------------------------------------------------
        public MasterForm()
        {
            // Creates the designer controls; the device rows are added later in MasterForm_Load,
            // once the card list is known.
            InitializeComponent();
        }

        //------------------------------------------------------------------------
        //
        //  外部DLLの関数定義
        //
        //------------------------------------------------------------------------
        [DllImport("DeviceMan.dll", CharSet = CharSet.Ansi)]
        private static extern DeviceManResult_T DeviceManGetVersion(
            ref int ot_ipVerYear,
            ref int ot_ipVerMonth,
            ref int ot_ipVerDay
        );

        /// <summary>
        /// The caller passes a pointer to an int that receives the card count and a buffer for the
        /// CardList_T records; no capacity is passed, so MasterForm_Load allocates room for
        /// APCMN_FD_MAX records.
        /// </summary>
        [DllImport("DeviceMan.dll", CharSet = CharSet.Ansi)]
        private static extern DeviceManResult_T DeviceManGetCardList(
            IntPtr ot_ipCardNum,
            IntPtr ot_pCardList
        );

        /// <summary>
        /// Self-registration entry points of two filter DLLs; MasterForm_Load treats any non-zero
        /// return as a failed registration.
        /// </summary>
        [DllImport("DumpFile.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DumpFileDllRegisterServer();

        [DllImport("DumpFile.dll", EntryPoint = "DllUnRegisterServer")]
        public static extern int DumpFileDllUnRegisterServer();

        [DllImport("PushFileSource2.dll", EntryPoint = "DllRegisterServer")]
        public static extern int PushFileSource2DllRegisterServer();

        [DllImport("PushFileSource2.dll", EntryPoint = "DllUnRegisterServer")]
        public static extern int PushFileSource2DllUnRegisterServer();

        //------------------------------------------------------------------------
        //
        //  slave側のメッセージメソッド
        //
        //  対象：メッセージを必要とするフォーム
        //
        //  処理：マスター側に情報を表示する
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void MasterForm_DispMessage(int in_iChipNo, string in_strMessage)
        {
            // Prepends one line to the message box with a header that names the sender.
            string strChipNoHeader;

            // Empty messages are dropped so callers can pass a comment straight through without
            // checking it.
            if (in_strMessage == "")
                return;

            // Any negative chip number means the message comes from this form itself;
            // MasterForm_Load and the version checks pass -1.
            if (in_iChipNo < 0)
            {
                strChipNoHeader = "MasterForm: ";
            }
            else
            {
                // 255 is the chip number the video source handlers use for transmitter messages;
                // any other value is shown as a device number, for example 3 gives "Device 3: ".
                if (in_iChipNo == 255) strChipNoHeader = "TX: ";
                else strChipNoHeader = "Device " + in_iChipNo.ToString() + ": ";
            }

            // New text goes in front of the old, so the newest message is always the top line.
            RTxtBoxMessage.Text = strChipNoHeader + in_strMessage + "\n" + RTxtBoxMessage.Text;
        }

        //------------------------------------------------------------------------
        //
        //  slave側のプレビューチェックボックスの設定
        //
        //  対象：メインフォーム
        //
        //  処理：プレビュー中のデバイスが動作中ならプレビューチェックボックスを無効にする
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void MasterForm_PreviewCheckBoxEnabled(int in_iCardIndex, int in_iDeviceIndex)
        {
            // Disables every preview checkbox once the device that is previewing has been started,
            // judged by its Start button being disabled.
            int iCnt1, iCnt2;

            // Callers that could not find a device pass -1 indices; those calls return at once.
            if (in_iCardIndex < 0 || in_iDeviceIndex < 0)
                return;

            if (miPreviewCardIndex >= 0 && miPreviewDeviceIndex >= 0)
            {
                // A disabled Start button is used as the sign that the previewing device is
                // running (Processing, Operating, SeriousError or DeviceDisabled modes all disable
                // it).
                if (mCard[miPreviewCardIndex].Device[miPreviewDeviceIndex].BtnStart.Enabled == false)
                {
                    // The loop covers every device on every card, including the previewing one.
                    for (iCnt1 = 0; iCnt1 < miInstalledCardNum; iCnt1++)
                    {
                        for (iCnt2 = 0; iCnt2 < mCard[iCnt1].iDeviceNum; iCnt2++)
                        {
                            mCard[iCnt1].Device[iCnt2].ChkBoxPreview.Enabled = false;
                        }
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  slave側の画面モード設定
        //
        //  対象：デバイスごとのボタン
        //
        //  処理：画面モードに応じてボタンの有効無効を切り替える
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void MasterForm_SetScreenMode(int in_iChipNo, int in_iCardIndex, int in_iDeviceIndex, frmMain.ScreenMode in_Mode)
        {
            // 現在はロードしていない

            if (mCard[in_iCardIndex].Device[in_iDeviceIndex].bIsLoaded == false)
                return;

            // モードによるコントロールのエネーブルの振り分け

            switch (in_Mode)
            {
                // Only reached for a device whose Setting button has been clicked once; for other
                // devices the method returns earlier and the stored ScreenMode is left unchanged.
                // Idle allows Setting, Start and Reboot and blocks Stop.
                case frmMain.ScreenMode.Idle:
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnSetting.Enabled = true;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStart.Enabled = true;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStop.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnReboot.Enabled = true;
                    break;

                // Processing, Operating and SeriousError all give the same button set: only Stop
                // and Reboot are enabled.
                case frmMain.ScreenMode.Processing:
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnSetting.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStart.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStop.Enabled = true;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnReboot.Enabled = true;
                    break;

                case frmMain.ScreenMode.Operating:
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnSetting.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStart.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStop.Enabled = true;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnReboot.Enabled = true;
                    break;

                case frmMain.ScreenMode.SeriousError:
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnSetting.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStart.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStop.Enabled = true;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnReboot.Enabled = true;
                    break;

                // DeviceDisabled turns off all four buttons of the row.
                case frmMain.ScreenMode.DeviceDisabled:
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnSetting.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStart.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnStop.Enabled = false;
                    mCard[in_iCardIndex].Device[in_iDeviceIndex].BtnReboot.Enabled = false;
                    break;

                // An unknown mode only logs a message; no button changes, but the mode is still
                // stored below.
                default:
                    MasterForm_DispMessage(in_iChipNo, "Unknown screen mode.");
                    break;
            }

            // 画面モードを更新する

            mCard[in_iCardIndex].Device[in_iDeviceIndex].ScreenMode = in_Mode;
        }

        //------------------------------------------------------------------------
        //
        //  slave側のmb86H55rebDllのイベントハンドラ
        //
        //  対象：ライブラリ
        //
        //  処理：非同期発生したイベントをNotifyMessageを通したあと、ここに流れてくる
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void MasterForm_mb86h55rebEventHandler(int in_iChipNo, ref Message in_Msg, Mb86H55reb.AsyncEventResult in_Result, string in_strComment, bool in_bIsStreamRunning)
        {
            // Entry point for asynchronous results raised by each player form; it finds the row by
            // chip number and then maps the result to a message and a screen mode.
            int iCardCnt = 0;
            int iDevCnt = 0;
            int iCardIndex = -1;
            int iDeviceIndex = -1;

            //------------------------------------------------------------
            //  デバイス検索
            //------------------------------------------------------------
            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                // The inner break leaves only the device loop, so the card loop checks iCardIndex
                // to stop as well.
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].iChipNo == in_iChipNo)
                    {
                        iCardIndex = iCardCnt;
                        iDeviceIndex = iDevCnt;
                        // The running flag is stored as soon as the chip is found, before the
                        // result is handled.
                        mCard[iCardIndex].Device[iDeviceIndex].bIsOperating = in_bIsStreamRunning;
                        break;
                    }
                }

                // チップ番号が見つかった

                if (iCardIndex != -1)
                {
                    break;
                }
            }

            // Every result is logged; only some of them change the row's buttons, and AutoStop,
            // Stop and Warning leave the screen mode as it was.
            switch (in_Result)
            {
                case Mb86H55reb.AsyncEventResult.OperationComplete:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    // A completed operation moves the row to Operating only when the stream is
                    // still running; otherwise only the comment is logged.
                    if (in_bIsStreamRunning == true)
                    {
                        //--------------------------------------------
                        //  起動完了
                        //--------------------------------------------
                        MasterForm_SetScreenMode(in_iChipNo, iCardIndex, iDeviceIndex, frmMain.ScreenMode.Operating);
                    }
                    break;

                case Mb86H55reb.AsyncEventResult.OperationCompleteAutoStop:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    break;

                // A cancel returns the row to Idle so Setting and Start become available again.
                case Mb86H55reb.AsyncEventResult.OperationCancel:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    MasterForm_SetScreenMode(in_iChipNo, iCardIndex, iDeviceIndex, frmMain.ScreenMode.Idle);
                    break;

                case Mb86H55reb.AsyncEventResult.SeriousError:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    MasterForm_SetScreenMode(in_iChipNo, iCardIndex, iDeviceIndex, frmMain.ScreenMode.SeriousError);
                    break;

                case Mb86H55reb.AsyncEventResult.Warning:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    break;

                // Continue events can arrive repeatedly; the mode check sets Processing only the
                // first time.
                case Mb86H55reb.AsyncEventResult.OperationContinue:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    if(mCard[iCardIndex].Device[iDeviceIndex].ScreenMode != frmMain.ScreenMode.Processing)        
                    {
                        MasterForm_SetScreenMode(in_iChipNo, iCardIndex, iDeviceIndex, frmMain.ScreenMode.Processing);
                    }
                    break;

                case Mb86H55reb.AsyncEventResult.OperationCompleteStop:
                    MasterForm_DispMessage(in_iChipNo, in_strComment);
                    break;
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：フォームロード
        //
        //  対象：メインフォーム
        //
        //  処理：カード一覧を取得し、CPLDライブラリとフィルタを準備して、デバイスとトランスミッターの行を並べる
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void MasterForm_Load(object sender, EventArgs e)
        {
            // Startup sequence: log both library versions, fetch the card list, initialize the
            // CPLD library, register the filters, then build one row per device and per
            // transmitter.
            int iYear = 0, iMonth = 0, iDay = 0;
            int iCardCnt, iDevCnt;
            // With the field sizes of CardList_T this is 4128 bytes, so the list buffer below is
            // 4128 × 8 = 33024 bytes of unmanaged memory.
            int iCardSize = Marshal.SizeOf(typeof(CardList_T));
            IntPtr ipCardNum = Marshal.AllocHGlobal(sizeof(int));
            IntPtr ipCardList = Marshal.AllocHGlobal(iCardSize * APCMN_FD_MAX);

            // Version lookups only log when they succeed; a failure here does not stop startup.
            if (DeviceManGetVersion(ref iYear, ref iMonth, ref iDay) == DeviceManResult_T.DEVICE_MAN_RESULT_SUCCESS)
                MasterForm_DispMessage(-1, "DeviceMan version " + iYear + "/" + iMonth + "/" + iDay);
            if (frmMain.CPLDManGetVersion(ref iYear, ref iMonth, ref iDay) == frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                MasterForm_DispMessage(-1, "CPLDMan version " + iYear + "/" + iMonth + "/" + iDay);

            // The finally block frees both unmanaged buffers on every path, including the early
            // return when no card is found.
            try
            {
                // The count is zeroed before the call so the value read back is defined even if
                // the native side does not write it.
                Marshal.WriteInt32(ipCardNum, 0);
                if (DeviceManGetCardList(ipCardNum, ipCardList) != DeviceManResult_T.DEVICE_MAN_RESULT_SUCCESS)
                {
                    MasterForm_DispMessage(-1, "No card was found.");
                    return;
                }
                // The reported count is clamped to APCMN_FD_MAX, the number of records the buffer
                // and mCard can hold; for example a reported 10 becomes 8.
                miInstalledCardNum = Math.Min(Marshal.ReadInt32(ipCardNum), APCMN_FD_MAX);

                // CPLD initialization and filter registration failures are only logged; rows are
                // still built.
                if (frmMain.CPLDManInitialize() != frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                    MasterForm_DispMessage(-1, "CPLD library initialize failed!!");
                // The || short-circuits, so if the first registration fails the second DLL is not
                // registered.
                if (DumpFileDllRegisterServer() != 0 || PushFileSource2DllRegisterServer() != 0)
                    MasterForm_DispMessage(-1, "Filter register failed!!");

                for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
                {
                    // Record n starts at the buffer address plus n × iCardSize; the address is
                    // computed as a 64-bit value so it is right in a 64-bit process.
                    CardList_T card = (CardList_T)Marshal.PtrToStructure(new IntPtr(ipCardList.ToInt64() + iCardSize * iCardCnt), typeof(CardList_T));

                    mCard[iCardCnt].iCategory = card.iCategory;
                    mCard[iCardCnt].iBusNo = card.iBusNo;
                    mCard[iCardCnt].iDeviceNum = card.iDeviceNum;
                    mCard[iCardCnt].iTransmitterNum = card.iTransmitterNum;
                    mCard[iCardCnt].Device = new Device_T[card.iDeviceNum];
                    mCard[iCardCnt].Transmitter = new Transmitter_T[card.iTransmitterNum];

                    // Each card's bus is opened separately; a failed open is logged and the card's
                    // rows are still created.
                    if (frmMain.CPLDManOpen(card.iBusNo) != frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                        MasterForm_DispMessage(-1, "CPLD open failed!! (Bus " + card.iBusNo + ")");

                    for (iDevCnt = 0; iDevCnt < card.iDeviceNum; iDevCnt++)
                    {
                        mCard[iCardCnt].Device[iDevCnt].iBusNo = card.iBusNo;
                        mCard[iCardCnt].Device[iDevCnt].iChipNo = card.iDeviceNo[iDevCnt];
                        // Rows start in Idle, but the buttons stay disabled until the first
                        // Setting click, because MasterForm_SetScreenMode ignores devices that are
                        // not loaded.
                        mCard[iCardCnt].Device[iDevCnt].ScreenMode = frmMain.ScreenMode.Idle;
                        // The row is built through a ref to the array element so the controls are
                        // stored in mCard and not in a copy.
                        MasterForm_AddDeviceRow(ref mCard[iCardCnt].Device[iDevCnt], InfoString(card.cDeviceInfo, iDevCnt));
                        // Each player form draws into the hidden PnlCanvasDummy panel and receives
                        // the chip number, bus and category of its device.
                        mCard[iCardCnt].Device[iDevCnt].PlayerForm = new frmMain(card.iDeviceNo[iDevCnt], card.iBusNo, ref PnlCanvasDummy, false, card.iCategory);
                        // Routes this player's asynchronous results to
                        // MasterForm_mb86h55rebEventHandler.
                        mCard[iCardCnt].Device[iDevCnt].PlayerForm.mb86h55rebEventHandler += new frmMain.Mb86H55rebEventHandler(MasterForm_mb86h55rebEventHandler);
                        miTotalChipCounter++;
                    }
                    // Transmitter rows come after the device rows of the same card and share the
                    // same row counter, so all rows stack in one column order.
                    for (iDevCnt = 0; iDevCnt < card.iTransmitterNum; iDevCnt++)
                    {
                        mCard[iCardCnt].Transmitter[iDevCnt].iBusNo = card.iBusNo;
                        mCard[iCardCnt].Transmitter[iDevCnt].LblInfo = NewRowLabel(InfoString(card.cTransmitterInfo, iDevCnt));
                        mCard[iCardCnt].Transmitter[iDevCnt].CmbBoxVideoSource = NewRowVideoSource();
                        miRowCounter++;
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ipCardList);
                Marshal.FreeHGlobal(ipCardNum);
            }
        }

        // デバイス1行分のコントロールを並べる
        private void MasterForm_AddDeviceRow(ref Device_T io_Device, string in_strInfo)
        {
            // Builds one device row at the current miRowCounter position; each control's column
            // comes from the header label it is aligned to.
            io_Device.LblInfo = NewRowLabel(in_strInfo);
            io_Device.CmbBoxVideoSource = NewRowVideoSource();
            // The capture box starts checked and the preview box unchecked; both follow their
            // header's visibility, which the designer sets to hidden.
            io_Device.ChkBoxCapture = NewRowControl(new CheckBox(), LblCapture, 40);
            io_Device.ChkBoxCapture.Checked = true;
            io_Device.ChkBoxCapture.Visible = LblCapture.Visible;
            io_Device.ChkBoxCapture.CheckedChanged += new EventHandler(ChkBoxCapture_CheckedChanged);
            io_Device.ChkBoxPreview = NewRowControl(new CheckBox(), LblPreview, 40);
            io_Device.ChkBoxPreview.Visible = LblPreview.Visible;
            io_Device.ChkBoxPreview.CheckedChanged += new EventHandler(ChkBoxPreview_CheckedChanged);
            io_Device.BtnSetting = NewRowButton("Setting", LblSetting, 0, BtnSetting_Click);
            // Setting is the only control enabled at first; Start, Stop and Reboot are created
            // disabled by NewRowButton, and Start and Reboot are enabled on the first Setting
            // click.
            io_Device.BtnSetting.Enabled = true;
            io_Device.BtnStart = NewRowButton("Start", LblOperation, 0, BtnStart_Click);
            // Start, Stop and Reboot sit in columns 0, 1 and 2 under the Operation header.
            io_Device.BtnStop = NewRowButton("Stop", LblOperation, 1, BtnStop_Click);
            io_Device.BtnReboot = NewRowButton("Reboot", LblOperation, 2, BtnReboot_Click);
            // Advancing the counter moves the next row 35 pixels down.
            miRowCounter++;
        }

        private Label NewRowLabel(string in_strInfo)
        {
            // The label fills the space up to the video source column; with the designer values
            // that is 230 - 9 - 5 = 216 pixels, and AutoEllipsis shortens text that does not fit.
            Label lbl = NewRowControl(new Label(), LblDeviceInfo, LblVideoSource.Left - LblDeviceInfo.Left - DISTANCE_INNER);
            lbl.Text = in_strInfo;
            lbl.AutoEllipsis = true;
            return lbl;
        }

        private ComboBox NewRowVideoSource()
        {
            // With the designer values the combo is 478 - 230 - 15 = 233 pixels wide.
            ComboBox cmb = NewRowControl(new ComboBox(), LblVideoSource, LblCapture.Left - LblVideoSource.Left - DISTANCE_OUTER);
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            // Four fixed entries; their index is what gets written to or read from the CPLD
            // functions, after the category mapping used for transmitters.
            cmb.Items.AddRange(new object[] { "Source 0", "Source 1", "Source 2", "Source 3" });
            // Starts disabled and with no selection; BtnSetting_Click enables it and selects the
            // source read from the card.
            cmb.Enabled = false;
            cmb.SelectedIndexChanged += new EventHandler(CmbBoxVideoSource_SelectedIndexChanged);
            return cmb;
        }

        private Button NewRowButton(string in_strText, Label in_Header, int in_iColumn, EventHandler in_Click)
        {
            // Setting fills the space up to the Operation column (750 - 648 - 5 = 97 pixels); the
            // three operation buttons split the space from the Operation column to the panel's
            // right edge less the outer gap, ((12 + 958) - 15 - 750) / 3 - 5 = 68 - 5 = 63 pixels
            // with integer division.
            int iWidth = (in_Header == LblSetting) ? LblOperation.Left - LblSetting.Left - DISTANCE_INNER
                : (PnlDeviceSetting.Right - DISTANCE_OUTER - LblOperation.Left) / 3 - DISTANCE_INNER;
            Button btn = NewRowControl(new Button(), in_Header, iWidth);
            // Each column is shifted by one button width plus the inner gap; with a 63-pixel
            // width, Start is at 738, Stop at 806 and Reboot at 874 inside the panel.
            btn.Left += in_iColumn * (btn.Width + DISTANCE_INNER);
            btn.Text = in_strText;
            btn.Enabled = false;
            btn.Click += in_Click;
            return btn;
        }

        // 見出しラベルの列に合わせて、現在の行にコントロールを置く
        private T NewRowControl<T>(T in_Control, Label in_Header, int in_iWidth) where T : Control
        {
            // Header labels are positioned in the group box while rows go inside PnlDeviceSetting,
            // so the panel's left offset is subtracted; for example a header at 230 maps to 230 -
            // 12 = 218.
            in_Control.Left = in_Header.Left - PnlDeviceSetting.Left;
            // Rows are 30 pixels high with a 5-pixel gap: row 1 is at 5, row 2 at 40, row 3 at 75,
            // and so on; the panel's AutoScroll handles rows past its height.
            in_Control.Top = DISTANCE_INNER + (miRowCounter - 1) * (30 + DISTANCE_INNER);
            in_Control.Width = in_iWidth;
            in_Control.Height = 30;
            PnlDeviceSetting.Controls.Add(in_Control);
            return in_Control;
        }

        /// <summary>
        /// Returns slot in_iIndex of a packed info buffer as text: it reads from index × 256 up to
        /// the first NUL within that slot.
        /// </summary>
        private static string InfoString(sbyte[] in_cInfo, int in_iIndex)
        {
            // sbyte[] and byte[] share an element size, so the runtime lets the array be
            // reinterpreted as byte[] through an Array cast.
            byte[] buf = (byte[])(Array)in_cInfo;
            // IndexOf limits the NUL search to the slot; for slot 2 it searches bytes 512 to 767,
            // and a NUL at 520 gives a length of 8.
            int iLen = Array.IndexOf(buf, (byte)0, in_iIndex * DEVICE_STRING_BUFFER_MAX, DEVICE_STRING_BUFFER_MAX) - in_iIndex * DEVICE_STRING_BUFFER_MAX;
            // With no NUL inside the slot, IndexOf returns -1, the difference is negative, and the
            // whole 256-byte slot is used.
            if (iLen < 0) iLen = DEVICE_STRING_BUFFER_MAX;
            // Bytes are decoded with Encoding.Default, the system ANSI code page on .NET
            // Framework, matching the ANSI strings of the native library.
            return System.Text.Encoding.Default.GetString(buf, in_iIndex * DEVICE_STRING_BUFFER_MAX, iLen);
        }

        //------------------------------------------------------------------------
        //
        //  イベント：フォームクローズ直前
        //
        //  対象：メインフォーム
        //
        //  処理：アプリケーション終了の処理
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void MasterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int iCardCnt = 0;
            int iDevCnt = 0;

            // 各カードのクローズを行う

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                // Every bus opened in MasterForm_Load is closed, then the library is
                // uninitialized, before the player forms are told to close.
                frmMain.CPLDManClose(mCard[iCardCnt].iBusNo);
            }

            frmMain.CPLDManUninitialize();

            // 各デバイスのフォームを閉じる

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    // Each player form is shut down through MasterFormClose rather than by closing
                    // it directly.
                    mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormClose();
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：メッセージクリアボタン
        //
        //  対象：メッセージテキストボックスの内容を消去するボタンの処理
        //
        //  処理：メッセージテキストボックスの内容を消去する
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void BtnMessageClear_Click(object sender, EventArgs e)
        {
            // Clears all logged lines; the header prefixes are lost too, since they are part of
            // each line's text.
            RTxtBoxMessage.Clear();
        }

        //------------------------------------------------------------------------
        //
        //  イベント：ビデオソースコンボボックス変更イベント
        //
        //  対象：ビデオソースコンボボックス
        //
        //  処理：ビデオソースを変更する
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void CmbBoxVideoSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handles both device and transmitter combos: the sender is matched against each
            // card's device combos first, then its transmitter combos, and the first match
            // returns.
            int iCardCnt = 0;
            int iDevCnt = 0;
            int iSel = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    // This also fires when BtnSetting_Click sets SelectedIndex from the value just
                    // read, so that read is written back to the card once.
                    if (mCard[iCardCnt].Device[iDevCnt].CmbBoxVideoSource == (ComboBox)sender)
                    {
                        iSel = mCard[iCardCnt].Device[iDevCnt].CmbBoxVideoSource.SelectedIndex;
                        // The device's index within its card, not its chip number, selects the
                        // codec on the bus.
                        if (frmMain.CPLDManCodecVideoSrcSet(mCard[iCardCnt].iBusNo, iDevCnt, iSel) != frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                        {
                            MasterForm_DispMessage(mCard[iCardCnt].Device[iDevCnt].iChipNo, "Codec video source set failed!!");
                        }
                        return;
                    }
                }
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iTransmitterNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Transmitter[iDevCnt].CmbBoxVideoSource == (ComboBox)sender)
                    {
                        iSel = mCard[iCardCnt].Transmitter[iDevCnt].CmbBoxVideoSource.SelectedIndex;

                        frmMain.CPLDManResult_T iResult;

                        // Transmitter combo indexes map to hardware values per card category: for
                        // the first three categories entries 2 and 3 become 4 and 5, entries 0 and
                        // 1 pass through; category 12366 passes every index through; other
                        // categories are reported as failures without calling the library.
                        switch (mCard[iCardCnt].iCategory)
                        {
                            case 12334:
                            case 16430:
                            case 20526:
                                if (iSel == 2) iResult = frmMain.CPLDManTXVideoSrcSet(mCard[iCardCnt].iBusNo, iDevCnt, 4);
                                else if (iSel == 3) iResult = frmMain.CPLDManTXVideoSrcSet(mCard[iCardCnt].iBusNo, iDevCnt, 5);
                                else iResult = frmMain.CPLDManTXVideoSrcSet(mCard[iCardCnt].iBusNo, iDevCnt, iSel);
                                break;

                            case 12366:
                                iResult = frmMain.CPLDManTXVideoSrcSet(mCard[iCardCnt].iBusNo, iDevCnt, iSel);
                                break;

                            default:
                                iResult = frmMain.CPLDManResult_T.CPLD_RESULT_VIDEO_SOURCE_SET_FAILED;
                                break;
                        }

                        if (iResult != frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                        {
                            // Transmitter messages use chip number 255 so they get the "TX: "
                            // header.
                            MasterForm_DispMessage(255, "TX video source set failed!!");
                        }
                        return;
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：キャプチャーチェックボックス変更イベント
        //
        //  対象：キャプチャチェックボックス
        //
        //  処理： なし
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void ChkBoxCapture_CheckedChanged(object sender, EventArgs e)
        {
            // Finds the card and device of the capture checkbox that changed; the capture state
            // itself is read later, when Start is clicked.
            int iCardCnt = 0;
            int iDevCnt = 0;

            int iCardIndex = -1;
            int iDeviceIndex = -1;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].ChkBoxCapture == (CheckBox)sender)
                    {
                        iCardIndex = iCardCnt;
                        iDeviceIndex = iDevCnt;
                        // Leaves only the device loop; the card loop stops on its own check of
                        // iCardIndex.
                        break;
                    }
                }

                // チップ番号が見つかった

                if (iCardIndex != -1)
                {
                    break;
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：プレビューチェックボックス変更イベント
        //
        //  対象：プレビューチェックボックス
        //
        //  処理：該当デバイスのプレビュービットレート制限を解除する
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void ChkBoxPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Finds the device whose preview checkbox changed and forwards the change to its
            // player form.
            int iCardCnt = 0;
            int iDevCnt = 0;

            int iCardIndex = -1;
            int iDeviceIndex = -1;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].ChkBoxPreview == (CheckBox)sender)
                    {
                        iCardIndex = iCardCnt;
                        iDeviceIndex = iDevCnt;
                        break;
                    }
                }

                // チップ番号が見つかった

                if (iCardIndex != -1)
                {
                    break;
                }
            }

            // MasterFormPreviewBitrateLimit is called with false whether the box was checked or
            // unchecked.
            mCard[iCardIndex].Device[iDeviceIndex].PlayerForm.MasterFormPreviewBitrateLimit(false);
        }

        //------------------------------------------------------------------------
        //
        //  イベント：セッティングボタン
        //
        //  対象：セッティングを必要とするボタン
        //
        //  処理：フォームの表示非表示を切り替える
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void BtnSetting_Click(object sender, EventArgs e)
        {
            // The Setting button toggles the player form's visibility on every click; the first
            // click on a row also loads it, enabling its controls and reading the current video
            // sources.
            int iCardCnt = 0;
            int iDevCnt = 0;
            int iSel = 0;
            int iCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].BtnSetting == (Button)sender)
                    {
                        mCard[iCardCnt].Device[iDevCnt].PlayerForm.Visible = !mCard[iCardCnt].Device[iDevCnt].PlayerForm.Visible;

                        // bIsLoaded makes the setup below run once per device; later clicks only
                        // show or hide the form.
                        if (mCard[iCardCnt].Device[iDevCnt].bIsLoaded == false)
                        {
                            mCard[iCardCnt].Device[iDevCnt].CmbBoxVideoSource.Enabled = true;
                            mCard[iCardCnt].Device[iDevCnt].BtnStart.Enabled = true;
                            mCard[iCardCnt].Device[iDevCnt].BtnReboot.Enabled = true;
                            mCard[iCardCnt].Device[iDevCnt].bIsLoaded = true;
                            // Only the four listed categories read the codec source; for other
                            // categories the combo is enabled but left with no selection.
                            switch (mCard[iCardCnt].iCategory)
                            {
                                case 12334:
                                case 12366:
                                case 16430:
                                case 20526:
                                    if (frmMain.CPLDManCodecVideoSrcGet(mCard[iCardCnt].iBusNo, iDevCnt, ref iSel) != frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                                    {
                                        MasterForm_DispMessage(mCard[iCardCnt].Device[iDevCnt].iChipNo, "Codec video source get failed!!");
                                        mCard[iCardCnt].Device[iDevCnt].CmbBoxVideoSource.Enabled = false;
                                    }
                                    else
                                    {
                                        // Setting SelectedIndex fires
                                        // CmbBoxVideoSource_SelectedIndexChanged, which writes the
                                        // same source back to the card.
                                        mCard[iCardCnt].Device[iDevCnt].CmbBoxVideoSource.SelectedIndex = iSel;
                                    }
                                    break;
                            }
                            // Transmitter combos belong to the card, so only the first device of a
                            // card to load enables them; if the read fails the combo is disabled
                            // again, and the next device loaded on that card retries.
                            for (iCnt = 0; iCnt < mCard[iCardCnt].iTransmitterNum; iCnt++)
                            {
                                if (mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.Enabled == false)
                                {
                                    mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.Enabled = true;
                                    if (frmMain.CPLDManTXVideoSrcGet(mCard[iCardCnt].iBusNo, iCnt, ref iSel) != frmMain.CPLDManResult_T.CPLD_RESULT_SUCCESS)
                                    {
                                        MasterForm_DispMessage(255, "TX video source get failed!!");
                                        mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.Enabled = false;
                                    }
                                    else
                                    {
                                        switch (mCard[iCardCnt].iCategory)
                                        {
                                            case 12334:
                                            case 16430:
                                            case 20526:
                                                // Reverse of the mapping in the set handler:
                                                // hardware 4 and 5 show as entries 2 and 3, so
                                                // reading 4 selects entry 2, and the set handler
                                                // turns 2 back into 4.
                                                if (iSel == 4) mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.SelectedIndex = 2;
                                                else if (iSel == 5) mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.SelectedIndex = 3;
                                                else mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.SelectedIndex = iSel;
                                                break;
                                            case 12366:
                                                mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.SelectedIndex = iSel;
                                                break;
                                            // Unknown categories get the same failure message as a
                                            // failed read and leave the combo disabled.
                                            default:
                                                MasterForm_DispMessage(255, "TX video source get failed!!");
                                                mCard[iCardCnt].Transmitter[iCnt].CmbBoxVideoSource.Enabled = false;
                                                break;
                                        }
                                    }
                                }
                            }
                        }

                        return;
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：スタートボタン
        //
        //  対象：スタートボタン
        //
        //  処理：開始する
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void BtnStart_Click(object sender, EventArgs e)
        {
            // Starts the device whose Start button was clicked, passing the row's capture and
            // preview checkbox states to its player form; the button states then follow the
            // asynchronous events.
            int iCardCnt = 0;
            int iDevCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].BtnStart == (Button)sender)
                    {
                        mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormStart(mCard[iCardCnt].Device[iDevCnt].ChkBoxCapture.Checked, mCard[iCardCnt].Device[iDevCnt].ChkBoxPreview.Checked);
                        return;
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：ストップボタン
        //
        //  対象：ストップボタン
        //
        //  処理：ストップするの処理
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void BtnStop_Click(object sender, EventArgs e)
        {
            // Stops the device whose Stop button was clicked; Idle or another mode is applied
            // later when the player form reports the result.
            int iCardCnt = 0;
            int iDevCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].BtnStop == (Button)sender)
                    {
                        mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormStop();
                        return;
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：リブートボタン
        //
        //  対象：リブートボタン
        //
        //  処理：リブートする
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void BtnReboot_Click(object sender, EventArgs e)
        {
            // Reboots the device whose Reboot button was clicked through its player form.
            int iCardCnt = 0;
            int iDevCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].BtnReboot == (Button)sender)
                    {
                        mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormReboot();
                        return;
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：スナップボタン
        //
        //  対象：スナップボタン
        //
        //  処理：スナップショットを取得する
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void BtnSnap_Click(object sender, EventArgs e)
        {
            // Snaps from the first device, in card then device order, whose preview box is
            // checked; the method returns after that device whether or not the snap was taken.
            int iCardCnt = 0;
            int iDevCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    if (mCard[iCardCnt].Device[iDevCnt].ChkBoxPreview.Checked == true)
                    {
                        // The snap is taken only when the player reports operation type 0; for any
                        // other type a message is logged and nothing is captured.
                        if (mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormOperationType() == 0)
                        {
                            BtnSnap.Enabled = false;
                            mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormDirectShowSnap();
                            // Pending window messages are processed while the button is still
                            // disabled, so clicks queued during the snap are dropped before it is
                            // enabled again.
                            Application.DoEvents();
                            BtnSnap.Enabled = true;
                        }
                        else
                            MasterForm_DispMessage(mCard[iCardCnt].Device[iDevCnt].iChipNo, "Snapping only works on enocding with preview mode.");
                        return;
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        //
        //  イベント：Intel MediaSDK(H.264)チェックボックス変更イベント
        //
        //  対象：Intel MediaSDK(H.264)チェックボックス 
        //
        //  処理：全デバイスのデコーダ設定を切り替える
        //
        //  戻り値：なし
        //
        //  備考：
        //
        //------------------------------------------------------------------------
        private void ChkBoxIntelMediaSDKH264Decoder_CheckedChanged(object sender, EventArgs e)
        {
            // Sends the decoder checkbox state to every player form; the designer sets Checked
            // before attaching this handler, so only later changes are sent.
            int iCardCnt = 0;
            int iDevCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormEnableIntelMediaSDKH264Decoder(((CheckBox)sender).Checked);
                }
            }
        }

        /// <summary>
        /// Sends the TBC checkbox state to every player form; as with the decoder box, the initial
        /// checked state is set before the handler is attached and is not sent at startup.
        /// </summary>
        private void checkBoxTBCenable_CheckedChanged(object sender, EventArgs e)
        {
            int iCardCnt = 0;
            int iDevCnt = 0;

            for (iCardCnt = 0; iCardCnt < miInstalledCardNum; iCardCnt++)
            {
                for (iDevCnt = 0; iDevCnt < mCard[iCardCnt].iDeviceNum; iDevCnt++)
                {
                    mCard[iCardCnt].Device[iDevCnt].PlayerForm.MasterFormEnableTBC(((CheckBox)sender).Checked);
                }
            }
        }
    }
}
