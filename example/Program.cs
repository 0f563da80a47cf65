// Starts the dialog the way its host program does:
//   mono example/bin/Debug/net48/Example.exe IMAGE [MODE CHANNEL]
using System;
using HalconDotNet;
using MELVANIA;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length != 1 && args.Length != 3)
        {
            Console.WriteLine("usage: Example.exe IMAGE [MODE CHANNEL]");
            return 1;
        }
        HObject image;
        HOperatorSet.ReadImage(out image, args[0]);
        SciChannelExcOpDlg dialog = new SciChannelExcOpDlg();
        if (args.Length == 3)
        {
            dialog.setParams(int.Parse(args[1]), int.Parse(args[2]));
        }
        long result = dialog.ShowDialog(image);
        Console.WriteLine("ShowDialog: " + result);
        int mode, channel;
        dialog.getParams(out mode, out channel);
        Console.WriteLine("mode: " + mode + ", channel: " + channel);
        if (result == 0)
        {
            HObject reImage;
            Console.WriteLine("Execute: " + dialog.Execute(image, out reImage));
            string file = args[0] + ".result.png";
            HOperatorSet.WriteImage(reImage, "png", 0, file);
            Console.WriteLine("written: " + file);
        }
        return 0;
    }
}
