// Stand-in for TextMesh Pro (namespace TMPro): text components that hold state only.
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : Graphic
	{
		string value = "";
		public string text { get => value; set => this.value = value ?? ""; }
		public float fontSize = 36;
	}
	public class TextMeshProUGUI : TMP_Text { }
}
