using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The city hall dialog's part besides job 37's views: the cells of the next level's items (no art).
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterCityhall()
        {
            Prefab("CityHallUnlockedItemCell", CityHallUnlockedItemCell);
        }

        /// <summary>
        /// An item the city hall's next level grants or unlocks: its name, quantity and picture, and the cell's button
        /// that toggles its tooltip.
        /// </summary>
        static GameObject CityHallUnlockedItemCell()
        {
            var view = View<CityHallUnlockedItemView>("CityHallUnlockedItemCell");
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            view.gameObject.AddComponent<Button>().onClick.AddPersistentListener(view.OnItemPressed);
            return view.gameObject;
        }

        /// <summary>
        /// Moves the view's children of those names under its child panel, so that the panel hidden hides them.
        /// </summary>
        static void Under(Component view, string panel, params string[] children)
        {
            foreach (string child in children)
            {
                view.transform.Find(child).SetParent(view.transform.Find(panel), false);
            }
        }
    }
}
