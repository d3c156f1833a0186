/*
 * Asset holding two parallel arrays, where keys[i] pairs with values[i], plus a fallback sprite.
 */
using UnityEngine;

namespace Belsavel.Core.PackedSprite
{
    [CreateAssetMenu(fileName = "PackedSpriteData", menuName = "Belsavel/Data/Packed Sprite Data", order = 2)]
    public class PackedSpriteData : ScriptableObject
    {
        public string[] keys;
        public string[] values;

        public Sprite fallbackSprite;
    }
}
