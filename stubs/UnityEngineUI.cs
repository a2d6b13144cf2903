// Stand-in for Unity UI's Text component: it only holds the text and colour a label would draw.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color;
    }
}
