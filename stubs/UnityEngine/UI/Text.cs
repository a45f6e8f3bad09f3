// Stand-in for UnityEngine.UI.Text: a label's text, kept as a value.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
