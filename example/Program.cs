/*
 * The host's part, which Unity plays in the game: starts with the GameData object and the menu
 * scene, builds each scene when it loads (Cenas.cs) and reads one command a line from standard
 * input until quit, the end of the input or Application.Quit. The commands are in README.md.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Jogo.Iniciar(Console.Out);
		string linha;
		while (!Host.quit && (linha = Console.ReadLine()) != null) Jogo.Comando(linha);
	}
}

public static class Jogo
{
	static TextWriter saida = Console.Out;
	static bool ligado;
	static bool carregou;

	public static void Iniciar(TextWriter escreve)
	{
		saida = escreve;
		Host.Reset();
		if (!ligado) SceneManager.sceneLoaded += (cena, modo) => { saida.WriteLine("scene: " + cena.name); Cenas.Monta(cena.name); carregou = true; };
		ligado = true;
		new GameObject("GameData").AddComponent<gameData>();
		Comando("scene menu");
	}

	// A scene that a command loads gets its first frame (Start, then Update) before the next command.
	public static void Comando(string linha)
	{
		Executa(linha);
		while (carregou && !Host.quit)
		{
			carregou = false;
			Host.Frame();
		}
	}

	static void Executa(string linha)
	{
		string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		string arg = p.Length > 1 ? p[1] : null;
		switch (p[0])
		{
			case "scene": SceneManager.LoadScene(arg); Host.Frame(); return;
			case "wait": Quadros(Segundos(arg)); return;
			case "key":
				KeyCode tecla = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
				Host.Press(tecla);
				Quadros(Segundos(p.Length > 2 ? p[2] : null));
				Host.Release(tecla);
				return;
			case "click": Host.Frame(() => Clica(string.Join(" ", p.Skip(1)))); return;
			case "send": Host.Frame(() => Envia(Acha(arg), p[2], p.Length > 3 ? p[3] : null)); return;
			case "set": Host.Frame(() => Ajusta(Acha(arg), p[2])); return;
			case "collide": Host.Frame(() => Host.Collide(Acha(arg), Acha(p[2]))); return;
			case "show": Mostra(); return;
			case "quit": Host.quit = true; return;
			default: Console.Error.WriteLine("unknown command: " + p[0]); return;
		}
	}

	// The Button on that object, or else the OnGUI button with that label.
	static void Clica(string nome)
	{
		Button botao = Acha(nome)?.GetComponent<Button>();
		if (botao != null) botao.onClick.Invoke();
		else Host.ClickGui(nome);
	}

	static void Ajusta(GameObject alvo, string valor)
	{
		if (alvo.GetComponent<Slider>() != null) alvo.GetComponent<Slider>().value = float.Parse(valor, CultureInfo.InvariantCulture);
		else alvo.GetComponent<Dropdown>().value = int.Parse(valor);
	}

	static int Segundos(string s) { return s == null ? 1 : Math.Max(1, (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) / Host.frameTime)); }

	static void Quadros(int n) { for (int i = 0; i < n && !Host.quit; i++) Host.Frame(); }

	// An active object by its name, or by the name of the prefab it was instantiated from.
	public static GameObject Acha(string nome)
	{
		return Host.NaCena().FirstOrDefault(go => go.name == nome) ?? Host.NaCena().FirstOrDefault(go => go.name == nome + "(Clone)");
	}

	// What an inspector-wired button or dropdown does: a public method of a script on the object.
	static void Envia(GameObject go, string metodo, string arg)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance);
			if (m == null) continue;
			m.Invoke(mb, m.GetParameters().Select(x => Convert.ChangeType(arg, x.ParameterType, CultureInfo.InvariantCulture)).ToArray());
			return;
		}
	}

	static void Mostra()
	{
		saida.WriteLine("== " + SceneManager.GetActiveScene().name);
		foreach (GameObject go in Host.NaCena())
		{
			foreach (Component c in go.GetComponents<Component>())
			{
				string s = null;
				if (c is Text t && t.enabled && t.text.Length > 0) s = "\"" + t.text.Replace("\n", "\\n") + "\"";
				else if (c is Slider sl) s = "slider " + sl.value.ToString("0.##", CultureInfo.InvariantCulture);
				else if (c is Image im && im.enabled && (im.overrideSprite ?? im.sprite) != null) s = "sprite " + (im.overrideSprite ?? im.sprite).name + Cor(im.color, ", ");
				else if (c is SpriteRenderer sr && sr.enabled && sr.sprite != null) s = "sprite " + sr.sprite.name + Cor(sr.color, ", ") + (sr.flipX ? ", flipped" : string.Empty);
				else if (c is Outline o) s = "outline" + Cor(o.effectColor, " ");
				else if (c is GUITexture g && g.texture != null) s = "texture " + g.texture.name;
				else if (c is AudioSource a) s = "sound " + (a.mute ? "muted" : "on") + (a.isPlaying ? ", playing" : string.Empty);
				if (s != null) saida.WriteLine(go.name + ": " + s);
			}
			if (new[] { "Player", "MainCamera", "Alimento", "Agua", "Diabete" }.Contains(go.tag) || go.GetComponent<Instanciador>() != null)
				saida.WriteLine(go.name + ": position " + (Vector2)go.transform.position);
		}
		foreach (string g in Host.gui) saida.WriteLine("gui: " + g);
	}

	// The colour's name, or its red, green and blue, after antes; nothing for white.
	static string Cor(Color cor, string antes)
	{
		if (cor.Equals(Color.white)) return string.Empty;
		int i = Array.IndexOf(new[] { Color.green, Color.yellow, Color.red }, cor);
		return antes + (i >= 0 ? new[] { "green", "yellow", "red" }[i] : string.Format(CultureInfo.InvariantCulture, "colour {0:0.##} {1:0.##} {2:0.##}", cor.r, cor.g, cor.b));
	}
}
