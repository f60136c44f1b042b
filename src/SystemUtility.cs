/*
 * Reports whether Windows is 64-bit: a 64-bit process answers at once, and a 32-bit process asks
 * kernel32 whether it runs under WOW64.
 */
using System;
using System.Runtime.InteropServices;
namespace JalvaLin
{
    public class SystemUtility
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string moduleName);

        [DllImport("kernel32")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll")]
        private static extern bool IsWow64Process([In] IntPtr hProcess, [Out] out bool wow64Process);

        public static bool Is64BitOperatingSystem()
        {
            if (IntPtr.Size == 8)
            {

                return true;
            }

            // IsWow64Process is looked up by name before it is called, so a kernel32 without that
            // export, or a failed call, leads to false, meaning 32-bit.
            IntPtr moduleHandle = GetModuleHandle("kernel32");

            bool wow64Process;

            if (moduleHandle != IntPtr.Zero)
            {
                IntPtr procAddress = GetProcAddress(moduleHandle, "IsWow64Process");

                if (procAddress != IntPtr.Zero)
                {
                    if (!IsWow64Process(GetCurrentProcess(), out wow64Process))
                    {
                        return false;
                    }

                    return wow64Process;
                }
            }

            return false;
        }
    }
}
