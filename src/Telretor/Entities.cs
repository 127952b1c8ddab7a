// The maker's framework: the interface entities, Button (a node that takes a press) and Text (a node that shows
// text, formatting values into its format).
using System;
using UnityEngine.Events;

namespace Telretor.Entities
{
	/// <summary>
	/// A node that takes a press. A press runs the press hooks and then the scene's binding, only while the
	/// button is shown and its interactions are on.
	/// </summary>
	public partial class Button : Node
	{
		/// <summary>
		/// The scene's binding of the button to its handler.
		/// </summary>
		public UnityEvent onClick = new UnityEvent();

		bool interactions = true;

		/// <summary>
		/// Whether a press is taken now: the button is shown, active in the scene and its interactions are on.
		/// </summary>
		public bool IsInteractable
		{
			get { return IsShown && gameObject.activeInHierarchy && interactions; }
		}

		public void SetInteractions(bool enabled)
		{
			interactions = enabled;
		}

		/// <summary>
		/// A press on the button (the host's tap).
		/// </summary>
		public void Click()
		{
			if (!IsInteractable)
			{
				return;
			}
			__nf21d3bcd02130c75e331866e();
			OnClick();
			__Activate();
			onClick.Invoke();
		}

		// The press hook, under the names the buttons override it by.
		protected virtual void __nf21d3bcd02130c75e331866e()
		{
		}

		protected virtual void OnClick()
		{
		}

		protected virtual void __Activate()
		{
		}
	}

	/// <summary>
	/// A node that shows text: SetText sets it, SetData formats values into the node's format (by default the
	/// text its label holds when first used, e.g. "{0}").
	/// </summary>
	public class Text : Node
	{
		/// <summary>
		/// The format SetData writes its values into ({0}, {1} ...).
		/// </summary>
		public string format;

		string value = string.Empty;

		/// <summary>
		/// The text shown.
		/// </summary>
		public string text
		{
			get
			{
				TMPro.TMP_Text tmp = GetComponent<TMPro.TMP_Text>();
				if (tmp != null)
				{
					return tmp.text;
				}
				UnityEngine.UI.Text label = GetComponent<UnityEngine.UI.Text>();
				return label != null ? label.text : value;
			}
			set
			{
				Format();
				this.value = value ?? string.Empty;
				TMPro.TMP_Text tmp = GetComponent<TMPro.TMP_Text>();
				if (tmp != null)
				{
					tmp.text = this.value;
				}
				UnityEngine.UI.Text label = GetComponent<UnityEngine.UI.Text>();
				if (label != null)
				{
					label.text = this.value;
				}
			}
		}

		public void SetText(string text)
		{
			this.text = text;
		}

		public void SetData(params int[] values)
		{
			Show(Array.ConvertAll(values ?? new int[0], v => (object)v));
		}

		public void SetData(params string[] values)
		{
			Show(values ?? new string[0]);
		}

		/// <summary>
		/// A short pulse that draws the eye to a changed text.
		/// </summary>
		public void PlayEffect()
		{
			Spawn(Sequence(Scale(0.1, 1.2), Scale(0.1, 1)));
		}

		string Format()
		{
			if (format == null)
			{
				format = text ?? string.Empty;
			}
			return format;
		}

		void Show(object[] values)
		{
			string f = Format();
			if (f.Contains("{"))
			{
				try
				{
					text = string.Format(f, values);
					return;
				}
				catch (FormatException)
				{
				}
			}
			text = string.Join(" ", Array.FindAll(values, v => v != null));
		}

		protected override void Awake()
		{
			base.Awake();
			Format();
		}
	}
}
