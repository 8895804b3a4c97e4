/*
 * The user32 calls that PlayerHotkey makes.
 */
using System;
using System.Runtime.InteropServices;

namespace LanlaZa.Core.Utils
{
    internal static class NativeMethod
    {
        /// <summary>
        /// SetLastError lets a caller read why a registration failed through
        /// Marshal.GetLastWin32Error, straight after the call.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        public static extern uint GetForegroundWindow();
    }
}
