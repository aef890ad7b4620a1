// Stand-in for TextMesh Pro (TMPro), which the game's scripts only name in a using.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
