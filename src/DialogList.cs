/*
 * The dialogs of the game client's interface, found by name.
 */
using System.Collections.Generic;

namespace LanlaZa.AionGame.Hooking
{
    public class DialogList : List<Dialog>
    {
        /// <summary>
        /// Gives the dialog of that name, or null; with onlyVisible, also null when it is hidden.
        /// </summary>
        public Dialog GetDialog(string name, bool onlyVisible)
        {
            Dialog dialog = Find(d => d.Name == name);
            if ((dialog == null) || (onlyVisible && !dialog.IsVisible()))
            {
                return null;
            }
            return dialog;
        }
    }
}
