/*
 * The game's scenes, made in code from the scripts' own components with the field values their
 * scripts need, as the editor's scene files would hold them. Objects are made in the order their
 * Start reads each other. Prefabs are objects kept out of the scene (Host.Prefab) that the scripts
 * instantiate. Missing art is a blank placeholder.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Cenas
{
	/// <summary>
	/// The scene name is lowercased before matching, so "Menu" and "menu" build the same objects. A
	/// name with no case here builds nothing, and the loaded scene stays empty.
	/// </summary>
	public static void Monta(string cena)
	{
		switch (cena.ToLowerInvariant())
		{
			case "menu": Menu(); break;
			case "dropdown_alimentos": Alimentos(); break;
			// Both names build the first cycle. The number becomes Gerenciador's ciclo_atual: 1
			// here, 2 for intermediario and 3 for avancado.
			case "basico": case "controle": Minigame1(1); break;
			case "intermediario": Minigame1(2); break;
			case "avancado": Minigame1(3); break;
			case "plat1": Plataforma(); break;
			case "minigame2": Minigame2(); break;
			// The game-over screen is given only a blank 1x1 texture.
			case "gameover": Objeto("GameOver").AddComponent<GameOver>().level1_gameover = new Texture2D(1, 1); break;
		}
	}

	static void Menu()
	{
		Objeto("Menu").AddComponent<Menu>();
		GameObject som = Objeto("BotaoSom");
		som.AddComponent<AudioSource>();
		// The button starts with the "ligado" sprite, the same name that ControlaSom holds as its
		// on image.
		som.AddComponent<Image>().sprite = Imagem("ligado");
		ControlaSom controla = som.AddComponent<ControlaSom>();
		// The Button sits on the same object as the Image and the AudioSource, and its click calls
		// testa_som. That is how "click BotaoSom" reaches it through Jogo.Clica, which invokes
		// onClick of the Button on the named object.
		controla.botao = som.AddComponent<Button>();
		controla.ligado = Imagem("ligado");
		controla.desligado = Imagem("desligado");
		controla.botao.onClick.AddListener(controla.testa_som);
	}

	static void Alimentos()
	{
		// Both dropdowns are children of the screen, and both are handed to the Menu script on the
		// screen object itself.
		GameObject tela = Objeto("TelaPGAlimentos");
		Dropdown grupos = Com<Dropdown>("Grupos", tela);
		Dropdown processos = Com<Dropdown>("Processos", tela);
		Menu menu = tela.AddComponent<Menu>();
		menu.dropdown_grupos = grupos;
		menu.dropdown_process = processos;
	}

	static void Minigame1(int ciclo)
	{
		// Each table is read from disk now, while the scene is being built, so a missing file
		// throws here.
		LeCiclosCSV ciclos = Com<LeCiclosCSV>("Ciclos");
		ciclos.file = Tabela("ciclos.csv");
		LeAlimentosCSV2 alimentos = Com<LeAlimentosCSV2>("Alimentos");
		alimentos.file = Tabela("alimentos2.csv");
		Gerenciador gerenciador = Com<Gerenciador>("Gerenciador");
		gerenciador.ciclo_atual = ciclo;
		// Both readers are placed under the manager's object in the hierarchy.
		ciclos.transform.parent = gerenciador.transform;
		alimentos.transform.parent = gerenciador.transform;
		Com<Score>("Score");

		// Each feedback field gets its own Text child, named after the value it shows and placed
		// under the feedback object.
		FeedBackMg1 feedback = Com<FeedBackMg1>("FeedBackMg1");
		feedback.nivel = Texto("Nivel", feedback);
		feedback.total_alimentos = Texto("TotalAlimentos", feedback);
		feedback.total_acertos = Texto("TotalAcertos", feedback);
		feedback.total_erros = Texto("TotalErros", feedback);
		feedback.total_tempo = Texto("TotalTempo", feedback);
		feedback.tempo_utilizado = Texto("TempoUtilizado", feedback);
		feedback.inventario = Texto("Inventario", feedback);
		feedback.pontos = Texto("Pontos", feedback);
		feedback.bonus = Texto("Bonus", feedback);
		feedback.total_pontos = Texto("TotalPontos", feedback);
		feedback.velocidade_inicial = Texto("Velocidade", feedback);
		feedback.pulo_inicial = Texto("Pulo", feedback);
		// The inventory is given the feedback screen's object as the screen that follows it.
		TelaInventario inventario = Inventario(feedback.gameObject);

		ControleInicio inicio = Com<ControleInicio>("TelaInicio");
		ControleAcerto certo = Com<ControleAcerto>("TelaCerto");
		ControleErro erro = Com<ControleErro>("TelaErro");
		// The start screen holds both answer screens, and each answer screen below points back to
		// the start screen and on to the inventory.
		inicio.TelaCerto = certo.gameObject;
		inicio.TelaErro = erro.gameObject;
		// Children of different screens share names such as "Progresso" and "Pontos". Jogo.Acha
		// returns the first active match, so a command using one of those names reaches whichever
		// screen it finds first.
		inicio.slider = Com<Slider>("Progresso", inicio);
		inicio.pontos = Texto("Pontos", inicio);
		inicio.descricao_alimento = Texto("Alimento", inicio);
		inicio.numero_alimentos = Texto("Restantes", inicio);
		inicio.cron = Texto("Cronometro", inicio);
		inicio.alternativaA = Texto("AlternativaA", inicio);
		inicio.alternativaB = Texto("AlternativaB", inicio);
		inicio.imagem_alimento = Com<Image>("Imagem", inicio);
		inicio.alimento = Com<SpriteRenderer>("Figura", inicio).gameObject;

		certo.TelaInicio = inicio.gameObject;
		certo.telaInventario = inventario.gameObject;
		certo.slider = Com<Slider>("Progresso", certo);
		certo.descricao_alimento = Texto("Alimento", certo);
		certo.texto_resposta = Texto("Resposta", certo);
		certo.pontos = Texto("Pontos", certo);
		certo.numero_alimentos = Texto("Restantes", certo);
		certo.alimento = Com<SpriteRenderer>("Figura", certo).gameObject;

		erro.TelaInicio = inicio.gameObject;
		erro.telaInventario = inventario.gameObject;
		erro.slider = Com<Slider>("Progresso", erro);
		erro.descricao_alimento = Texto("Alimento", erro);
		erro.texto_resposta = Texto("Resposta", erro);
		erro.pontos = Texto("Pontos", erro);
		erro.numero_alimentos = Texto("Restantes", erro);
		erro.perde_ponto = Texto("PerdePonto", erro);
		erro.alimento = Com<SpriteRenderer>("Figura", erro).gameObject;

		// All five screens are wired before they are kept out of the scene.
		foreach (Component prefab in new Component[] { feedback, inventario, inicio, certo, erro }) Host.Prefab(prefab.gameObject);
		// Only a copy of the start screen enters the scene. Its name gains "(Clone)", and
		// Jogo.Acha still finds it under the plain name TelaInicio.
		Object.Instantiate(inicio.gameObject);
	}

	// The magic-item screen; proximaTela is the screen that follows it.
	static TelaInventario Inventario(GameObject proxima)
	{
		TelaInventario tela = Com<TelaInventario>("TelaInventario");
		// Each item adds one entry to both lists in the same order, so index i of itensMagicos and
		// imgBloqueado refers to the same item. For example, index 3 is Pocao in both.
		foreach (string item in new[] { "Chave", "Mapa", "Po", "Pocao", "Cajado" })
		{
			GameObject magico = Objeto(item, tela.gameObject);
			magico.AddComponent<Halo>();
			tela.itensMagicos.Add(magico);
			SpriteRenderer bloqueado = Com<SpriteRenderer>(item + "Bloqueado", tela);
			// The blocked sprite starts disabled, and Mostra lists only enabled sprite renderers.
			bloqueado.enabled = false;
			tela.imgBloqueado.Add(bloqueado);
		}
		// The happy character is added first, at index 0, and the sad one at index 1.
		foreach (string figura in new[] { "PersonagemFeliz", "PersonagemTriste" })
		{
			SpriteRenderer personagem = Com<SpriteRenderer>(figura, tela);
			personagem.sprite = Imagem(figura);
			tela.personagem.Add(personagem);
		}
		tela.txtInfo = Texto("Info", tela);
		tela.txtBotao = Texto("TextoBotao", tela);
		tela.botaoSair = Com<Button>("Prosseguir", tela);
		// With no next screen, as in Minigame2, the inventory lists itself as the screen that
		// follows.
		tela.proximaTela.Add(proxima ?? tela.gameObject);
		return tela;
	}

	static void Plataforma()
	{
		LogPlat1 log = Com<LogPlat1>("LogPlat1");
		GameObject objetos = Objeto("ObjetosPlataforma");
		GameObject chao = Objeto("Chao", objetos);
		// Layer 8 is the only layer the player's mask (1 << 8, below) selects.
		// Physics2D.OverlapCircle keeps an object only when its layer's bit is set in the mask.
		chao.layer = 8;
		chao.transform.position = new Vector3(0, -1, 0);
		// Centred at y -1 with a height of 1, the ground's box spans y -1.5 to -0.5 and x -100 to
		// 100, so its top edge is at y -0.5.
		chao.AddComponent<BoxCollider2D>().size = new Vector2(200, 1);

		GameObject medidores = Objeto("Medidores");
		Slider[] sliders = new Slider[4];
		string[] nomes = { "Kcal", "Hidra", "PA", "Glic" };
		// Slider i is named nomes[i] and is handed out below in that order: 0 kcal, 1 hidra, 2 pa,
		// 3 glic. Each slider has an alert child carrying an image, a sound and AlertaVu.
		for (int i = 0; i < 4; i++)
		{
			sliders[i] = Com<Slider>(nomes[i], medidores);
			sliders[i].minValue = -100;
			sliders[i].maxValue = 100;
			GameObject fundo = Objeto("Alerta" + nomes[i], sliders[i].gameObject);
			fundo.AddComponent<Image>();
			fundo.AddComponent<AudioSource>();
			fundo.AddComponent<AlertaVu>();
		}

		GameObject p = Objeto("Player", objetos);
		p.tag = "Player";
		p.AddComponent<Animator>();
		p.AddComponent<Rigidbody2D>();
		p.AddComponent<BoxCollider2D>();
		Player1 player = p.AddComponent<Player1>();
		player.player = p.transform;
		player.kcal = sliders[0];
		player.hidra = sliders[1];
		player.pa = sliders[2];
		player.glic = sliders[3];
		GameObject hud = Objeto("Hud");
		player.texto_agua = Texto("ContaAgua", hud);
		player.texto_sal = Texto("ContaSal", hud);
		player.texto_acucar = Texto("ContaAcucar", hud);
		player.texto_sedentario = Texto("ContaSedentario", hud);
		player.texto_sono = Texto("ContaSono", hud);
		player.texto_min = Texto("ContaInNatura", hud);
		player.texto_pro = Texto("ContaProcessados", hud);
		player.texto_ultra = Texto("ContaUltraprocessados", hud);
		player.texto_alimentos = Texto("ContaAlimentos", hud);
		player.texto_tempo = Texto("Tempo", hud);
		player.texto_score = Texto("Pontuacao", hud);
		// With this mask, a circle of radius 0.2 at (0, -0.3) reaches Chao's top edge, since its
		// distance is exactly 0.2. A circle at (0, -0.2) misses, since its distance is 0.3.
		player.plataforma = 1 << 8;
		player.pontoColisaoPiso = new Vector2(0, -0.5f);
		player.raio = 0.2f;
		player.pontuacaoToWin = 150;
		// The same LogPlat1 is shared by the player, both trucks and the end screen.
		player.GOLog = log.gameObject;

		// Alimento and Agua are each built once as prefabs, and both trucks are handed the same
		// two objects.
		Alimento alimento = Com<Alimento>("Alimento");
		alimento.tag = "Alimento";
		alimento.gameObject.AddComponent<BoxCollider2D>();
		alimento.descricao = Texto("Descricao", alimento);
		alimento.alimento = Com<SpriteRenderer>("Figura", alimento).gameObject;
		alimento.moldura = Com<SpriteRenderer>("Moldura", alimento);
		alimento.moldura.sprite = Imagem("Moldura");
		Agua agua = Com<Agua>("Agua");
		agua.tag = "Agua";
		agua.gameObject.AddComponent<BoxCollider2D>();
		agua.agua = agua.gameObject;
		agua.gameObject.AddComponent<SpriteRenderer>().sprite = Imagem("Agua");
		Host.Prefab(alimento.gameObject);
		Host.Prefab(agua.gameObject);
		// The good truck stands at x -10 with isEsquerda true, and the bad truck stands at x 10
		// with isEsquerda false.
		foreach (bool bom in new[] { true, false })
		{
			Instanciador caminhao = Com<Instanciador>(bom ? "CaminhaoBom" : "CaminhaoRuim", objetos);
			// Nothing falls in the host: at y 1 a dropped food lies within Alimento's reach (2) of a player under it.
			caminhao.transform.position = new Vector3(bom ? -10 : 10, 1, 0);
			caminhao.isCaminhaoBom = bom;
			caminhao.isEsquerda = bom;
			caminhao.mxDelay = 4;
			caminhao.log = log;
			caminhao.alimento = alimento;
			caminhao.refAgua = agua;
			caminhao.textoCaminhao = Com<SpriteRenderer>("Texto", caminhao);
			// The truck's sign uses a sprite named after the truck, either "CaminhaoBom" or
			// "CaminhaoRuim".
			caminhao.textoCaminhao.sprite = Imagem(caminhao.name);
		}

		InstanciadorDiabetes instanciador = Com<InstanciadorDiabetes>("InstanciadorDiabetes");
		// Three monsters are placed at x 6, 12 and 18. All start inactive and are listed in that
		// order in the spawner's list.
		for (int i = 1; i <= 3; i++)
		{
			diabete monstro = Com<diabete>("Diabete" + i, objetos);
			monstro.tag = "Diabete";
			monstro.gameObject.AddComponent<SpriteRenderer>().sprite = Imagem("Diabete");
			monstro.gameObject.AddComponent<BoxCollider2D>();
			monstro.transform.position = new Vector3(6 * i, 0, 0);
			monstro.p1 = player;
			monstro.gameObject.SetActive(false);
			instanciador.diabetes.Add(monstro.gameObject);
		}
		player.instanciadorDiabete = instanciador;

		// The door stands at x 40, and its key child starts hidden.
		porta portaDaFase = Com<porta>("Porta", objetos);
		portaDaFase.tag = "Porta";
		portaDaFase.transform.position = new Vector3(40, 0, 0);
		portaDaFase.gameObject.AddComponent<BoxCollider2D>();
		portaDaFase.p1 = player;
		SpriteRenderer chave = Com<SpriteRenderer>("Chave", portaDaFase);
		chave.sprite = Imagem("Chave");
		portaDaFase.GOChave = chave.gameObject;
		portaDaFase.GOChave.SetActive(false);
		player.porta = portaDaFase.gameObject;

		GameObject camera = Objeto("MainCamera");
		camera.tag = "MainCamera";
		// Play is called at build time, so the camera's AudioSource reports "playing" in Mostra
		// from the first frame.
		camera.AddComponent<AudioSource>().Play();
		camera.transform.position = new Vector3(0, 2, -10);
		CameraFollow segue = camera.AddComponent<CameraFollow>();
		segue.player = p.transform;
		segue.elevacao = 2;

		// The end screen has two panels, inventory and performance, and each has its own exit
		// button. The character images are happy at index 0 and sad at index 1. The whole screen
		// starts inactive, and the player holds a reference to it.
		PlatFeedBackControl fim = Com<PlatFeedBackControl>("TelaFimFase");
		fim.GOObjetosPlataforma = objetos;
		fim.player = player;
		fim.log = log;
		fim.miniGame = 1;
		fim.GOInventario = Objeto("PainelInventario", fim.gameObject);
		fim.txtTitulo = Texto("Titulo", fim.GOInventario);
		fim.personagen = new[] { Figura("PersonagemFeliz", fim.GOInventario), Figura("PersonagemTriste", fim.GOInventario) };
		fim.botaoSairInv = Com<Button>("BotaoInventario", fim.GOInventario);
		fim.GODesempenho = Objeto("PainelDesempenho", fim.gameObject);
		fim.infotxt = Texto("Desempenho", fim.GODesempenho);
		fim.botaoSairDesempenho = Com<Button>("BotaoDesempenho", fim.GODesempenho);
		fim.gameObject.SetActive(false);
		player.GOTelaFeed = fim.gameObject;

		GameObject killer = Objeto("Killer");
		killer.transform.position = new Vector3(20, -5, 0);
		// This is a trigger box of the default 1 by 1 size centred at (20, -5), so it covers x
		// 19.5 to 20.5 and y -5.5 to -4.5.
		killer.AddComponent<BoxCollider2D>().isTrigger = true;
		killer.AddComponent<Killer>();
		Vidas vidas = Com<Vidas>("Vidas");
		vidas.tag = "Vidas";
		vidas.gameObject.AddComponent<GUITexture>();
		// Index 0 holds the texture named Vidas3, index 1 Vidas2 and index 2 Vidas1. Mostra prints
		// the name of whichever texture the GUITexture holds.
		vidas.vidaAtual = new[] { new Texture2D(1, 1) { name = "Vidas3" }, new Texture2D(1, 1) { name = "Vidas2" }, new Texture2D(1, 1) { name = "Vidas1" } };
		Com<GerenciadorPlat1>("GerenciadorPlat1");
		foreach (string coisa in new[] { "Sal", "Acucar", "Sedentario", "Sono" })
		{
			GameObject go = Objeto(coisa, objetos);
			// Each of these objects is tagged with its own name.
			go.tag = coisa;
			go.AddComponent<BoxCollider2D>();
		}
	}

	static void Minigame2()
	{
		LeCiclosCSV ciclos = Com<LeCiclosCSV>("Ciclos");
		ciclos.file = Tabela("ciclos.csv");
		// Unlike Minigame1, this scene uses LeAlimentosCSV and alimentos.csv.
		LeAlimentosCSV alimentos = Com<LeAlimentosCSV>("Alimentos");
		alimentos.file = Tabela("alimentos.csv");
		GameObject g = Objeto("GerenciadorMG2");
		// Log sits on the same object as GerenciadorMG2.
		g.AddComponent<Log>();
		GerenciadorMG2 gerenciador = g.AddComponent<GerenciadorMG2>();
		gerenciador.nivel = 1;
		ciclos.transform.parent = g.transform;
		alimentos.transform.parent = g.transform;

		TelaPergunta pergunta = Com<TelaPergunta>("TelaPergunta");
		pergunta.GOGerenciador2 = g;
		pergunta.textoPergunta = Texto("Pergunta", pergunta);
		pergunta.cronometro = Texto("Cronometro", pergunta);
		pergunta.alimento1 = Texto("Alimento1", pergunta);
		pergunta.alimento2 = Texto("Alimento2", pergunta);
		pergunta.txtPontuacao = Texto("Pontuacao", pergunta);
		pergunta.imagem1 = Com<Image>("Imagem1", pergunta);
		pergunta.imagem2 = Com<Image>("Imagem2", pergunta);
		pergunta.imgCronometro = Com<Image>("Relogio", pergunta);
		pergunta.btn1 = Com<Button>("Botao1", pergunta);
		pergunta.btn2 = Com<Button>("Botao2", pergunta);

		TelaResposta resposta = Com<TelaResposta>("TelaResposta");
		resposta.GOGerenciador2 = g;
		resposta.buttonProsseguir = Com<Button>("Prosseguir", resposta);
		resposta.txtInfo = Texto("Info", resposta);
		resposta.txtTitulo = Texto("Titulo", resposta);
		// The Outline makes Mostra print an "outline" line for the title, followed by its colour
		// when that colour is not white.
		resposta.txtTitulo.gameObject.AddComponent<Outline>();
		resposta.txtPontos = Texto("Pontos", resposta);
		resposta.txtPontuacao = Texto("Pontuacao", resposta);
		resposta.imgCarinhas = new[] { Figura("CarinhaFeliz", resposta.gameObject), Figura("CarinhaTriste", resposta.gameObject) };
		resposta.imgPersonagens = new[] { Figura("PersonagemFeliz", resposta.gameObject), Figura("PersonagemTriste", resposta.gameObject) };
		resposta.txtAlimento1 = Texto("Alimento1", resposta);
		resposta.txtAlimento2 = Texto("Alimento2", resposta);
		resposta.imgAlimento1 = Com<Image>("Imagem1", resposta);
		resposta.imgAlimento2 = Com<Image>("Imagem2", resposta);
		resposta.imgPergaminho = Figura("Pergaminho", resposta.gameObject);

		ControleSlider progresso = Com<ControleSlider>("Progresso");
		// The Slider sits on the same object as ControleSlider, and both the manager and the
		// feedback screen reference that object as canvasSlider.
		progresso.mySlider = progresso.gameObject.AddComponent<Slider>();
		progresso.GOGerenciador = g;

		TelaFeedback feedback = Com<TelaFeedback>("TelaFeedback");
		// The feedback screen is its own performance panel.
		feedback.GODesempenho = feedback.gameObject;
		feedback.GOGerenciador2 = g;
		feedback.canvasSlider = progresso.gameObject;
		feedback.infotxt = Texto("Desempenho", feedback);
		feedback.botaoSair = Com<Button>("Sair", feedback);

		TelaInventario inventario = Inventario(null);
		gerenciador.canvasTelaPergunta = pergunta.gameObject;
		gerenciador.canvasTelaResposta = resposta.gameObject;
		gerenciador.canvasTelaFeedback = feedback.gameObject;
		gerenciador.canvasTelaInventario = inventario.gameObject;
		gerenciador.canvasSlider = progresso.gameObject;
		gerenciador.telaInventario = inventario;
		// All four screens start inactive, and the manager holds each one's object.
		foreach (Component tela in new Component[] { pergunta, resposta, feedback, inventario }) tela.gameObject.SetActive(false);

		Reiniciar reiniciar = Com<Reiniciar>("Reiniciar");
		// The Button sits on the Reiniciar object itself, so Jogo.Clica finds it by that name.
		reiniciar.reiniciar = reiniciar.gameObject.AddComponent<Button>();
	}

	/// <summary>
	/// Only the parent is set here, and no position. With pai null, the object stays at the root of
	/// the scene.
	/// </summary>
	static GameObject Objeto(string nome, GameObject pai = null)
	{
		GameObject go = new GameObject(nome);
		if (pai != null) go.transform.parent = pai.transform;
		return go;
	}

	/// <summary>
	/// Every call creates a fresh object, so two calls with the same name give two separate
	/// objects.
	/// </summary>
	static T Com<T>(string nome, GameObject pai = null) where T : Component { return Objeto(nome, pai).AddComponent<T>(); }

	/// <summary>
	/// This overload places the new object under the given component's object.
	/// </summary>
	static T Com<T>(string nome, Component pai) where T : Component { return Com<T>(nome, pai.gameObject); }

	static Text Texto(string nome, GameObject pai) { return Com<Text>(nome, pai); }

	static Text Texto(string nome, Component pai) { return Com<Text>(nome, pai.gameObject); }

	// An Image drawn with a blank placeholder sprite named after it.
	static Image Figura(string nome, GameObject pai)
	{
		Image imagem = Com<Image>(nome, pai);
		imagem.sprite = Imagem(nome);
		return imagem;
	}

	static TextAsset Tabela(string arquivo)
	{
		// The path is dataPath/Recursos/arquivo, where dataPath is the program's folder with any
		// trailing slash removed. File.ReadAllText throws when the file is missing.
		return new TextAsset(File.ReadAllText(Path.Combine(Application.dataPath, "Recursos", arquivo)));
	}

	static Sprite Imagem(string nome)
	{
		// Sprite.Create copies the texture's name, so the sprite is named nome, and Mostra prints
		// it as "sprite" followed by that name.
		return Sprite.Create(new Texture2D(1, 1) { name = nome }, new Rect(0, 0, 1, 1), Vector2.zero);
	}
}
