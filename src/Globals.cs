using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Diva
{
    /// <summary>
    /// Drives the scene's yes or no dialog, whose parts are set by whatever builds the scene.
    /// </summary>
    public static class Globals
    {
        public static GameObject _yes_no_dialog;
        public static Text _yes_no_text;
        public static Button _yes_button, _no_button;

        /// <summary>
        /// Shows the question; yes runs yes_action once, and either answer hides the dialog.
        /// </summary>
        public static void YesNoChoice(string question, UnityAction yes_action)
        {
            HideYesNo();
            _yes_no_text.text = question;
            _yes_button.onClick.AddListener(delegate
            {
                HideYesNo();
                yes_action();
            });
            _no_button.onClick.AddListener(HideYesNo);
            _yes_no_dialog.SetActive(true);
        }

        static void HideYesNo()
        {
            _yes_button.onClick.RemoveAllListeners();
            _no_button.onClick.RemoveAllListeners();
            _yes_no_dialog.SetActive(false);
        }
    }
}
