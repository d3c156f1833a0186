// Stands in for TextMesh Pro (TMPro): the settings that list the fonts text falls back to.
using System.Collections.Generic;

namespace TMPro
{
    public static class TMP_Settings
    {
        public static List<TMP_FontAsset> fallbackFontAssets { get; } = new List<TMP_FontAsset>();
    }
}
