/*
 * Lets a user choose a colour-space mode and channel, preview the channel extraction on an image,
 * and keep the settings. Execute, setParams and getParams can also be used without showing the
 * dialog. ShowDialog(HObject) copies the input into hoImage and hoImageBackup and converts hoImage
 * into sciImage for the embedded image window. The Execute button reruns Execute on hoImageBackup,
 * replaces hoImage with the result and redisplays it. The combo boxes and Execute share mMode and
 * mCurChannel, and the image window is created in Load and destroyed in FormClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SciVisionLib;
using HalconDotNet;
using Mytools;
namespace MELVANIA
{
    public class SciChannelExcOpDlg : Form
    {
        /// <summary>
        /// Being static, this image window is shared by every instance of the dialog; Load creates
        /// its native window on m_pictureBox's handle and FormClosing destroys it.
        /// </summary>
        private static SciImageWndX axSciImageWndX1 = new SciImageWndX();
        /// <summary>
        /// Index into the comboBoxMode items (0 source image, 1 RGB, 2 HSL, 3 HSV, 4 HSI); Execute
        /// extracts only for 1 to 4, and any other value returns a copy of the input.
        /// </summary>
        int mMode = 1;
        /// <summary>
        /// Filled by showImg from hoImage; Load and the Execute button hand it to the image window.
        /// </summary>
        private SciImageX sciImage = new SciImageX();//用来给图形窗口展示
        SciPictureBox m_pictureBox = new SciPictureBox();//画图控件
        private SciOverlayPathX m_overlaypath = new SciOverlayPathX();//路径叠加层
        private SciOverlayX m_greenOverlay = new SciOverlayX();//叠加层 图形
        private SciOverlayX m_blueOverlay = new SciOverlayX();//叠加层 图形
        private SciROIX m_ROI = new SciROIX();//ROI
        /// <summary>
        /// Index into the current comboBoxChannel items; only the RGB and HSL extractions receive
        /// it, and InitComboxChannel sets it to 0 for the single-entry modes 0, 3 and 4.
        /// </summary>
        private int mCurChannel;//保存当前颜色通道
        /// <summary>
        /// sciRoiGet writes six slots here when the reported ROI is of the Rect2 type; any other
        /// ROI type leaves the previous contents.
        /// </summary>
        private HTuple mROIArray;//用于保存当前画的ROI结果
        private System.ComponentModel.IContainer components = null;

        #region 声明变量

        /// <summary>
        /// Static, so the nested SciPictureBox can store the ROI id and press position from its
        /// message handler without holding a reference to the dialog; sciRoiGet reads m_roiID.
        /// </summary>
        public class publicValue
        {
            public static int m_roiID;
            public static int mousepressX;
            public static int mousepressY;
        }

        #endregion

        #region public method

        /// <summary>
        /// hoImage is what is shown and what Execute's result replaces, while hoImageBackup keeps
        /// the unprocessed input so that every run starts from the original and results don't
        /// stack.
        /// </summary>
        public HObject hoImage;
        public HObject hoImageBackup;
        const int WM_MOUSEMOVE = 0x200;

        //执行函数
        public long Execute(HObject Image, out HObject reImage)
        {
            // Returns 0 on success, -2 when the input holds no object (reImage then stays this
            // empty object), and -1 when an extraction returns nonzero or HALCON throws, in which
            // case reImage is a copy of the input.
            HOperatorSet.GenEmptyObj(out reImage);
            HObject sourceImage;
            HOperatorSet.CopyImage(Image, out sourceImage);
            SciChannelExtractionOp mySciChannelExcOp = new SciChannelExtractionOp();
            // This early return has to dispose the copy itself because it lies outside the
            // try/finally that frees it on the other paths.
            if (!ObjectValided(sourceImage))//判断输入是否有效
            {
                sourceImage.Dispose();
                return -2;
            }

            Tools tools = new Tools();
            HTuple exception;
            string errorMessage;
            try
            {
                // Mode 0, the source image, and any unknown mode reach default and return a copy
                // of the input with 0; modes 3 and 4 do not use mCurChannel.
                switch (mMode)
                {
                    case 1:
                        // The empty object from GenEmptyObj is freed first because the out
                        // argument of the extraction replaces the reference.
                        reImage.Dispose();
                        if (mySciChannelExcOp.ChannelExRGB(sourceImage, mCurChannel, out reImage) != 0)
                        {
                            HOperatorSet.CopyImage(Image, out reImage);
                            return -1;
                        }
                        break;
                    case 2:
                        reImage.Dispose();
                        if (mySciChannelExcOp.ChannelExHSL(sourceImage, mCurChannel, out reImage) != 0)
                        {
                            HOperatorSet.CopyImage(Image, out reImage);
                            return -1;
                        }
                        break;
                    case 3:
                        reImage.Dispose();
                        if (mySciChannelExcOp.ChannelExHSV(sourceImage, out reImage) != 0)
                        {
                            HOperatorSet.CopyImage(Image, out reImage);
                            return -1;
                        }
                        break;
                    case 4:
                        reImage.Dispose();
                        if (mySciChannelExcOp.ChannelExHSI(sourceImage, out reImage) != 0)
                        {
                            HOperatorSet.CopyImage(Image, out reImage);
                            return -1;
                        }
                        break;
                    default:
                        HOperatorSet.CopyImage(Image, out reImage);
                        break;
                }
            }
            catch (HalconException HDevExpDefaultException)
            {
                HDevExpDefaultException.ToHTuple(out exception);
                // Element 1 of the exception tuple is the text written to the error log.
                errorMessage = exception[1].S;
                tools.ErrorLog(errorMessage);
                // A HALCON error is a failed extraction too: the caller gets a copy of the input
                // and -1.
                HOperatorSet.CopyImage(Image, out reImage);
                return -1;
            }
            finally
            {
                sourceImage.Dispose();
            }
            return 0;
        }

        //设置参数 通道模式 通道
        public long setParams(int setMode, int setChannel)
        {
            // Stored without range checks, and the method always returns 0; a mode outside 1 to 4
            // makes Execute return a copy of the input.
            mMode = setMode;
            mCurChannel = setChannel;
            return 0;
        }

        //获取参数
        public long getParams(out int getMode, out int getChannel)
        {
            getMode = mMode;
            getChannel = mCurChannel;
            return 0;
        }

        //对话框
        public long ShowDialog(HObject Image)
        {
            // Setting SelectedIndex raises comboBoxMode_SelectedIndexChanged only when the index
            // changes, so InitComboxChannel is also called directly to keep the channel list
            // matched to mMode.
            comboBoxMode.SelectedIndex = mMode;
            InitComboxChannel();
            long reVal = -1;
            // Load, raised inside base.ShowDialog, displays sciImage, so showImg must fill it from
            // this copy first.
            HOperatorSet.CopyImage(Image, out hoImage);
            HOperatorSet.CopyImage(hoImage, out hoImageBackup);
            showImg();
            DialogResult ret;
            // FormClosing empties hoImage and hoImageBackup, so once this returns only mMode and
            // mCurChannel remain from the session; OK maps to 0, Cancel to 2, anything else to -1.
            ret = base.ShowDialog();
            if (ret == DialogResult.OK)
            {
                reVal = 0;
            }
            else if (ret == DialogResult.Cancel)
            {
                reVal = 2;
            }
            return reVal;
        }

        #endregion

        #region 界面

        protected override void WndProc(ref Message m)
        {
            // No message is handled here; every message goes on to the base form.
            switch (m.Msg)
            {
                default:
                    break;
            }
            base.WndProc(ref m);
        }

        private void SciChannelExcOpDlg_Load(object sender, EventArgs e)
        {
            //将pictureBox控件嵌在底层，使其刷新不影响SciImageWnd的绘制
            pictureBox1.Controls.Add(m_pictureBox);
            // m_pictureBox fills pictureBox1, and its handle hosts the image window, so the ROI
            // and mouse-down user messages reach SciPictureBox.WndProc.
            m_pictureBox.Width = pictureBox1.Width;
            m_pictureBox.Height = pictureBox1.Height;

            axSciImageWndX1.SciCreateImageWnd((int)m_pictureBox.Handle);

            axSciImageWndX1.SciSetToolbarVisible((int)ToolbarButtonEnum.sci_HRoi, false);//隐藏HROI

            //显示或隐藏工具条 sciImageExplorer有的工具栏按钮，都可以用SciSetToolbarVisible进行显示或隐藏
            axSciImageWndX1.SciSetToolbarVisible((int)ToolbarButtonEnum.sci_Rect2Roi, true);
            axSciImageWndX1.SciSetToolbarVisible((int)ToolbarButtonEnum.sci_Zoom, true);
            axSciImageWndX1.SciSetToolbarVisible((int)ToolbarButtonEnum.sci_Pan, true);//显示漫游功能

            axSciImageWndX1.SciEnableMoveOverlay(false);//不可以移动叠加层
            // sciImage was already filled by showImg in ShowDialog(HObject), before
            // base.ShowDialog raised Load.
            axSciImageWndX1.SciDisplayImage(sciImage);//展示图像
            axSciImageWndX1.SciClearAllROI();//清除所有ROI
            //画叠加层 颜色 绿色
            m_greenOverlay.SetPen(0, 255, 0, 1);//设置画笔颜色和大小
            //颜色 蓝色
            m_blueOverlay.SetPen(0, 0, 255, 1);//设置画笔颜色和大小
        }

        //获取ROI
        private void sciRoiGet()
        {
            // m_roiID was stored by SciPictureBox just before this call; clearing all overlays and
            // ROIs and then redrawing m_ROI leaves only the latest ROI on screen.
            axSciImageWndX1.SciGetROI(publicValue.m_roiID, ref m_ROI);
            axSciImageWndX1.SciClearAllOverlay();//clear前面画的路径

            axSciImageWndX1.SciClearAllROI();
            if (m_ROI.ROIType() == (int)RoiTypeEnum.sci_RRect2)//ROI是否为矩形
            {
                mROIArray.Dispose();
                double mRadius;
                double mangle;
                double mAngle;
                SciPointX point = new SciPointX();
                // The slots are filled as [0]=1, [1]=x and [2]=y of the point, and [3] to [5] take
                // GetRect2's three out values in order.
                m_ROI.GetRect2(ref point, out mRadius, out mangle, out mAngle);
                mROIArray[0] = 1;
                mROIArray[1] = point.x;
                mROIArray[2] = point.y;
                mROIArray[3] = mRadius;
                mROIArray[4] = mangle;
                mROIArray[5] = mAngle;
            }

            sciDrawROI();
        }

        //画矩形
        private void sciDrawROI()
        {
            // The pen is set to blue, width 1, before drawing, and SciRefresh makes the new ROI
            // appear at once.
            axSciImageWndX1.SciSetPen(0, 0, 255, 1);
            axSciImageWndX1.SciDrawROI(m_ROI);
            axSciImageWndX1.SciRefresh();
        }

        public void TestHRead(string path)
        {
            // Reads a file into hoImage and makes the backup a fresh copy of it; the window is not
            // refreshed, so showImg and SciDisplayImage are needed to see it.
            HOperatorSet.ReadImage(out hoImage, path);

            hoImageBackup.Dispose();
            HOperatorSet.CopyImage(hoImage, out hoImageBackup);
        }

        private int GetChannel(HObject mImage)
        {
            HTuple numChannels;
            HOperatorSet.CountChannels(mImage, out numChannels);
            // The channel count is read as a single integer and the tuple is freed before
            // returning.
            int mNumChannels = numChannels.I;
            numChannels.Dispose();
            return mNumChannels;
        }

        private void showImg()
        {
            HTuple _imgmData1 = new HTuple();
            HTuple _imgmData2 = new HTuple();
            HTuple _imgmData3 = new HTuple();
            HTuple _pCells = new HTuple();
            HTuple _nTmpWidth = new HTuple(), _nTmpHeight = new HTuple();
            HTuple _imgpData = new HTuple();
            SciImageOperationX imageOperation = new SciImageOperationX();
            // Three channels are converted plane by plane and composed into sciImage; one channel
            // is converted directly; four channels show a warning and only the plane from
            // GetImagePointer1. Any other channel count leaves sciImage unchanged, and each
            // conversion passes a depth of 8.
            if (GetChannel(hoImage) == 3)
            {
                SciColorSpaceX colorSpace = new SciColorSpaceX();
                SciImageX image1 = new SciImageX();
                SciImageX image2 = new SciImageX();
                SciImageX image3 = new SciImageX();
                HOperatorSet.GetImagePointer3(hoImage, out _imgmData1, out _imgmData2, out _imgmData3, out _pCells, out _nTmpWidth, out _nTmpHeight);
                // Each plane pointer is passed as a long address, with height given before width.
                imageOperation.ImageConvert((long)_imgmData1, image1, (int)_nTmpHeight, (int)_nTmpWidth, 8, (int)_SCI_IMAGE_CONVERT_TYPE.sci_Convert_Fast);
                imageOperation.ImageConvert((long)_imgmData2, image2, (int)_nTmpHeight, (int)_nTmpWidth, 8, (int)_SCI_IMAGE_CONVERT_TYPE.sci_Convert_Fast);
                imageOperation.ImageConvert((long)_imgmData3, image3, (int)_nTmpHeight, (int)_nTmpWidth, 8, (int)_SCI_IMAGE_CONVERT_TYPE.sci_Convert_Fast);
                colorSpace.Compose3(image1, image2, image3, sciImage);
            }
            if (GetChannel(hoImage) == 1)
            {
                HOperatorSet.GetImagePointer1(hoImage, out _imgpData, out _pCells, out _nTmpWidth, out _nTmpHeight);
                imageOperation.ImageConvert((long)_imgpData, sciImage, (int)_nTmpHeight, (int)_nTmpWidth, 8, (int)_SCI_IMAGE_CONVERT_TYPE.sci_Convert_Fast);
            }
            if (GetChannel(hoImage) == 4)
            {
                MessageBox.Show("暂时不支持4通道 目前以单通道显示");
                HOperatorSet.GetImagePointer1(hoImage, out _imgpData, out _pCells, out _nTmpWidth, out _nTmpHeight);
                imageOperation.ImageConvert((long)_imgpData, sciImage, (int)_nTmpHeight, (int)_nTmpWidth, 8, (int)_SCI_IMAGE_CONVERT_TYPE.sci_Convert_Fast);
            }
        }

        private bool ObjectValided(HObject Obj)
        {
            // An HObject that was never initialised, or an empty one such as GenEmptyObj gives,
            // counts as invalid.
            if (!Obj.IsInitialized())//首先要初始化
            {
                return false;
            }
            if (Obj.CountObj() < 1)//其次图像数量不能为0
            {
                return false;
            }
            return true;
        }

        private void InitComboxMode()
        {
            // The order of these items defines the mMode values 0 to 4 that Execute switches on,
            // so inserting or reordering items changes what each mode runs.
            comboBoxMode.Items.Add("源图");
            comboBoxMode.Items.Add("RGB通道");
            comboBoxMode.Items.Add("HSL通道");
            comboBoxMode.Items.Add("HSV通道");
            comboBoxMode.Items.Add("HSI通道");
            comboBoxMode.SelectedIndex = mMode;
        }

        private void InitComboxChannel()
        {
            comboBoxChannel.Items.Clear();
            // Modes 0, 3 and 4 offer one entry, so the channel index is forced to 0; modes 1 and 2
            // keep mCurChannel.
            if (mMode == 0)
            {
                comboBoxChannel.Items.Add("原图");
                mCurChannel = 0;
            }
            if (mMode == 1)
            {
                comboBoxChannel.Items.Add("红色");
                comboBoxChannel.Items.Add("绿色");
                comboBoxChannel.Items.Add("蓝色");
                comboBoxChannel.Items.Add("RGB转换");
            }
            if (mMode == 2)
            {
                comboBoxChannel.Items.Add("色调");
                comboBoxChannel.Items.Add("亮度");
                comboBoxChannel.Items.Add("饱和度");
            }
            if (mMode == 3)
            {
                comboBoxChannel.Items.Add("明度");
                mCurChannel = 0;
            }
            if (mMode == 4)
            {
                comboBoxChannel.Items.Add("强度");
                mCurChannel = 0;
            }
            // In modes 1 and 2 mCurChannel is kept from before; a channel index that is too large
            // for the new list (for example 3 when switching from RGB to HSL, which has only three
            // items) selects the first channel instead.
            comboBoxChannel.SelectedIndex = mCurChannel < comboBoxChannel.Items.Count ? mCurChannel : 0;
        }

        #endregion

        #region button event
        private void button2_Click(object sender, EventArgs e)
        {
            hoImage.Dispose();
            // Runs on hoImageBackup, so pressing again redoes the extraction on the original
            // input; the return value is ignored, and on -1 hoImage is a copy of the input.
            this.Execute(hoImageBackup, out hoImage);
            showImg();
            axSciImageWndX1.SciDisplayImage(sciImage);//重新展示
            axSciImageWndX1.SciRefresh();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Returned by base.ShowDialog and mapped to 0 by ShowDialog(HObject).
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Returned by base.ShowDialog and mapped to 2 by ShowDialog(HObject).
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index becomes the mode directly; the preview changes only when the Execute
            // button is pressed.
            mMode = comboBoxMode.SelectedIndex;
            InitComboxChannel();
        }

        private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            mCurChannel = comboBoxChannel.SelectedIndex;
        }

        #endregion

        #region 构造函数/初始函数

        public SciChannelExcOpDlg()//构造函数
        {
            // Must come first because InitComboxMode and InitComboxChannel fill the combo boxes
            // that it creates.
            InitializeComponent();
            // Starting with empty objects gives the Dispose calls in button2_Click, TestHRead and
            // FormClosing something to free.
            HOperatorSet.GenEmptyObj(out hoImage);
            HOperatorSet.GenEmptyObj(out hoImageBackup);
            // Created here so sciRoiGet can write into it when the first ROI message arrives.
            mROIArray = new HTuple();//将ROI坐标置为空
            InitComboxMode();//初始化通道模式
            InitComboxChannel();//初始化通道列表
            FormBorderStyle = FormBorderStyle.FixedSingle;//禁止拉伸对话框
        }

        /// <summary>
        /// Swallowing the left and right button-down messages keeps clicks from reaching the
        /// embedded image window, while the two user messages store the ROI id and press position
        /// in the shared static fields, and a reported ROI is read and redrawn by the dialog.
        /// </summary>
        private class SciPictureBox : System.Windows.Forms.PictureBox
        {
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                switch (m.Msg)
                {
                    // Left and right button-down messages get a zero result and are not passed to
                    // the base PictureBox.
                    case 0x0201: /* WM_LBUTTONDOWN 513 */
                        ///m.Msg == 0x0201就是在响应点击鼠标左键的事件
                        m.Result = (IntPtr)0;
                        break;
                    case 0x0204: /* WM_RBUTTONDOWN 516 */
                        ///m.Msg == 0x0204就是在响应点击鼠标右键的事件
                        m.Result = (IntPtr)0;
                        break;
                    case (int)UserMessage.WM_SCI_ROI_GET: /* 0x0464 SCI_WM_ROI_GET*/
                        m.Result = (IntPtr)0;
                        // WParam carries the ROI id, and FindForm is cast to the dialog because
                        // m_pictureBox sits inside pictureBox1 on this form.
                        publicValue.m_roiID = (int)m.WParam;//得到ROIID
                        ((SciChannelExcOpDlg)FindForm()).sciRoiGet();//读取并重画ROI
                        break;
                    case (int)UserMessage.WM_SCI_TOOL_MOUSE_DOWN: /*0x046C SCI_WM_TOOL_MOUSE_DOWN*/
                        m.Result = (IntPtr)0;
                        // The press position comes as x in WParam and y in LParam.
                        publicValue.mousepressX = (int)m.WParam;//获取点击的鼠标位置
                        publicValue.mousepressY = (int)m.LParam;
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
        }

        /*******************************************************************************
        * 功能：设置SciImageWnd不响应鼠标点击，通过截取消息可以实现
        *       （方法不止一种，比如可以通过重写ImageForm的方法来实现）
        * 主要截取的参数有：
        *   m.Msg == 0x0201就是在响应点击鼠标左键的事件（数字513），然后通过 m.Result = (IntPtr)0;
        *   实质上就是让SciImageWnd“失聪”。
        *   同理，点击右键的事件MouseDown的数字是516。
        *******************************************************************************/

        private void InitializeComponent()
        {
            this.button2 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxChannel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(750, 504);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(73, 65);
            this.button2.TabIndex = 15;
            this.button2.Text = "执行";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(29, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(676, 557);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxChannel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBoxMode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(735, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 234);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // comboBoxChannel
            // 
            this.comboBoxChannel.FormattingEnabled = true;
            this.comboBoxChannel.Location = new System.Drawing.Point(162, 141);
            this.comboBoxChannel.Name = "comboBoxChannel";
            this.comboBoxChannel.Size = new System.Drawing.Size(121, 23);
            this.comboBoxChannel.TabIndex = 3;
            this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "通道选择：";
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Location = new System.Drawing.Point(162, 47);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(121, 23);
            this.comboBoxMode.TabIndex = 1;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "通道模式：";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(868, 504);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 65);
            this.button1.TabIndex = 18;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(981, 504);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(76, 65);
            this.button3.TabIndex = 19;
            this.button3.Text = "取消";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // SciChannelExcOpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1083, 595);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button2);
            this.MaximizeBox = false;
            this.Name = "SciChannelExcOpDlg";
            this.Text = "SciChannelExcOpDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SciChannelExcOpDlg_FormClosing);
            this.Load += new System.EventHandler(this.SciChannelExcOpDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region while_form_close_dispose

        private void SciChannelExcOpDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Destroys the static window created in Load, then replaces both images with empty
            // objects so later Dispose calls have something to free. The forced collection and
            // wait for finalizers run before the dialog returns.
            axSciImageWndX1.SciDestoryImageWnd();//销毁图像窗口
            hoImageBackup.Dispose();
            hoImageBackup.GenEmptyObj();
            hoImage.Dispose();
            hoImage.GenEmptyObj();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and components is not null,
            // before the base form's cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// button2 runs Execute, button1 confirms with OK, and button3 cancels, as wired in
        /// InitializeComponent.
        /// </summary>
        private Button button2;
        private PictureBox pictureBox1;
        private GroupBox groupBox1;
        private Button button1;
        private Button button3;
        private ComboBox comboBoxChannel;
        private Label label2;
        private ComboBox comboBoxMode;
        private Label label1;
    }
}
