/*
 * Plays minigame 2 from a player record set as the platform stage leaves it. It checks how
 * questions pair foods, how hits, misses and time-outs are scored through Log, what the answer
 * screen shows, and how the round ends, writes mg2.csv and restarts. Entra must come first in each
 * test, since it resets the host, sets 20 points and loads the scene. Responde picks the arrow
 * from infoAtual.ladoCorreto and waits two frames for the answer screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Minigame2Tests
{
	static GerenciadorMG2 Entra()
	{
		Jogar.Inicia();
		// As the platform stage leaves it: minigame 1 saved fase 1, nivel 1 and the points.
		gameData.instance.setGeral("0", "Jogador", 20, 1, 1, 0, 0);
		Jogar.Faz("scene minigame2");
		return Jogar.Acha<GerenciadorMG2>();
	}

	static Text Texto(string nome) { return Jogar.Objeto(nome).GetComponent<Text>(); }

	// Answers the question on screen by its side, then waits for the answer screen.
	static void Responde(bool certo)
	{
		bool esquerda = Jogar.Acha<GerenciadorMG2>().infoAtual.ladoCorreto == 0;
		Jogar.Faz("key " + (esquerda == certo ? "LeftArrow" : "RightArrow"), "wait", "wait");
	}

	// Ten answers, hits first, each answer screen left with Space, until the inventory shows.
	static void JogaRodada(int acertos)
	{
		// Each answer screen is left with Space plus two frames; the wait after the tenth answer
		// lets the inventory screen appear.
		for (int i = 0; i < 10; i++)
		{
			Responde(i < acertos);
			Jogar.Faz("key Space", "wait", "wait");
		}
		Jogar.Faz("wait");
	}

	[Fact]
	public void QuestionsPairDistinctFoodsOfDifferentLevelsInTheCycleShares()
	{
		// Run ten times because the draw varies. Every round must use twenty distinct foods and
		// place 4, 3 and 3 correct answers in levels 0, 1 and 2.
		for (int rodada = 0; rodada < 10; rodada++)
		{
			GerenciadorMG2 gerenciador = Entra();
			Assert.Equal(10, gerenciador.infoPergunta.Count);
			int[] itens = gerenciador.infoPergunta.SelectMany(p => p.alimento).ToArray();
			Assert.Equal(20, itens.Distinct().Count());
			int[] porNp = new int[3];
			foreach (RowPergunta p in gerenciador.infoPergunta)
			{
				int certo = p.alimento[p.ladoCorreto], outro = p.alimento[1 - p.ladoCorreto];
				Assert.NotEqual(AlimentoInfo.valueOf(certo).np, AlimentoInfo.valueOf(outro).np);
				// The prompt says mais when the correct food has the higher np. For example, a
				// correct np 2 food paired with an np 0 food reads "Escolha o alimento mais
				// processado".
				string relacao = AlimentoInfo.valueOf(certo).np > AlimentoInfo.valueOf(outro).np ? "mais" : "menos";
				Assert.Equal("Escolha o alimento " + relacao + " processado", p.textoPergunta);
				Assert.Equal(AlimentoInfo.valueOf(p.alimento[0]).nome, p.textoAlimento1);
				porNp[AlimentoInfo.valueOf(certo).np]++;
			}
			Assert.Equal(new[] { 4, 3, 3 }, porNp);
		}
		Jogar.SemErros();
	}

	[Fact]
	public void AnswersAreScoredThroughTheLogAndTheSliderShowsTheHits()
	{
		GerenciadorMG2 gerenciador = Entra();
		Log log = Jogar.Acha<Log>();
		Assert.Equal(gerenciador.infoAtual.textoAlimento1, Texto("Alimento1").text);
		Assert.Equal(gerenciador.infoAtual.textoPergunta, Texto("Pergunta").text);
		Responde(true);
		// From the 20 set by Entra, a hit adds 7 to reach 27 and fills the slider. A miss then
		// takes 3, to 24; a clicked hit brings 31; the 30 s time-out takes 5, to 26.
		Assert.Equal((27, 1, 0), (log.pontuacao, log.totalAcertos, log.totalErros));
		Assert.Equal(1f, Jogar.Objeto("Progresso").GetComponent<Slider>().value);
		Jogar.Faz("key Return", "wait", "wait");
		Responde(false);
		Assert.Equal((24, 1, 1), (log.pontuacao, log.totalAcertos, log.totalErros));
		Jogar.Faz("key Space", "wait", "wait");
		Jogar.Faz("click Botao" + (gerenciador.infoAtual.ladoCorreto + 1), "wait", "wait");
		Assert.Equal(31, log.pontuacao);
		Jogar.Faz("click Prosseguir", "wait", "wait", "wait 29");
		Assert.Equal(31, log.pontuacao);
		Jogar.Faz("wait 1");
		Assert.Equal((26, 2, 2), (log.pontuacao, log.totalAcertos, log.totalErros));
		Assert.Equal(new[] { true, false, true, false }, log.logRespostas.Select(r => r.acertou).ToArray());
		Assert.Equal(30f, log.logRespostas[3].tempoResposta);
		Jogar.SemErros();
	}

	[Fact]
	public void LogPointsNeverFallBelowZero()
	{
		Entra();
		Log log = Jogar.Acha<Log>();
		RowPergunta pergunta = Jogar.Acha<GerenciadorMG2>().infoAtual;
		// A -25 row from 0 is clamped at 0. The two rows' times, 3 and 2, sum to 5 in tempoTotal.
		log.addLog(new LogRow(false, 3, -25, "t", pergunta, 1));
		Assert.Equal((0, 1), (log.pontuacao, log.totalErros));
		log.addLog(new LogRow(true, 2, 7, "t", pergunta, 1));
		Assert.Equal((7, 1, 5f), (log.pontuacao, log.totalAcertos, log.tempoTotal));
	}

	[Fact]
	public void AnswerScreenShowsEachResultAndGoesOn()
	{
		GerenciadorMG2 gerenciador = Entra();
		Responde(true);
		Assert.Equal("Resposta correta", Texto("Titulo").text);
		Assert.Equal("+7", Texto("Pontos").text);
		Assert.Equal("Muito bem!\n" + gerenciador.infoAtual.textoResposta, Texto("Info").text);
		Assert.Equal(Color.green, Jogar.Objeto("Titulo").GetComponent<Outline>().effectColor);
		// The scroll is tinted green for a right answer and red for a wrong one, with matching
		// title outlines.
		Assert.Equal((Color)new Color32(108, 204, 121, 255), Jogar.Objeto("Pergaminho").GetComponent<Image>().color);
		Assert.True(Jogar.Objeto("CarinhaFeliz").GetComponent<Image>().enabled);
		Assert.False(Jogar.Objeto("CarinhaTriste").GetComponent<Image>().enabled);
		Assert.Equal("27", Texto("Pontuacao").text);
		Jogar.Faz("wait 29");
		Assert.NotNull(Jogar.Acha<TelaResposta>());
		// The answer screen is still up after 29 s and gives way to the next question by 30.2 s.
		Jogar.Faz("wait 1.2");
		Assert.NotNull(Jogar.Acha<TelaPergunta>());

		Responde(false);
		Assert.Equal("Resposta Incorreta", Texto("Titulo").text);
		Assert.Equal("-3", Texto("Pontos").text);
		Assert.Equal("Ops!\n" + gerenciador.infoAtual.textoResposta, Texto("Info").text);
		Assert.Equal(Color.red, Jogar.Objeto("Titulo").GetComponent<Outline>().effectColor);
		Assert.Equal((Color)new Color32(191, 117, 117, 255), Jogar.Objeto("Pergaminho").GetComponent<Image>().color);
		Assert.True(Jogar.Objeto("PersonagemTriste").GetComponent<Image>().enabled);
		Jogar.Faz("click Prosseguir", "wait", "wait 30");
		Assert.Equal("Tempo esgotado!", Texto("Titulo").text);
		Assert.Equal("-5", Texto("Pontos").text);
		Assert.Equal("Ops!\nO tempo acabou, não deixe isso acontecer!", Texto("Info").text);
		Jogar.SemErros();
	}

	[Fact]
	public void EndShowsTheItemThenTheTotalsWritesTheLogAndRestarts()
	{
		Entra();
		JogaRodada(7);
		Assert.Equal("Parabéns você conquistou o item chave", Texto("Info").text);
		int linhas = Jogar.Linhas("mg2.csv");
		Jogar.Faz("key Space", "wait", "wait", "wait");
		// Leaving the inventory appends eleven rows for the ten answers; the last row is read
		// below.
		Assert.Equal(linhas + 11, Jogar.Linhas("mg2.csv"));
		string[] ultima = Jogar.UltimaLinha("mg2.csv");
		Assert.Equal(new[] { "0", "Jogador", "1", "2", "1" }, ultima.Take(5).ToArray());
		// Pontuacao sums the answers' points: 7 x 7 - 3 x 3.
		Assert.Equal(("False", "40"), (ultima[12], ultima[13]));
		string desempenho = Texto("Desempenho").text;
		Assert.Contains("Nível: Básico\nQuantidade de erros: 3\nTotal de tempo: 300 segundos\n", desempenho);
		// Pontuação 60 is the 20 carried in plus this round's 40, with no bonus since the totals
		// show 0.
		Assert.Contains("Bonus: 0\nPontuação: 60\nTotal: 60\n", desempenho);
		Assert.Null(Jogar.Objeto("Progresso"));

		Jogar.Faz("click Reiniciar");
		Assert.Equal("minigame2", Jogar.Cena());
		Assert.Empty(Jogar.Acha<Log>().logRespostas);

		// Six hits of ten miss the key, where seven earned it above.
		Entra();
		JogaRodada(6);
		Assert.Equal("Ops, você não conquistou o item chave", Texto("Info").text);
		Jogar.SemErros();
	}
}
