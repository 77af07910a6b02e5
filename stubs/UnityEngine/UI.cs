// Stand-in for Unity's UI: the Text that the scripts set.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
