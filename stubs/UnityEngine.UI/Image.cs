// Stand-in for UnityEngine.UI.Image (Unity is not available here): the sprite it would draw.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
