// Stand-in for Unity UI's InputField: the text typed into it.
namespace UnityEngine.UI
{
    public class InputField : Behaviour
    {
        public string text = "";
    }
}
