using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HalconDotNet;
using MELVANIA;
using Xunit;

// Every test here makes Windows Forms controls, so all of them stay in this one class.
public class SciChannelExcOpDlgTests
{
    // A 2 x 1 colour PNG with the pixels (200, 100, 50) and (10, 20, 30).
    private static string ColourFile()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        using (Bitmap bitmap = new Bitmap(2, 1, PixelFormat.Format24bppRgb))
        {
            bitmap.SetPixel(0, 0, Color.FromArgb(200, 100, 50));
            bitmap.SetPixel(1, 0, Color.FromArgb(10, 20, 30));
            bitmap.Save(path, ImageFormat.Png);
        }
        return path;
    }

    private static HObject ColourImage()
    {
        string path = ColourFile();
        HObject image;
        HOperatorSet.ReadImage(out image, path);
        File.Delete(path);
        return image;
    }

    // The pixels of each channel, channels split by '|'.
    private static string Planes(HObject image)
    {
        HTuple channels, pointer, type, width, height;
        HOperatorSet.CountChannels(image, out channels);
        List<string> planes = new List<string>();
        for (int c = 1; c <= channels.I; c++)
        {
            HObject plane;
            HOperatorSet.AccessChannel(image, out plane, c);
            HOperatorSet.GetImagePointer1(plane, out pointer, out type, out width, out height);
            byte[] bytes = new byte[width.I * height.I];
            Marshal.Copy(new IntPtr((long)pointer), bytes, 0, bytes.Length);
            planes.Add(string.Join(",", bytes));
        }
        return string.Join("|", planes);
    }

    private static T Find<T>(Form dialog, string name) where T : Control
    {
        return (T)dialog.Controls.Find(name, true)[0];
    }

    // Shows the dialog and lets user act on it once it is on screen.
    private static long Drive(SciChannelExcOpDlg dialog, HObject image, Action user)
    {
        Exception error = null;
        dialog.Shown += (sender, e) =>
        {
            try { user(); }
            catch (Exception ex) { error = ex; dialog.Close(); }
        };
        long result = dialog.ShowDialog(image);
        Assert.Null(error);
        return result;
    }

    [Theory]
    [InlineData(1, 1, "100,20")]
    [InlineData(1, 3, "124,18")]
    [InlineData(2, 1, "125,20")]
    [InlineData(3, 0, "200,30")]
    [InlineData(4, 0, "117,20")]
    [InlineData(0, 0, "200,10|100,20|50,30")]
    public void ExecuteGivesTheChosenChannel(int mode, int channel, string expected)
    {
        SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
        dialog.setParams(mode, channel);
        HObject result;
        Assert.Equal(0, dialog.Execute(ColourImage(), out result));
        Assert.Equal(expected, Planes(result));
    }

    [Fact]
    public void ExecuteRefusesAnUninitialisedOrEmptyImage()
    {
        HObject empty, result;
        HOperatorSet.GenEmptyObj(out empty);
        Assert.Equal(-2, new SciChannelExcOpDlg().Execute(new HObject(), out result));
        Assert.Equal(-2, new SciChannelExcOpDlg().Execute(empty, out result));
    }

    [Fact]
    public void ExecuteGivesACopyOfAOneChannelImageInTheRgbAndColourSpaceModes()
    {
        HObject grey, result;
        HOperatorSet.AccessChannel(ColourImage(), out grey, 1);
        foreach (int mode in new[] { 1, 2 })
        {
            SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
            dialog.setParams(mode, 0);
            Assert.Equal(-1, dialog.Execute(grey, out result));
            Assert.Equal("200,10", Planes(result));
        }
    }

    [Fact]
    public void ExecuteLogsAChannelOutsideTheListAndGivesACopyWithMinusOne()
    {
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");
        foreach (int[] modeAndChannel in new[] { new[] { 1, 4 }, new[] { 2, 3 } })
        {
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
            dialog.setParams(modeAndChannel[0], modeAndChannel[1]);
            HObject result;
            Assert.Equal(-1, dialog.Execute(ColourImage(), out result));
            Assert.Equal(before + 1, File.ReadAllLines(log).Length);
            Assert.Equal("200,10|100,20|50,30", Planes(result));
        }
    }

    [Fact]
    public void UserSwitchesFromRgbConversionToHslPreviewsAndConfirms()
    {
        SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
        HObject image = ColourImage();
        long result = Drive(dialog, image, () =>
        {
            ComboBox mode = Find<ComboBox>(dialog, "comboBoxMode");
            ComboBox channel = Find<ComboBox>(dialog, "comboBoxChannel");
            channel.SelectedIndex = 3;
            mode.SelectedIndex = 2;
            Assert.Equal(3, channel.Items.Count);
            Assert.InRange(channel.SelectedIndex, 0, 2);
            channel.SelectedIndex = 1;
            Find<Button>(dialog, "button2").PerformClick();
            Assert.Equal("125,20", Planes(dialog.hoImage));
            Find<Button>(dialog, "button1").PerformClick();
        });
        Assert.Equal(0, result);
        int getMode, getChannel;
        dialog.getParams(out getMode, out getChannel);
        Assert.Equal(new[] { 2, 1 }, new[] { getMode, getChannel });
        HObject reImage;
        Assert.Equal(0, dialog.Execute(image, out reImage));
        Assert.Equal("125,20", Planes(reImage));
    }

    [Fact]
    public void UserCancels()
    {
        SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
        Assert.Equal(2, Drive(dialog, ColourImage(), () => Find<Button>(dialog, "button3").PerformClick()));
    }

    [Fact]
    public void TestHReadLoadsTheFile()
    {
        SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
        string path = ColourFile();
        dialog.TestHRead(path);
        File.Delete(path);
        Assert.Equal("200,10|100,20|50,30", Planes(dialog.hoImage));
        Assert.Equal("200,10|100,20|50,30", Planes(dialog.hoImageBackup));
    }
}
