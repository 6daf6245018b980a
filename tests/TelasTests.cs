/*
 * Drives the game through Jogar to check that the game-over screen and several timed or keyed
 * screens move on. Each screen is added on its own object, one after another, within a single
 * running game, so each check follows the scene left by the step before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Screens that no scene of the game holds sit on an object of their own.
public class TelasTests
{
	/// <summary>
	/// Names each object after its component type, so lookups such as Jogar.Objeto("EscapeTimer")
	/// find it.
	/// </summary>
	static T Tela<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	static GameObject Prefab(string nome)
	{
		GameObject prefab = new GameObject(nome);
		Host.Prefab(prefab);
		return prefab;
	}

	[Fact]
	public void GameOverDrawsItsBoxAndRestartLoadsControle()
	{
		Jogar.Inicia();
		Jogar.Faz("send Menu LoadScene menu_sair", "wait");
		Assert.Equal(new[] { "box", "button Reiniciar" }, Host.gui);
		Jogar.Faz("click Reiniciar");
		Assert.Equal("controle", Jogar.Cena());
		Assert.Equal(1, Jogar.Acha<Gerenciador>().ciclo_atual);
		Jogar.SemErros();
	}

	[Fact]
	public void TimedAndKeyedScreensMoveOn()
	{
		Jogar.Inicia();
		Jogar.Faz("scene creditos");
		Tela<park>();
		Jogar.Faz("wait", "key Space");
		Assert.Equal("menu", Jogar.Cena());

		EscapeTimer escape = Tela<EscapeTimer>();
		escape.tela = Prefab("Historia");
		// The 4.4 and 0.2 second waits bracket the delay: nothing at 4.4 seconds, Historia present
		// by 4.6.
		Jogar.Faz("wait 4.4");
		Assert.Null(Jogar.Objeto("Historia"));
		Jogar.Faz("wait 0.2");
		Assert.NotNull(Jogar.Objeto("Historia"));
		Assert.Null(Jogar.Objeto("EscapeTimer"));
		escape.CarregaCena("creditos");
		Jogar.Faz("wait");
		Assert.Equal("creditos", Jogar.Cena());

		Tela<TelaChave>();
		// Same bracketing: still creditos at 9.4 seconds, plataforma1 by 9.6.
		Jogar.Faz("wait 9.4");
		Assert.Equal("creditos", Jogar.Cena());
		Jogar.Faz("wait 0.2");
		Assert.Equal("plataforma1", Jogar.Cena());

		Tela<FalhouMiniGame1>();
		Jogar.Faz("wait 9.6");
		Assert.Equal("menu", Jogar.Cena());

		Controle controle = Tela<Controle>();
		controle.TelaInicio = Prefab("Inicio");
		controle.TelaErro = Prefab("Erro");
		Jogar.Faz("wait 9.4");
		Assert.NotNull(Jogar.Objeto("Inicio"));
		Jogar.Faz("wait 0.2");
		Assert.Null(Jogar.Objeto("Inicio"));
		GameObject erro = Jogar.Objeto("Erro");
		// A further second leaves the same Erro instance, so it is not replaced.
		Jogar.Faz("wait 1");
		Assert.Same(erro, Jogar.Objeto("Erro"));

		Cronometro cronometro = Tela<Cronometro>();
		cronometro.contador = cronometro.gameObject.AddComponent<Text>();
		Pergunta pergunta = Tela<Pergunta>();
		pergunta.text = pergunta.gameObject.AddComponent<Text>();
		// After 2.4 seconds the timer reads 28.
		Jogar.Faz("wait 2.4");
		Assert.Equal("28", cronometro.contador.text);
		Assert.Equal("Em que nível de processamento se encontra este alimento?", pergunta.text.text);
		Jogar.SemErros();
	}
}
