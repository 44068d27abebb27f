// Stand-in for TextMesh Pro: AuctionManager only has the using, so one type gives the namespace.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Text
    {
    }
}
