using System;
using System.IO.Compression;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

namespace SetupLab
{
    class Program
    {
        static void Main(string[] args)
        {
            string filePath = ".\\TestZip.zip"; //檔名
            string extractPath ="c:\\demo"; //壓縮路徑
            string ip = Microsoft.VisualBasic.Interaction.InputBox("Input your IP address", "IP address", "127.0.0.1", -1, -1);
            Console.WriteLine(ip);
            bool isok;
            if (ip.Equals("127.0.0.1")){
                try
                {
                    Console.WriteLine("驗證中請稍候..."); //只是展現等待效果
                    ZipFile.ExtractToDirectory(filePath, extractPath);
                    Thread.Sleep(2000);
                    Console.WriteLine("壓縮完成,檔案位於c:\\demo\\");
                }
                catch (DirectoryNotFoundException e)
                {
                    Console.WriteLine("壓縮檔不存在:"+e.Message);
                }
                catch (IOException e)
                {
                    Thread.Sleep(2000);
                    Console.WriteLine(e.Message);
                }
                catch (Exception e)
                {
                    Console.WriteLine("發生錯誤:" + e.Message);
                }
                isok = true;
                //這段是拿來註冊的程式碼
                try
                {
                    RegistryKey my_LM = Microsoft.Win32.Registry.LocalMachine;
                    RegistryKey my_sub = my_LM.CreateSubKey("software\\test"); 
                    Console.WriteLine("註冊檔案於:software\\test");
                    Thread.Sleep(1000);
                }
                catch (Exception e)
                {
                    isok = false;
                    Console.WriteLine("註冊發生錯誤:請使用系統管理權限開啟");
                }
                //這段主要是執行start
                try
                {
                    if (isok)
                        Process.Start("c:\\demo\\hello.exe");
                }
                catch (Exception e)
                {
                    Console.WriteLine("開啟檔案發生錯誤:" + e.Message);
                }
            }
            else
            {
                Console.WriteLine("ip不正確");
            }
            Console.WriteLine("請按任意鍵結束");
            Console.ReadLine();
        }

    }
}
