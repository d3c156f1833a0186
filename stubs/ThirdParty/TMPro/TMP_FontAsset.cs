// Stands in for TextMesh Pro (TMPro): a font asset, loaded like any other asset. No text is drawn
// here, so it holds nothing more.
namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.ScriptableObject
    {
    }
}
