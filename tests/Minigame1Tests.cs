/*
 * Plays minigame 1 through keys, buttons, waits and direct field edits. It checks the drawn round,
 * the question screen, the right, wrong and time-out screens, the score rules, the mg1.csv log
 * rows and the end-of-round totals. Jogar.Responde reads ControleInicio.resultado[0] to learn
 * which side holds the right alternative. Some tests overwrite that entry, or
 * Gerenciador.indice_do_item, to reach a chosen case. Score.ponto is static and starts each round
 * at 0. The round's results end up in gameData.instance for the platform stage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Minigame1Tests
{
	static Text Texto(string nome) { return Jogar.Objeto(nome).GetComponent<Text>(); }

	/// <summary>
	/// Level texts indexed by np: 0 for in natura, 1 for processado, 2 for ultra processado.
	/// Expected alternatives are looked up here by AlimentoInfo.valueOf(item).np.
	/// </summary>
	static string[] niveis = { "in natura ou minimamente processado", "processado", "ultra processado" };

	[Fact]
	public void RoundDrawsTheCycleFoodsInItsSharesAndScoreStarts()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		Gerenciador gerenciador = Jogar.Acha<Gerenciador>();

		// The basic cycle splits its ten foods 4, 3 and 3 across the three levels, and the ten
		// indexed items must all differ.
		Assert.Equal(4, gerenciador.listaAlimentosIn.Count);
		Assert.Equal(3, gerenciador.listaAlimentosPro.Count);
		Assert.Equal(3, gerenciador.listaAlimentosUltra.Count);
		int[] itens = Enumerable.Range(0, 10).Select(gerenciador.GetItemNumberByIndex).ToArray();
		Assert.Equal(10, itens.Distinct().Count());
		Assert.Equal(10f, Jogar.Acha<Score>().max_alimentos);
		// 300 matches ten questions of 30 s each, the timer that is seen counting down from 30 on
		// the question screen.
		Assert.Equal(300f, Jogar.Acha<Score>().tempo_total_maximo);
		Assert.Equal(0, Score.ponto);
		Jogar.SemErros();
	}

	[Fact]
	public void EachCycleHasItsSharesAndTwoDifferentAlternatives()
	{
		// Each tuple holds the scene, its expected cycle number, and the expected counts per
		// level: 3/3/4 for intermediario and 3/3/6 for avancado.
		foreach (var (cena, ciclo, porNp) in new[] { ("intermediario", 2, new[] { 3, 3, 4 }), ("avancado", 3, new[] { 3, 3, 6 }) })
		{
			Jogar.Inicia();
			Jogar.Faz("scene " + cena);
			Gerenciador gerenciador = Jogar.Acha<Gerenciador>();
			Assert.Equal(ciclo, gerenciador.ciclo_atual);
			Assert.Equal(porNp, new[] { gerenciador.listaAlimentosIn.Count, gerenciador.listaAlimentosPro.Count, gerenciador.listaAlimentosUltra.Count });
			Assert.Equal(ciclo, Jogar.Acha<Score>().ciclo_atual);
		}
		Gerenciador g = Jogar.Acha<Gerenciador>();
		// For every food item, GeraTextos must return the letter of the correct side, the correct
		// level text, and a different level text as the other alternative.
		for (int item = 1; item <= AlimentoInfo.totalAlimentos; item++)
		{
			string[] textos = g.GeraTextos(item);
			Assert.Contains(textos[0], new[] { "A", "B" });
			Assert.Equal(niveis[AlimentoInfo.valueOf(item).np], textos[1]);
			Assert.NotEqual(textos[1], textos[2]);
			Assert.Contains(textos[2], niveis);
		}
		Jogar.SemErros();
	}

	[Fact]
	public void QuestionShowsTheFoodAndOpensTheAnswerScreenWritingALogRow()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		ControleInicio inicio = Jogar.Acha<ControleInicio>();
		int item = Jogar.Acha<Gerenciador>().GetItemNumberByIndex(0);
		Assert.Equal(AlimentoInfo.valueOf(item).nome, Texto("Alimento").text);
		Assert.Equal(item.ToString(), Jogar.Objeto("Figura").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("10", Texto("Restantes").text);
		string certa = niveis[AlimentoInfo.valueOf(item).np];
		Assert.Equal(certa, inicio.resultado[0] == "A" ? Texto("AlternativaA").text : Texto("AlternativaB").text);
		Assert.NotEqual(Texto("AlternativaA").text, Texto("AlternativaB").text);
		// Two seconds off the 30 s question timer leaves 28 on screen.
		Jogar.Faz("wait 2");
		Assert.Equal("28", Texto("Cronometro").text);

		int linhas = Jogar.Linhas("mg1.csv");
		Jogar.Responde(true);
		Assert.Equal(linhas + 1, Jogar.Linhas("mg1.csv"));
		string[] linha = Jogar.UltimaLinha("mg1.csv");
		// Column 0 is skipped. Columns 1 to 6 must hold the scene, cycle 1, the item, the right
		// level text, the gn field and True for a right answer.
		Assert.Equal(new[] { "basico", "1", item.ToString(), certa, "gn", "True" }, linha.Skip(1).Take(6).ToArray());
		Assert.NotNull(Jogar.Acha<ControleAcerto>());
		Assert.Null(Jogar.Acha<ControleInicio>());

		// Space leaves the answer screen for the next question, where Escape returns to the menu.
		Jogar.Faz("key Space", "wait", "key Escape");
		Assert.Equal("menu", Jogar.Cena());
		Jogar.SemErros();
	}

	[Fact]
	public void ArrowsButtonsAndTimeOutOpenTheRightScreen()
	{
		foreach (bool esquerda in new[] { true, false })
			foreach (bool certo in new[] { true, false })
			{
				Jogar.Inicia();
				Jogar.Faz("scene basico");
				ControleInicio inicio = Jogar.Acha<ControleInicio>();
				bool aEsquerda = inicio.resultado[0] == "A";
				// Moves the right alternative to whichever side makes this arrow right or wrong as
				// the case needs. For example, with esquerda true and certo false the right answer
				// must be on the right, so an "A" in resultado[0] becomes "B".
				if (aEsquerda != (esquerda == certo)) inicio.resultado[0] = aEsquerda ? "B" : "A";
				Jogar.Faz("key " + (esquerda ? "LeftArrow" : "RightArrow"), "wait");
				Assert.Equal(certo, Jogar.Acha<ControleAcerto>() != null);
				Assert.Equal(!certo, Jogar.Acha<ControleErro>() != null);
				Assert.Equal(certo, Jogar.Acha<Score>().matriz_respostas[0]);
			}

		Jogar.Inicia();
		Jogar.Faz("scene basico");
		int linhas = Jogar.Linhas("mg1.csv");
		string correto = Jogar.Acha<ControleInicio>().resultado[0];
		// Clicks BotaoA or BotaoB by the correct letter, then the wrong button on the next
		// question. Each click adds one mg1.csv row whose column 6 says True or False.
		Jogar.Faz("send TelaInicio Botao" + correto, "wait");
		Assert.NotNull(Jogar.Acha<ControleAcerto>());
		Assert.Equal((linhas + 1, "True"), (Jogar.Linhas("mg1.csv"), Jogar.UltimaLinha("mg1.csv")[6]));
		Jogar.Faz("key Space", "wait");
		correto = Jogar.Acha<ControleInicio>().resultado[0];
		Jogar.Faz("send TelaInicio Botao" + (correto == "A" ? "B" : "A"), "wait");
		Assert.NotNull(Jogar.Acha<ControleErro>());
		Assert.Equal((linhas + 2, "False"), (Jogar.Linhas("mg1.csv"), Jogar.UltimaLinha("mg1.csv")[6]));
		Jogar.Faz("key Space", "wait");

		linhas = Jogar.Linhas("mg1.csv");
		// At 29 s the question is still open; the 30th second times it out as an error. That error
		// is logged as False, with a response time above 29 in column 7.
		Jogar.Faz("wait 29");
		Assert.NotNull(Jogar.Acha<ControleInicio>());
		Jogar.Faz("wait 1");
		Assert.NotNull(Jogar.Acha<ControleErro>());
		Assert.Equal(linhas + 1, Jogar.Linhas("mg1.csv"));
		Assert.Equal("False", Jogar.UltimaLinha("mg1.csv")[6]);
		Assert.True(float.Parse(Jogar.UltimaLinha("mg1.csv")[7]) > 29f);

		// The older question screen labels its buttons with the texts it compares.
		ControleInicio_25_03_2017 antigo = new GameObject("Antigo").AddComponent<ControleInicio_25_03_2017>();
		// Gives the older screen four fresh Text components for its fields; the wait then runs a
		// frame before the button labels are read.
		Text[] textos = Enumerable.Range(0, 4).Select(i => new GameObject("Texto" + i).AddComponent<Text>()).ToArray();
		(antigo.descricao_alimento, antigo.cron, antigo.alternativaA, antigo.alternativaB) = (textos[0], textos[1], textos[2], textos[3]);
		Jogar.Faz("wait");
		Assert.Contains(antigo.processamento, new[] { antigo.alternativaA.text, antigo.alternativaB.text });
		Assert.NotEqual(antigo.alternativaA.text, antigo.alternativaB.text);
		Jogar.SemErros();
	}

	[Fact]
	public void CorrectScreenCountsTheHitAddsSevenAndGoesOn()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		Jogar.Responde(true);
		Score score = Jogar.Acha<Score>();
		Assert.Equal(1f, score.acertos);
		Assert.Equal(7, Score.ponto);
		Assert.Equal("7", Texto("Pontos").text);
		// One hit out of ten foods puts the progress slider at 0.1.
		Assert.Equal(0.1f, Jogar.Objeto("Progresso").GetComponent<Slider>().value, 3);
		Assert.StartsWith("Parabéns!!!. O alimento ", Texto("Resposta").text);

		Jogar.Faz("key Space", "wait");
		Assert.Equal(1, Jogar.Acha<Gerenciador>().GetIndexNumber());
		Assert.Equal("9", Texto("Restantes").text);
		Jogar.Responde(true);
		// The right-answer screen moves on by itself: still open after 9 s, the next question
		// (index 2) after 10 s.
		Jogar.Faz("wait 9");
		Assert.NotNull(Jogar.Acha<ControleAcerto>());
		Jogar.Faz("wait 1");
		Assert.NotNull(Jogar.Acha<ControleInicio>());
		Assert.Equal(2, Jogar.Acha<Gerenciador>().GetIndexNumber());

		// Its button on the last food ends the round as the timer does, and the hit is recorded.
		Jogar.Acha<Gerenciador>().indice_do_item = 9;
		Jogar.Responde(true);
		Jogar.Faz("send TelaCerto Continua", "wait");
		Assert.True(Jogar.Acha<Score>().matriz_respostas[9]);
		Assert.Equal("Ops, você não conquistou o item chave", Texto("Info").text);
		Assert.Equal(21, gameData.instance.geral.pontuacao);
		Jogar.SemErros();
	}

	[Fact]
	public void WrongScreenTakesFivePointsOrThreeAfterATimeOut()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		Jogar.Responde(false);
		Assert.Equal(-5, Score.ponto);
		Assert.Equal("-5", Texto("PerdePonto").text);
		Assert.Equal(1f, Jogar.Acha<Score>().erros);
		Assert.StartsWith("Ooops!!!. O alimento ", Texto("Resposta").text);

		// Space opens the next question, whose 30 s time-out costs 3 more, taking -5 to -8 and
		// showing -3.
		Jogar.Faz("key Space", "wait", "wait 30");
		Assert.Equal(-8, Score.ponto);
		Assert.Equal("-3", Texto("PerdePonto").text);
		Assert.False(Jogar.Acha<Score>().isOmissao);
		// The wrong-answer screen also advances on its own after 10 s, here to index 2.
		Jogar.Faz("wait 10");
		Assert.Equal(2, Jogar.Acha<Gerenciador>().GetIndexNumber());
		Assert.NotNull(Jogar.Acha<ControleInicio>());

		// Its button on the last food saves the round and shows the inventory, as the timer does.
		Jogar.Acha<Gerenciador>().indice_do_item = 9;
		Jogar.Responde(false);
		Jogar.Faz("send TelaErro Continua", "wait");
		Assert.Equal("Ops, você não conquistou o item chave", Texto("Info").text);
		// Three misses saved as -5 - 3 - 5 = -13.
		Assert.Equal(-13, gameData.instance.geral.pontuacao);
		Assert.Equal(3, gameData.instance.alimentos.listaAlimentosUltra.Count);
		Jogar.SemErros();
	}

	[Fact]
	public void LastFoodShowsTheItemWonThenTheTotalsAndGoesToThePlatform()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		Jogar.JogaMinigame1(10);
		Assert.Equal("Parabéns você conquistou o item chave", Texto("Info").text);
		Assert.False(Jogar.Objeto("PersonagemTriste").GetComponent<SpriteRenderer>().enabled);

		Jogar.Faz("key Space", "wait");
		// Ten hits at 7 points give 70; the key's bonus of 100 brings the total to 170.
		Assert.Equal("Bonus: 100", Texto("Bonus").text);
		Assert.Equal("Total Pontos: 170", Texto("TotalPontos").text);
		Assert.Equal("Inventario: Chave", Texto("Inventario").text);
		Assert.Equal("Acertou 10 perguntas, sua velocidade máxima é 10.", Texto("Velocidade").text);
		// Each answer took two frames, 0.2 s, of the 10 x 30 s.
		Assert.Equal("Economizou 298 segundos, seu pulo máximo é 298.", Texto("Pulo").text);

		// Space on the totals screen saves points, fase, nivel, velocidade and forca plus the ten
		// foods into gameData.instance, then loads plat1.
		Jogar.Faz("key Space");
		Geral geral = gameData.instance.geral;
		Assert.Equal((170, 1, 1, 10f), (geral.pontuacao, geral.fase, geral.nivel, geral.velocidade));
		Assert.Equal(298f, geral.forca, 2);
		Assert.Equal(10, gameData.instance.alimentos.listaAlimentosIn.Count + gameData.instance.alimentos.listaAlimentosPro.Count + gameData.instance.alimentos.listaAlimentosUltra.Count);
		Assert.Equal("plat1", Jogar.Cena());
		Jogar.SemErros();
	}

	[Fact]
	public void KeyNeedsMoreThanSeventyPercentAndALostRoundGoesToTheMenu()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		// Seven hits (70%) do not win the key: 7 x 7 - 3 x 5 = 34 points, shown once the feedback
		// times out after 10 s. Eight hits do win it.
		Jogar.JogaMinigame1(7);
		Assert.Equal("Ops, você não conquistou o item chave", Texto("Info").text);
		Assert.True(Jogar.Objeto("ChaveBloqueado").GetComponent<SpriteRenderer>().enabled);
		Jogar.Faz("wait 10.1");
		Assert.Equal("Bonus: 0", Texto("Bonus").text);
		Assert.Equal("Inventario: ", Texto("Inventario").text);
		Assert.Equal("Pontos: 34", Texto("Pontos").text);
		Jogar.Faz("key Space");
		Assert.Equal("menu", Jogar.Cena());

		Jogar.Faz("scene basico");
		Jogar.JogaMinigame1(8);
		Assert.True(Jogar.Acha<Score>().isChave);
		Assert.Equal("Parabéns você conquistou o item chave", Texto("Info").text);
		Jogar.SemErros();
	}
}
