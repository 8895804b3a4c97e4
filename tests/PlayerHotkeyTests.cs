/*
 * Checks that PlayerHotkey registers a key and modifier pair only once, even from a second
 * instance. It also checks that the handler runs only for the registered pair, while the game
 * window is in front and dialog 5542 is listed and hidden. The dispatch test sets the static Game
 * state itself and fakes presses through WndProc rather than real keys.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanlaZa.AionGame.Enums;
using LanlaZa.AionGame.Hooking;
using Xunit;

namespace LanlaZa.AionGame.Tests
{
    // One class, so that the windows and the static Game are used in turn.
    public class PlayerHotkeyTests
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        // Hands WndProc a WM_HOTKEY message as Windows' message loop would.
        private class TestHotkey : PlayerHotkey
        {
            public void Press(Keys key, eKeyModifier modifier)
            {
                // The lParam carries the modifier in its low word and the key in its high word: F6
                // (0x75) with Shift (4) gives 0x00750004.
                var message = Message.Create(Handle, 0x312, IntPtr.Zero, (IntPtr)(((int)key << 16) | (int)modifier));
                WndProc(ref message);
            }
        }

        [Fact]
        public void RegistersAPairOnce()
        {
            var hotkey = new PlayerHotkey();
            Assert.True(hotkey.RegisterHotkey(hotkey.Handle, () => { }, Keys.F5, eKeyModifier.Control));
            Assert.False(hotkey.RegisterHotkey(hotkey.Handle, () => { }, Keys.F5, eKeyModifier.Control));

            var other = new PlayerHotkey();
            // Windows refuses a pair that another window already holds, so the second instance
            // fails too.
            Assert.False(other.RegisterHotkey(other.Handle, () => { }, Keys.F5, eKeyModifier.Control));
        }

        [Fact]
        public void DispatchesOnlyToTheGameInFrontWithTheDialogHidden()
        {
            var game = new Form();
            Game.CurrentProcessWindowHandle = game.Handle;
            SetForegroundWindow(game.Handle);
            Game.DialogList = new DialogList { new Dialog("5542", false) };
            var hotkey = new TestHotkey();
            int runs = 0;
            Assert.True(hotkey.RegisterHotkey(hotkey.Handle, () => runs++, Keys.F6, eKeyModifier.Shift));

            hotkey.Press(Keys.F6, eKeyModifier.Shift);
            Assert.Equal(1, runs);

            // Each press below breaks one condition (a wrong modifier, a shown dialog, no dialog,
            // another window in front), so the count stays at 1.
            hotkey.Press(Keys.F6, eKeyModifier.Alt);
            Game.DialogList = new DialogList { new Dialog("5542", true) };
            hotkey.Press(Keys.F6, eKeyModifier.Shift);
            Game.DialogList = new DialogList();
            hotkey.Press(Keys.F6, eKeyModifier.Shift);
            Game.DialogList = new DialogList { new Dialog("5542", false) };
            SetForegroundWindow(new Form().Handle);
            hotkey.Press(Keys.F6, eKeyModifier.Shift);
            Assert.Equal(1, runs);
        }
    }
}
