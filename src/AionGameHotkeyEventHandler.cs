/*
 * The handler that PlayerHotkey runs when its key and modifier pair is pressed.
 */
namespace LanlaZa.AionGame.Event
{
    public delegate void AionGameHotkeyEventHandler();
}
