/*
 * Registers system-wide key combinations with Windows and dispatches them from this window's
 * message loop. RegisterHotkey refuses a key and modifier pair already stored, asks Windows to
 * register it, and stores the handler only if that succeeds. WndProc decodes each WM_HOTKEY
 * message and runs every stored handler whose key and modifier both match. It does so only while
 * the game window is in front and dialog "5542" exists but is hidden. The hotkeys dictionary is
 * the only state the two paths share.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanlaZa.AionGame.Enums;
using LanlaZa.AionGame.Event;
using LanlaZa.AionGame.Hooking;
using LanlaZa.Core;
using LanlaZa.Core.Utils;

namespace LanlaZa.AionGame
{
    public class PlayerHotkey: NativeWindow, IDisposable
    {
        /// <summary>
        /// Holds one registration; dispatch compares Key and Modifier together, so the pair
        /// identifies an entry.
        /// </summary>
        private class Hotkey
        {
            /// <summary>
            ///     Event handler function delegate
            /// </summary>
            public AionGameHotkeyEventHandler Handler;

            /// <summary>
            ///     Key to check for
            /// </summary>
            public Keys Key;

            /// <summary>
            ///     Key modifier
            /// </summary>
            public eKeyModifier Modifier;
        }
        /// <summary>
        ///     All registered hotkeys by ID
        /// </summary>
        private Dictionary<int, Hotkey> hotkeys;

        /// <summary>
        ///     ID counter for registered hotkeys
        /// </summary>
        private int currentId;

        /// <summary>
        ///     WM_HOTKEY message code
        /// </summary>
        private static int WM_HOTKEY;

        private Dictionary<int, Hotkey> Hotkeys
        {
            get { return hotkeys; }
            set { hotkeys = value; }
        }

        /// <summary>
        ///     Register a new global hotkey
        /// </summary>
        /// <param name="hWnd">IntPtr to the window</param>
        /// <param name="hotkeyDelegate">Function delegate</param>
        /// <param name="key">Key</param>
        /// <param name="modifier">Key modifier required (Control/Alt/Shift)</param>
        public bool RegisterHotkey(IntPtr hWnd, AionGameHotkeyEventHandler hotkeyDelegate, Keys key, eKeyModifier modifier)
        {
            // This linear scan runs before Windows is asked, so a pair can never gain a second
            // stored handler.
            foreach (KeyValuePair<int, Hotkey> pair in Hotkeys)
            {
                if ((pair.Value.Key == key) && (pair.Value.Modifier == modifier))
                {
                    return false;
                }
            }
            // On failure, such as another program already owning the combination, nothing is
            // stored and the counter stays unchanged.
            if (!NativeMethod.RegisterHotKey(hWnd, currentId + 1, (uint)modifier, (uint)key))
            {
                Marshal.GetLastWin32Error();
                return false;
            }
            Hotkeys.Add(currentId, new Hotkey
            {
                Handler = hotkeyDelegate,
                Key = key,
                Modifier = modifier
            });
            currentId++;
            return true;
        }

        /// <summary>
        ///     Our window handler hook
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first for every message, so hotkey handling only adds to
            // normal processing.
            base.WndProc(ref m);
            if ((m.Msg == WM_HOTKEY) && (NativeMethod.GetForegroundWindow() == (uint)Game.CurrentProcessWindowHandle))
            {
                Dialog dialog = Game.DialogList.GetDialog("5542", false);
                if ((dialog == null) || dialog.IsVisible())
                {
                    return;
                }
                // WM_HOTKEY puts the virtual key in the high word of LParam and the modifier flags
                // in the low word; for Ctrl+F5, 0x00740002 gives key 0x74 and modifier 0x2.
                var key = (Keys)(((int)m.LParam >> 16) & 0xffff);
                var modifier = (eKeyModifier)((int)m.LParam & 0xffff);
                // Dispatch matches on key and modifier alone, so the dictionary ID plays no part
                // here.
                foreach (var pair in Hotkeys)
                {
                    var hotkey = pair.Value;
                    if ((hotkey.Key == key) && (hotkey.Modifier == modifier))
                    {
                        hotkey.Handler();
                    }
                }
            }
        }

        public PlayerHotkey()
        {
            Hotkeys = new Dictionary<int, Hotkey>();
            CreateHandle(new CreateParams { Caption = "" });
        }

        public void Dispose()
        {
            base.DestroyHandle();
        }

        static PlayerHotkey()
        {
            // 0x312 is the Windows message number for WM_HOTKEY.
            WM_HOTKEY = 0x312;
        }
    }
}
