/*
 * Registers or removes a jun URL protocol so that opening such a link runs this executable with
 * the link as args[0], which Main prints before asking which action to take.
 */
using System;
using Microsoft.Win32;

namespace WebOpenLocal
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0) {
                Console.WriteLine(args[0]);
            }
            
            Console.WriteLine("输入： 1注册协议  2卸载协议");

            // Any other input, or end of input, removes the protocol.
            if (Console.ReadLine() == "1")
                Reg();
            else
                UnReg();

        }

        public static void Reg() {
            //HKEY_CLASSES_ROOT\jun\shell\open\command
            RegistryKey rootReg = Registry.ClassesRoot.CreateSubKey("jun");
            RegistryKey shell = rootReg.CreateSubKey("shell");
            RegistryKey open = shell.CreateSubKey("open");
            RegistryKey command = open.CreateSubKey("command");

            rootReg.SetValue("URL Protocol","");

            string thisPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            
            // Quoting the path and %1 keeps each as one argument even if it holds spaces.
            command.SetValue("", String.Format("\"{0}\" \"%1\"", thisPath));
        }
        public static void UnReg()
        {
            Registry.ClassesRoot.DeleteSubKeyTree("jun", false);
        }

    }
}
