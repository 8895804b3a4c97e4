/*
 * A window of the game client's interface: its name and whether it shows.
 */
namespace LanlaZa.AionGame.Hooking
{
    public class Dialog
    {
        private readonly bool visible;

        public Dialog(string name, bool visible)
        {
            Name = name;
            this.visible = visible;
        }

        public string Name { get; }

        public bool IsVisible()
        {
            return visible;
        }
    }
}
