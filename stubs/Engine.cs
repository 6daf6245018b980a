/*
 * Stand-in for the Unity engine (not Unity itself): the static services the scripts call. Time,
 * Input, Mathf, Random, Debug, Application, Resources, Screen, GUI, Gizmos and Physics2D, with only
 * the members the scripts call. Nothing is drawn: GUI records what it would draw in Host.gui.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, LeftShift, RightShift, LeftControl, RightControl
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		// GetKey while held, GetKeyDown on the first frame only.
		public static bool GetKey(KeyCode key) { return Host.apertadas.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Host.descidas.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Tecla(name)); }

		// "Horizontal" comes from the arrows.
		public static float GetAxisRaw(string axisName)
		{
			if (axisName != "Horizontal") return 0;
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}

		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

		static KeyCode Tecla(string nome)
		{
			switch (nome)
			{
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				default: return (KeyCode)Enum.Parse(typeof(KeyCode), nome, true);
			}
		}
	}

	public static class Mathf
	{
		// Halves go to the even number.
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }

		// A critically damped spring toward target over this frame's deltaTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			double omega = 2.0 / Math.Max(0.0001f, smoothTime);
			double t = Time.deltaTime, desvio = current - target;
			double b = currentVelocity + omega * desvio, decaimento = Math.Exp(-omega * t);
			currentVelocity = (float)((currentVelocity - omega * b * t) * decaimento);
			return (float)(target + (desvio + b * t) * decaimento);
		}
	}

	public static class Random
	{
		static System.Random gerador = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max) { return max <= min ? min : gerador.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	public static class Application
	{
		// The folder of the running program, where the build puts Recursos/ and Resources/.
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static string streamingAssetsPath
		{
			get { return Directory.CreateDirectory(Path.Combine(dataPath, "StreamingAssets")).FullName; }
		}

		public static void Quit() { Host.quit = true; }
	}

	public static class Resources
	{
		static Dictionary<string, Object> carregados = new Dictionary<string, Object>();

		// Images are PNG files under Resources/; null where no file exists.
		public static T Load<T>(string path) where T : Object
		{
			string chave = typeof(T).Name + ":" + path;
			if (!carregados.TryGetValue(chave, out Object achado))
			{
				string arquivo = Path.Combine(Application.dataPath, "Resources", path + ".png");
				if (!File.Exists(arquivo) || !(typeof(T) == typeof(Sprite) || typeof(T) == typeof(Texture2D))) return null;
				achado = (Object)Activator.CreateInstance(typeof(T), true);
				achado.name = Path.GetFileName(path);
				carregados[chave] = achado;
			}
			return (T)achado;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string pasta = Path.Combine(Application.dataPath, "Resources", path);
			if (!Directory.Exists(pasta)) return new T[0];
			return Directory.GetFiles(pasta, "*.png").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)))).Where(o => o != null).ToArray();
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class GUI
	{
		public static void Box(Rect position, Texture image) { Host.gui.Add("box"); }

		// True in the frame after Host.ClickGui named this label.
		public static bool Button(Rect position, string text)
		{
			Host.gui.Add("button " + text);
			return Host.cliqueGui == text;
		}
	}

	// Editor drawing: nothing at run time.
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Physics2D
	{
		// The first enabled collider on the mask's layers within radius of point.
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (GameObject go in Host.NaCena())
				if ((layerMask & (1 << go.layer)) != 0)
					foreach (Collider2D c in go.componentes.OfType<Collider2D>())
						if (c.enabled && c.Alcanca(point, radius)) return c;
			return null;
		}
	}
}
