// Stand-in for UnityEngine.UI.Text (Unity is not available here): the string it would draw.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
