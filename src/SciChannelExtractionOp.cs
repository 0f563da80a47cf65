using HalconDotNet;
namespace MELVANIA
{
    /// <summary>
    /// Channel extraction for SciChannelExcOpDlg.Execute. Each method returns 0 on success and -1
    /// when the input is not a three-channel image; a channel outside the mode's list is handed to
    /// HALCON, which throws a HalconException.
    /// </summary>
    public class SciChannelExtractionOp
    {
        //RGB通道 0红色 1绿色 2蓝色 3RGB转换(转灰度)
        public int ChannelExRGB(HObject image, int channel, out HObject reImage)
        {
            HOperatorSet.GenEmptyObj(out reImage);
            if (!IsColorImage(image))
            {
                return -1;
            }
            reImage.Dispose();
            if (channel == 3)
            {
                HOperatorSet.Rgb1ToGray(image, out reImage);
            }
            else
            {
                HOperatorSet.AccessChannel(image, out reImage, channel + 1);
            }
            return 0;
        }

        //HSL通道 0色调 1亮度 2饱和度 (HALCON的'hls'顺序)
        public int ChannelExHSL(HObject image, int channel, out HObject reImage)
        {
            return ChannelExColorSpace(image, "hls", channel, out reImage);
        }

        //HSV通道 明度
        public int ChannelExHSV(HObject image, out HObject reImage)
        {
            return ChannelExColorSpace(image, "hsv", 2, out reImage);
        }

        //HSI通道 强度
        public int ChannelExHSI(HObject image, out HObject reImage)
        {
            return ChannelExColorSpace(image, "hsi", 2, out reImage);
        }

        //转换颜色空间后取出第channel个通道(从0开始)
        private int ChannelExColorSpace(HObject image, string colorSpace, int channel, out HObject reImage)
        {
            HOperatorSet.GenEmptyObj(out reImage);
            if (!IsColorImage(image))
            {
                return -1;
            }
            HObject red, green, blue, image1, image2, image3, transImage;
            HOperatorSet.Decompose3(image, out red, out green, out blue);
            HOperatorSet.TransFromRgb(red, green, blue, out image1, out image2, out image3, colorSpace);
            HOperatorSet.Compose3(image1, image2, image3, out transImage);
            red.Dispose();
            green.Dispose();
            blue.Dispose();
            image1.Dispose();
            image2.Dispose();
            image3.Dispose();
            reImage.Dispose();
            HOperatorSet.AccessChannel(transImage, out reImage, channel + 1);
            transImage.Dispose();
            return 0;
        }

        private bool IsColorImage(HObject image)
        {
            HTuple channels;
            HOperatorSet.CountChannels(image, out channels);
            return channels.I == 3;
        }
    }
}
