// A plain stand-in for Unity's UI: the text that ScoreScript writes.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
