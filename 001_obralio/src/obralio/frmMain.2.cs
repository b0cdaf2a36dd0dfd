using System;
using System.Windows.Forms;
using Mb86H55rebDll;
using obralio.Properties;

namespace obralio
{
    public partial class frmMain : Form
    {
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

        public enum ScreenMode
        {
            Idle = 0,
            Processing,
            Operating,
            SeriousError,
            DeviceDisabled,
        }


        public delegate void Mb86H55rebEventHandler(int in_iChipNo, ref Message in_Msg, Mb86H55reb.AsyncEventResult in_Result, string in_strComment, bool in_bIsStreamRunning);

        //H.264 audio format
        private struct DataSrcAndVal
        {
            public DataSrcAndVal(string[] argDataSrc, int[] argVals)
            {
                DataSrc = argDataSrc;
                Vals = argVals;
            }

            public string[] DataSrc;
            public int[] Vals;
        };

        #region Private methods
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
                switch (mb86h55reb.h264VideoFormat)
                {
                        //NORBETRA-H56 integrated board
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAVideo_1920x1080:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            switch (mb86h55reb.h264VideoFrame)
                            {
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAVideoFrame_1080p60:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAVideoFrame_1080p59_94:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAVideoFrame_1080p50:
                                    for (i = 6000; i <= 30000; i += 2000)
                                    {
                                        CmbBoxCBR.Items.Add(i);
                                        CmbBoxVBRAvg.Items.Add(i);
                                        CmbBoxVBRPeak.Items.Add(i);
                                    }
                                    break;
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAVideoFrame_1080i60:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAVideoFrame_1080i59_94:
                                case Mb86H55reb.NORBETRAVideoFrameEnum.NORBETRAVideoFrame_1080i50:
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
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAVideo_1440x1080:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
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
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAVideo_1280x720:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
                            for (i = 4000; i <= 24000; i += 2000)
                            {
                                CmbBoxCBR.Items.Add(i);
                                CmbBoxVBRAvg.Items.Add(i);
                                CmbBoxVBRPeak.Items.Add(i);
                            }
                        }
                        break;
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAVideo_720x480:
                    case Mb86H55reb.NORBETRAVideoFormatEnum.NORBETRAVideo_720x576:
                        {
                            CmbBoxCBR.Items.Clear();
                            CmbBoxVBRAvg.Items.Clear();
                            CmbBoxVBRPeak.Items.Clear();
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
                            CmbBoxCBR.Items.Add(6000.ToString());
                            CmbBoxVBRAvg.Items.Add(6000.ToString());
                            CmbBoxVBRPeak.Items.Add(6000.ToString());
                            CmbBoxVBRPeak.Items.Add(8000.ToString());
                            CmbBoxVBRPeak.Items.Add(10000.ToString());
                        }
                        break;
                }
            }
            CmbBoxCBR.SelectedIndex = 0;
            CmbBoxVBRAvg.SelectedIndex = 0;
            CmbBoxVBRPeak.SelectedIndex = 2;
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
            mbEnableIntelMediaSDKH264Decoder = in_bFlag;
            mb86h55reb.EnableIntelMediaSDKH264Decoder(in_bFlag);
        }

        public void MasterFormEnableTBC(bool in_bFlag)
        {
            if (in_bFlag == true)
                miEnableTBC = 1;
            else
                miEnableTBC = 0;
        }
        #endregion
    }
}
