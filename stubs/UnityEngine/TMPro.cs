// Stand-in for TextMesh Pro (namespace TMPro): text components that hold state only.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028 }
	public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, UpperCase = 16 }
	public class TMP_FontAsset : Object { }

	public abstract class TMP_Text : MaskableGraphic
	{
		string value = "";
		public virtual string text { get => value; set => this.value = value ?? ""; }
		public float fontSize = 36, fontSizeMin, fontSizeMax = 72, characterSpacing, lineSpacing;
		public bool enableAutoSizing, richText = true, enableWordWrapping = true;
		public TMP_FontAsset font;
		public FontStyles fontStyle;
		public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
		public float alpha { get => color.a; set => color.a = value; }
		public Color faceColor { get => color; set => color = value; }
		public float preferredWidth => value.Length * fontSize * 0.5f;
		public float preferredHeight => fontSize;
		public void SetText(string text) => this.text = text;
		public void SetText(string text, float arg0) => this.text = text.Replace("{0}", arg0.ToString());
		public void ForceMeshUpdate() { }
	}
	public class TextMeshProUGUI : TMP_Text { }
	public class TextMeshPro : TMP_Text { }
}
