/*
 * The game client this library works on, as the code that attaches to the client sets it.
 */
using System;
using LanlaZa.AionGame.Hooking;

namespace LanlaZa.AionGame
{
    public static class Game
    {
        /// <summary>The game client's main window</summary>
        public static IntPtr CurrentProcessWindowHandle { get; set; }

        /// <summary>The dialogs of the game client's interface</summary>
        public static DialogList DialogList { get; set; }
    }
}
