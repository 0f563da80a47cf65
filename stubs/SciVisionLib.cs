// Stand-in for the SciVision image window library (SciVisionLib), a renderer that is not to be
// had here. It shows the image in the control whose handle it is given and copies pixels for
// real; toolbar, overlay and pen calls do nothing, and ROIs are only kept to be handed back.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HalconDotNet;

namespace SciVisionLib
{
    public enum ToolbarButtonEnum { sci_HRoi, sci_Rect2Roi, sci_Zoom, sci_Pan }

    public enum RoiTypeEnum { sci_None, sci_RRect2 }

    public enum _SCI_IMAGE_CONVERT_TYPE { sci_Convert_Fast }

    /// <summary>Messages the image window sends to the control it lives in.</summary>
    public enum UserMessage
    {
        WM_SCI_ROI_GET = 0x0464,
        WM_SCI_TOOL_MOUSE_DOWN = 0x046C,
    }

    /// <summary>An image of width x height bytes in one or three planes.</summary>
    public class SciImageX
    {
        internal byte[][] Planes;
        internal int Width, Height;
    }

    public class SciImageOperationX
    {
        /// <summary>Copies height x width bytes from the address into image as one plane.</summary>
        public void ImageConvert(long address, SciImageX image, int height, int width, int bits, int convertType)
        {
            byte[] plane = new byte[height * width];
            Marshal.Copy(new IntPtr(address), plane, 0, plane.Length);
            image.Planes = new[] { plane };
            image.Width = width;
            image.Height = height;
        }
    }

    public class SciColorSpaceX
    {
        /// <summary>Three grey images into one colour image.</summary>
        public void Compose3(SciImageX red, SciImageX green, SciImageX blue, SciImageX image)
        {
            image.Planes = new[] { red.Planes[0], green.Planes[0], blue.Planes[0] };
            image.Width = red.Width;
            image.Height = red.Height;
        }
    }

    public class SciPointX
    {
        public double x, y;
    }

    /// <summary>A ROI as the window hands it back; the stand-in window lets no user draw one.</summary>
    public class SciROIX
    {
        public int ROIType() { return (int)RoiTypeEnum.sci_None; }

        public void GetRect2(ref SciPointX center, out double length1, out double length2, out double angle)
        {
            length1 = length2 = angle = 0;
        }
    }

    public class SciOverlayX
    {
        public void SetPen(int red, int green, int blue, int width) { }
    }

    public class SciOverlayPathX { }

    public class SciImageWndX
    {
        private Control window;
        private readonly Dictionary<int, SciROIX> rois = new Dictionary<int, SciROIX>();

        public void SciCreateImageWnd(int hWnd)
        {
            window = Control.FromHandle(new IntPtr(hWnd));
            window.BackgroundImageLayout = ImageLayout.Zoom;
        }

        public void SciDisplayImage(SciImageX image)
        {
            if (image.Planes != null)
            {
                window.BackgroundImage = Pixels.ToBitmap(image.Planes, image.Width, image.Height);
            }
        }

        public void SciRefresh() { window.Refresh(); }

        public void SciDestoryImageWnd()
        {
            window.BackgroundImage = null;
            window = null;
        }

        public void SciSetToolbarVisible(int button, bool visible) { }

        public void SciEnableMoveOverlay(bool enable) { }

        public void SciClearAllOverlay() { }

        public void SciSetPen(int red, int green, int blue, int width) { }

        public void SciClearAllROI() { rois.Clear(); }

        public void SciDrawROI(SciROIX roi) { rois[rois.Count] = roi; }

        public void SciGetROI(int id, ref SciROIX roi)
        {
            SciROIX stored;
            if (rois.TryGetValue(id, out stored))
            {
                roi = stored;
            }
        }
    }
}
