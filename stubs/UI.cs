/*
 * Stand-in for the Unity engine (not Unity itself): UnityEngine.UI and UnityEngine.Events as plain
 * data and listeners. Text, Image, Outline, Slider (which clamps its value), Dropdown and Button,
 * with only the members the scripts call.
 */
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent
	{
		List<UnityAction> ouvintes = new List<UnityAction>();

		public void AddListener(UnityAction call) { ouvintes.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction ouvinte in ouvintes.ToArray()) ouvinte();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		public float fillAmount = 1f;
	}

	public class Outline : MonoBehaviour
	{
		public Color effectColor;
	}

	public class Dropdown : MonoBehaviour
	{
		public int value;
	}

	public class Slider : MonoBehaviour
	{
		float minimo;
		float maximo = 1f;
		float valor;

		// The value stays within minValue..maxValue.
		public float value { get { return valor; } set { valor = System.Math.Clamp(value, minimo, System.Math.Max(minimo, maximo)); } }
		public float minValue { get { return minimo; } set { minimo = value; this.value = valor; } }
		public float maxValue { get { return maximo; } set { maximo = value; this.value = valor; } }
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		// Listeners added at run time belong to this button only; a copy starts with none.
		[System.NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
		Image imagem;

		public Image image { get { return imagem ?? GetComponent<Image>(); } set { imagem = value; } }
	}
}
