// Stand-in for Unity UI's Image (art: only whether it shows).
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}
