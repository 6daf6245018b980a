/*
 * Plays the platform stage after winning minigame 1. It checks movement, the camera and jumping
 * jacks; the trucks that drop foods and water; how pickups change the four meters, score and
 * counters; the alarms and diabetes monsters; the door and its rules; the stage-end panels and the
 * plat1.csv log; and the lives. Most tests start from Jogar.ChegaNaPlataforma, which leaves 170
 * points and the ten minigame foods in gameData.instance. Solta instantiates the Instanciador food
 * prefab with a chosen item and runs one frame before returning it.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlataformaTests
{
	static Slider Medidor(string nome) { return Jogar.Objeto(nome).GetComponent<Slider>(); }

	static Alimento Solta(int item)
	{
		Alimento alimento = Object.Instantiate(Jogar.Acha<Instanciador>().alimento, Vector3.zero, Quaternion.identity);
		alimento.SetAlimentoItem(item);
		Jogar.Faz("wait");
		return alimento;
	}

	[Fact]
	public void PlayerWalksJumpsDoesJumpingJacksAndTheCameraFollows()
	{
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		// At this speed, one second of RightArrow moves the player from x 0 to 2.7, and the camera
		// catches up within 3 s.
		Assert.Equal(2.7f, player.velocidade, 3);
		Jogar.Faz("wait 1.5");
		// The 200 s stage clock shows 198 after 1.5 s.
		Assert.Equal("198", Jogar.Objeto("Tempo").GetComponent<Text>().text);
		Jogar.Faz("key RightArrow 1");
		Assert.Equal(2.7f, player.transform.position.x, 3);
		Transform camera = Jogar.Objeto("MainCamera").transform;
		Jogar.Faz("wait 3");
		Assert.Equal(2.7f, camera.position.x, 1);
		Assert.Equal(2f, camera.position.y, 1);
		Assert.True(Medidor("Kcal").value < 0);
		Jogar.Faz("key LeftArrow 0.2", "key LeftArrow 1");
		// Facing left is a y rotation of 180.
		Assert.Equal(180f, player.transform.eulerAngles.y);
		Assert.True(player.transform.position.x < 2.7f);

		Jogar.Faz("key Space");
		Assert.True(player.isJumped);
		Jogar.Faz("wait 0.5");
		Assert.False(player.isJumped);
		Assert.True(player.isGrounded);

		float kcal = Medidor("Kcal").value, hidra = Medidor("Hidra").value;
		Jogar.Faz("key P");
		Assert.True(player.isPolichinelo);
		// Standing still, the meters lose only what the jumping jacks cost.
		Assert.Equal(kcal - 50f, Medidor("Kcal").value, 0.001f);
		Assert.Equal(hidra - 20f, Medidor("Hidra").value, 0.001f);

		Jogar.Faz("key F2");
		Assert.True(camera.GetComponent<AudioSource>().mute);
		Jogar.Faz("key Escape");
		Assert.Equal("menu", Jogar.Cena());
		Jogar.SemErros();
	}

	[Fact]
	public void TrucksDropFoodsFromTheirListsAndWaterThatExpire()
	{
		Jogar.ChegaNaPlataforma();
		ListasAlimentos listas = gameData.instance.alimentos;
		GameObject bom = Jogar.Objeto("CaminhaoBom"), ruim = Jogar.Objeto("CaminhaoRuim");
		ruim.SetActive(false);
		Jogar.Faz("wait 2");
		// The good truck is expected at -10 + 5 x 2.1 = 0.5. After it flips at about 4.5 s, it
		// moves back 5 units per second.
		Assert.Equal(-10f + 5 * 2.1f, bom.transform.position.x, 0.01f);
		Jogar.Faz("wait 2.5");
		Assert.True(bom.GetComponentInChildren<SpriteRenderer>().flipX);
		float x = bom.transform.position.x;
		Jogar.Faz("wait 1");
		Assert.Equal(x - 5, bom.transform.position.x, 0.01f);
		foreach (GameObject caminhao in new[] { bom, ruim })
		{
			(caminhao == bom ? ruim : bom).SetActive(false);
			caminhao.SetActive(true);
			for (int i = 0; i < 60 && (Jogar.Objeto("Agua") == null || Jogar.Objeto("Alimento") == null); i++) Jogar.Faz("wait 1");
			Assert.NotNull(Jogar.Objeto("Agua"));
			Alimento[] alimentos = Host.NaCena().SelectMany(go => go.GetComponents<Alimento>()).ToArray();
			Assert.NotEmpty(alimentos);
			var lista = caminhao == bom ? listas.listaAlimentosIn.Concat(listas.listaAlimentosPro) : listas.listaAlimentosUltra;
			// The good truck may drop only in natura or processed foods from the saved lists; the
			// bad one only ultra-processed foods.
			Assert.All(alimentos, a => Assert.Contains(a.GetItem(), lista));
			caminhao.SetActive(false);
			Jogar.Faz("wait 16");
			Assert.Null(Jogar.Objeto("Alimento"));
			Assert.Null(Jogar.Objeto("Agua"));
		}
		Jogar.SemErros();
	}

	[Fact]
	public void FoodShowsItsNameNearThePlayerWhileCtrlIsHeldAndItsColour()
	{
		Jogar.ChegaNaPlataforma();
		Jogar.Faz("wait 6");
		Alimento caido = Jogar.Objeto("Alimento").GetComponent<Alimento>();
		float x = caido.transform.position.x;
		// Walks to the fallen food at 2.7 units per second, taking |x| / 2.7 s. The invariant
		// culture keeps a decimal point in the command.
		Jogar.Faz((x > 0 ? "key RightArrow " : "key LeftArrow ") + (Mathf.Abs(x) / 2.7f).ToString(CultureInfo.InvariantCulture));
		Assert.Equal(string.Empty, caido.descricao.text);
		Jogar.Faz("key LeftControl");
		Assert.Equal(AlimentoInfo.valueOf(caido.GetItem()).nome, caido.descricao.text);
		// One more second of walking leaves the food's name empty, even with Ctrl held.
		Jogar.Faz("key RightArrow 1", "key RightControl");
		Assert.Equal(string.Empty, caido.descricao.text);

		// Items 1, 13 and 25 cover the three levels; the frame colour follows np as green, yellow,
		// red.
		Color[] cores = { Color.green, Color.yellow, Color.red };
		foreach (int item in new[] { 1, 13, 25 })
		{
			Alimento alimento = Solta(item);
			Assert.Equal(cores[AlimentoInfo.valueOf(item).np], alimento.moldura.color);
			Assert.Equal(item.ToString(), alimento.alimento.GetComponent<SpriteRenderer>().sprite.name);
		}
		Jogar.SemErros();
	}

	[Fact]
	public void CollectingChangesMetersScoreAndCountsAndLogsFoodAndWater()
	{
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		LogPlat1 log = Jogar.Acha<LogPlat1>();
		Solta(1);
		Jogar.Faz("collide Player Alimento");
		Assert.Null(Jogar.Objeto("Alimento"));
		// From the 170 carried in, item 1 adds 10 to reach 180 and counts one in natura food; the
		// log records its meter changes and item.
		Assert.Equal((180, 1), (player.pontuacao, player.In));
		Assert.Equal(new[] { 0f, 10f, -10f, -10f }, log.medidores);
		Assert.Equal(1, log.logList.Last().alimento);

		Object.Instantiate(Jogar.Acha<Instanciador>().refAgua);
		Jogar.Faz("wait", "collide Player Agua");
		Assert.Null(Jogar.Objeto("Agua"));
		Assert.Equal("1", Jogar.Objeto("ContaAgua").GetComponent<Text>().text);
		// Water then adds -10, 40, -20 and -20, bringing the meters to -10, 50, -30, -30, and is
		// logged as item -1.
		Assert.Equal(new[] { -10f, 50f, -30f, -30f }, new[] { Medidor("Kcal").value, Medidor("Hidra").value, Medidor("PA").value, Medidor("Glic").value });
		Assert.Equal(-1, log.logList.Last().alimento);
		Assert.Equal(2, log.logList.Count);
		Jogar.SemErros();
	}

	[Fact]
	public void EachPickupChangesItsMetersAndCounter()
	{
		// Each delta is in the meter order kcal, hidra, pa, glic. Only foods change the score: 10
		// for item 1 and 3 for item 13.
		var casos = new (string nome, int item, float[] delta, string contador)[] {
			("Alimento", 1, new[] { 0f, 10, -10, -10 }, "InNatura"),
			("Alimento", 13, new[] { 40f, -10, -10, 10 }, "Processados"),
			("Agua", 0, new[] { -10f, 40, -20, -20 }, "Agua"),
			("Sal", 0, new[] { 10f, -10, 20, 0 }, "Sal"),
			("Acucar", 0, new[] { 20f, 0, 0, 20 }, "Acucar"),
			("Sedentario", 0, new[] { 20f, 0, 20, 20 }, "Sedentario"),
			("Sono", 0, new[] { -10f, 0, -10, -10 }, "Sono") };
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		foreach (var (nome, item, delta, contador) in casos)
		{
			if (item > 0) Solta(item);
			if (nome == "Agua") Object.Instantiate(Jogar.Acha<Instanciador>().refAgua);
			float[] antes = { player.kcal.value, player.hidra.value, player.pa.value, player.glic.value };
			int pontos = player.pontuacao;
			Jogar.Faz("wait", "collide Player " + nome);
			float[] depois = { player.kcal.value, player.hidra.value, player.pa.value, player.glic.value };
			Assert.Equal(delta, depois.Zip(antes, (d, a) => d - a).ToArray());
			Assert.Equal("1", Jogar.Objeto("Conta" + contador).GetComponent<Text>().text);
			Assert.Equal(pontos + (item == 1 ? 10 : item == 13 ? 3 : 0), player.pontuacao);
		}
		// The ultra-processed item 25 counts in Ultra and is expected to leave kcal at 100.
		Solta(25);
		Jogar.Faz("collide Player Alimento");
		Assert.Equal((100f, 1), (player.kcal.value, player.Ultra));
		Jogar.SemErros();
	}

	[Fact]
	public void AlarmBlinksAndSoundsOutsideSixty()
	{
		Jogar.ChegaNaPlataforma();
		GameObject alerta = Jogar.Objeto("AlertaKcal");
		Image fundo = alerta.GetComponent<Image>();
		// Above 60 or below -60, the kcal alert alternates the cor20 and cor1 sprites each second
		// and plays its sound. At 59 it shows cor1 and is silent.
		Jogar.Faz("set Kcal 70", "wait 1");
		Assert.Equal("cor20", fundo.overrideSprite.name);
		Assert.True(alerta.GetComponent<AudioSource>().isPlaying);
		Jogar.Faz("wait 1");
		Assert.Equal("cor1", fundo.overrideSprite.name);
		Jogar.Faz("set Kcal -60", "wait 1");
		Assert.Equal("cor20", fundo.overrideSprite.name);
		Jogar.Faz("set Kcal 59", "wait 1");
		Assert.Equal("cor1", fundo.overrideSprite.name);
		Assert.False(alerta.GetComponent<AudioSource>().isPlaying);
		Assert.False(Jogar.Objeto("AlertaHidra").GetComponent<AudioSource>().isPlaying);
		Jogar.SemErros();
	}

	[Fact]
	public void DiabetesMonstersComeAtKcalMaxFaceThePlayerAndCount()
	{
		Jogar.ChegaNaPlataforma();
		// Kcal 80 brings only the first monster. Dropping to 0 and returning to 100 brings the
		// second, and touching the first hides it and adds one diabetes.
		Jogar.Faz("set Kcal 80", "wait");
		GameObject monstro = Jogar.Objeto("Diabete1");
		Assert.NotNull(monstro);
		Assert.Null(Jogar.Objeto("Diabete2"));
		Jogar.Faz("wait");
		Assert.False(monstro.GetComponent<SpriteRenderer>().flipX);
		// Moving the player to x 10 is expected to flip the monster toward him.
		Jogar.Acha<Player1>().transform.position = new Vector3(10, 0, 0);
		Jogar.Faz("wait");
		Assert.True(monstro.GetComponent<SpriteRenderer>().flipX);
		Jogar.Faz("set Kcal 0", "set Kcal 100");
		Assert.NotNull(Jogar.Objeto("Diabete2"));
		Jogar.Faz("collide Player Diabete1");
		Assert.False(monstro.activeSelf);
		Assert.Equal(1, Jogar.Acha<Player1>().diabetes);
		Jogar.SemErros();
	}

	[Fact]
	public void DoorShowsTheKeyOpensAndPassesTheStageAndTheTimerFailsIt()
	{
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		Jogar.Faz("collide Player Porta");
		Assert.False(player.portaAberta);
		// With 10 in natura and 5 processed foods, and the rest as ChegaNaPlataforma left it, the
		// key appears. The next touch opens the door and shifts its collider; the one after passes
		// the stage.
		player.In = 10;
		player.Pro = 5;
		Jogar.Faz("wait", "wait");
		Assert.NotNull(Jogar.Objeto("Chave"));
		Jogar.Faz("collide Player Porta");
		Assert.True(player.portaAberta);
		Assert.Equal(0.5f, Jogar.Objeto("Porta").GetComponent<Collider2D>().offset.x);
		Jogar.Faz("collide Player Porta");
		Assert.Equal(1, Jogar.Acha<LogPlat1>().passouFase);
		Assert.NotNull(Jogar.Acha<PlatFeedBackControl>());

		Jogar.ChegaNaPlataforma();
		// The 200 s timer has not failed the stage at 199.5 s but has by 200.1 s.
		Jogar.Faz("wait 199.5");
		Assert.Null(Jogar.Acha<PlatFeedBackControl>());
		Jogar.Faz("wait 0.6");
		Assert.Equal(0, Jogar.Acha<LogPlat1>().passouFase);
		Assert.NotNull(Jogar.Acha<PlatFeedBackControl>());
		Jogar.SemErros();
	}

	[Fact]
	public void DoorConditionNeedsEveryRule()
	{
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		// Ajusta meets the rule with every value at its limit. Each breaker moves one value a
		// single step past it: In 9, Pro 4, Ultra 6, diabetes 4, score 149, kcal 51 or hidra -51
		// each turn the condition off.
		void Ajusta() { player.In = 10; player.Pro = 5; player.Ultra = 5; player.diabetes = 3; player.pontuacao = 150; player.kcal.value = 50; player.hidra.value = -50; }
		Ajusta();
		Jogar.Faz("wait");
		Assert.True(player.condicaoPorta);
		System.Action[] quebras = { () => player.In = 9, () => player.Pro = 4, () => player.Ultra = 6, () => player.diabetes = 4,
			() => player.pontuacao = 149, () => player.kcal.value = 51, () => player.hidra.value = -51 };
		foreach (System.Action quebra in quebras)
		{
			Ajusta();
			quebra();
			Jogar.Faz("wait");
			Assert.False(player.condicaoPorta);
			Assert.Null(Jogar.Objeto("Chave"));
		}
		Jogar.SemErros();
	}

	[Fact]
	public void StageEndSavesTheLogShowsBothPanelsAndGoesOn()
	{
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		int linhas = Jogar.Linhas("plat1.csv");
		Solta(1);
		Jogar.Faz("collide Player Alimento");
		player.In = 10;
		player.Pro = 5;
		Jogar.Faz("wait", "collide Player Porta", "collide Player Porta", "wait");
		// OnEnable and Start each append the header and the one row.
		Assert.Equal(linhas + 4, Jogar.Linhas("plat1.csv"));
		Assert.Null(Jogar.Objeto("ObjetosPlataforma"));
		Assert.Null(Jogar.Objeto("PainelDesempenho"));
		Assert.Equal("Parabéns!\n Você concluiu a primeira fase", Jogar.Objeto("Titulo").GetComponent<Text>().text);
		// The inventory button hides its panel and shows the performance text. The next button
		// loads minigame2 with the 180 points saved.
		Jogar.Faz("click BotaoInventario", "wait");
		Assert.Null(Jogar.Objeto("PainelInventario"));
		string desempenho = Jogar.Objeto("Desempenho").GetComponent<Text>().text;
		Assert.Contains("Nível: Básico\n", desempenho);
		Assert.Contains("    -In Natura: 1\n", desempenho);
		Assert.Contains("Pontuação: 180\n", desempenho);
		Jogar.Faz("click BotaoDesempenho");
		Assert.Equal("minigame2", Jogar.Cena());
		Assert.Equal(180, gameData.instance.geral.pontuacao);

		Jogar.ChegaNaPlataforma();
		player = Jogar.Acha<Player1>();
		// Once the timer has run out, RightArrow no longer moves the player or changes the clock.
		// The failed stage reloads plat1 with the earlier 170 points.
		Jogar.Faz("wait 200.1");
		Vector3 onde = player.transform.position;
		string tempo = Jogar.Objeto("Tempo").GetComponent<Text>().text;
		Jogar.Faz("key RightArrow 1");
		Assert.Equal((onde, tempo), (player.transform.position, Jogar.Objeto("Tempo").GetComponent<Text>().text));
		Assert.Equal("Ops!\nVocê não conseguiu passar para próxima fase", Jogar.Objeto("Titulo").GetComponent<Text>().text);
		Assert.True(Jogar.Objeto("PersonagemTriste").GetComponent<Image>().enabled);
		Jogar.Faz("click BotaoInventario", "wait", "click BotaoDesempenho");
		Assert.Equal("plat1", Jogar.Cena());
		Assert.Equal(170, gameData.instance.geral.pontuacao);
		Jogar.SemErros();
	}

	[Fact]
	public void LogRowsMarkWaterAndDropAccents()
	{
		Jogar.ChegaNaPlataforma();
		gameData.instance.geral.nome = "João";
		LogPlat1 log = Jogar.Acha<LogPlat1>();
		log.addLog(new LogPlatRow("t1", 10, 1, 0, 0, 1, 180, new[] { 1f, 2f, 3f, 4f }, 150.5f));
		log.addLog(new LogPlatRow("t2", -1, 1, 0, 0, 1, 175, new[] { 1f, 42f, 3f, 4f }, 149f));
		Assert.Equal(175, log.pontuacao);
		int linhas = Jogar.Linhas("plat1.csv");
		log.saveToFile();
		string[] arquivo = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "plat1.csv"));
		Assert.Equal(linhas + 3, arquivo.Length);
		// The accented name loses its accents and item 1 is written as Maca. The water row, item
		// -1, shows ---- and Garrafa de agua. Meter and time values get two decimals.
		Assert.Equal("t1;0;Joao;1;10;Maca;0;----;1.00;2.00;3.00;4.00;1;0;0;1;180;150.50", arquivo[linhas + 1]);
		Assert.Equal("t2;0;Joao;1;----;Garrafa de agua;----;----;1.00;42.00;3.00;4.00;1;0;0;1;175;149.00", arquivo[linhas + 2]);
		Jogar.SemErros();
	}

	[Fact]
	public void KillerTakesALifeAndRestartsUntilLivesRunOut()
	{
		Jogar.ChegaNaPlataforma();
		Player1 player = Jogar.Acha<Player1>();
		Vidas vidas = Jogar.Acha<Vidas>();
		Assert.Equal(3, vidas.vidas);
		// Each Killer touch uses one life, shows vidaAtual at the new count and puts the player
		// back at x 0. The third touch, with three lives, ends in GameOver.
		foreach (int vida in new[] { 1, 2 })
		{
			Jogar.Faz("key RightArrow 1", "collide Player Killer");
			Assert.Equal(vida, vidas.contador);
			Assert.Same(vidas.vidaAtual[vida], vidas.GetComponent<GUITexture>().texture);
			Assert.Equal(0f, player.transform.position.x);
			Assert.Equal("plat1", Jogar.Cena());
		}
		Jogar.Faz("collide Player Killer");
		Assert.Equal("GameOver", Jogar.Cena());
		Jogar.SemErros();
	}
}
