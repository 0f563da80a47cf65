using System;
using System.IO;
namespace Mytools
{
    public class Tools
    {
        //把错误信息连同日期时间追加到程序目录下的ErrorLog.txt
        public void ErrorLog(string message)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt");
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
