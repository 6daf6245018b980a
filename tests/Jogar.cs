using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's one host, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's own scenes and commands.
static class Jogar
{
	public static StringWriter Inicia()
	{
		StringWriter saida = new StringWriter();
		Jogo.Iniciar(saida);
		return saida;
	}

	public static void Faz(params string[] comandos)
	{
		foreach (string comando in comandos) Jogo.Comando(comando);
	}

	public static T Acha<T>() where T : Object { return Object.FindObjectOfType<T>(); }

	public static GameObject Objeto(string nome) { return Jogo.Acha(nome); }

	public static string Cena() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

	// Answers the question on screen with the arrow of the right or the wrong alternative.
	public static void Responde(bool certo)
	{
		bool aEsquerda = Acha<ControleInicio>().resultado[0] == "A";
		Faz("key " + (aEsquerda == certo ? "LeftArrow" : "RightArrow"), "wait");
	}

	// Answers a whole round of minigame 1, hits first, and leaves the last screen with Space.
	public static void JogaMinigame1(int acertos)
	{
		int total = int.Parse(Acha<Gerenciador>().max_alim);
		for (int i = 0; i < total; i++)
		{
			Responde(i < acertos);
			Faz("key Space", "wait");
		}
	}

	// Minigame 1 won with every answer right, then its feedback left for the platform stage.
	public static void ChegaNaPlataforma()
	{
		Inicia();
		Faz("scene basico");
		JogaMinigame1(10);
		Faz("key Space", "wait", "key Space");
		Assert.Equal("plat1", Cena());
	}

	public static int Linhas(string arquivo)
	{
		string caminho = Path.Combine(Application.streamingAssetsPath, arquivo);
		return File.Exists(caminho) ? File.ReadAllLines(caminho).Length : 0;
	}

	public static string[] UltimaLinha(string arquivo)
	{
		return File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, arquivo)).Last().Split(';');
	}

	public static void SemErros() { Assert.Empty(Host.exceptions); }
}
