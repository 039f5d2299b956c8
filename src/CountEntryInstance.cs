/*
 * Shows one counted point as a list row. SetEntry stores its number, label color index and world
 * position, fills the text fields and tinted background, and parents the row. The delete button
 * asks for confirmation, and on yes raises OnCountDelete with this row. The counter panel then
 * destroys the row and reports its color index and position.
 */
using UnityEngine;
using UnityEngine.UI;
using Diva.Events;

namespace Diva.Interface
{
    using Diva.Volume;
    using Diva.DataStructures;

    public class CountEntryInstance : MonoBehaviour
    {
        public int _number, _color_index;
        public Vector3 _position; //* World position
        public Text _number_text, _x, _y, _z;
        public Image _background_image;
        public Button _delete_button;
        public Toggle _toggle;

        public event ObjectEventHandler OnCountDelete;

        private void Awake()
        {
            _delete_button.onClick.AddListener(delegate{
                Globals.YesNoChoice("Delete count?", delegate{
                    CountDelete();
                });
            });
        }

        public void SetEntry(int number, int color_index, Vector3 vector, ToggleGroup toggle_group, Transform parent)
        {
            _position = vector;
            _number = number;
            _color_index = color_index;
            
            _number_text.text = number.ToString();
            // Each coordinate is shown with one decimal, so 12.34 reads 12.3.
            _x.text = vector.x.ToString("0.0");
            _y.text = vector.y.ToString("0.0");
            _z.text = vector.z.ToString("0.0");

            // color_index must be a valid LABEL_COLORS index; the row keeps the label's RGB and
            // uses alpha 0.125 as a faint tint.
            Color bg_color = Constants.LABEL_COLORS[color_index];
            bg_color.a = 0.125f;
            _background_image.color = bg_color;

            _toggle.group = toggle_group;
            transform.SetParent(parent);
        }

        private void CountDelete()
        {
            OnCountDelete?.Invoke(this);
        }
    }
}
