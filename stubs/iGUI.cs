// Stand-in for the iGUI package, which is not here: a label with label.text.
namespace iGUI;

public class iGUILabel : UnityEngine.MonoBehaviour { public Text label = new(); }
public class Text { public string text; }
