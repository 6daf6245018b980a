/*
 * Builds each helper on a fresh object, runs frames through Jogar and checks one visible effect
 * per helper: an array length, a material picked by time, slider settings, a console line,
 * collision results, score points, CSV rows on disk and a single gameData across scene loads.
 * Every test opens with Jogar.Inicia and closes with Jogar.SemErros.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The helper components, each on an object of its own.
public class AjudantesTests
{
	/// <summary>
	/// The object takes the type's name, which the collide commands and Jogar.Objeto below use to
	/// refer to it.
	/// </summary>
	static T Com<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	[Fact]
	public void HelpersDoTheirOneJob()
	{
		Jogar.Inicia();
		Assert.Equal(AlimentoInfo.totalAlimentos + 2, Com<ChangeImage>().alimentos.Length);

		ExampleClass exemplo = Com<ExampleClass>();
		exemplo.gameObject.AddComponent<Renderer>();
		exemplo.materials = new[] { new Material(), new Material(), new Material() };
		Jogar.Faz("wait 1");
		// The expected material is at index floor(Time.time / 0.33) mod 3; at Time.time 0.7, 0.7 /
		// 0.33 is about 2.1, giving the third material.
		Assert.Same(exemplo.materials[(int)(Time.time / 0.33f) % 3], exemplo.rend.sharedMaterial);

		Slider slider = Com<Slider>();
		// Set before any value arrives: this Slider clamps to minValue..maxValue, 0..1 by default,
		// so 80 would read back as 1.
		slider.maxValue = 100;
		SliderManager manager = Com<SliderManager>();
		manager.sedentario = slider;

		GameObject player = new GameObject("Player") { tag = "Player" };
		GameObject inimigo = new GameObject("Inimigo") { tag = "Enemy" };
		Colisao1 colisao = Com<Colisao1>();
		EliminaObjeto elimina = Com<EliminaObjeto>();
		TesteAqui teste = Com<TesteAqui>();
		// Console.Error is redirected to catch the helper's message and put back in finally, even
		// if a command throws.
		TextWriter erro = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try { Jogar.Faz("wait", "collide Inimigo EliminaObjeto", "collide TesteAqui Inimigo", "collide Inimigo Colisao1"); }
		finally { Console.SetError(erro); }
		Assert.Equal((80f, "SliderSedentario"), (slider.value, slider.name));
		Assert.Contains("Sim, funciona!!!", log.ToString());
		Assert.True(colisao.isCollision);
		// EliminaObjeto outlives a contact with the enemy and is gone only after one with Player.
		Assert.NotNull(Jogar.Objeto("EliminaObjeto"));
		Jogar.Faz("collide Player EliminaObjeto");
		Assert.Null(Jogar.Objeto("EliminaObjeto"));
		Jogar.SemErros();
	}

	[Fact]
	public void TestaScoreMovesThePoints()
	{
		Jogar.Inicia();
		Jogar.Faz("scene basico");
		Com<testa_score>().score = Jogar.Acha<Score>();
		Jogar.Faz("wait");
		Assert.Equal(-7, Score.ponto);
		Jogar.SemErros();
	}

	[Fact]
	public void SaveAndSaveLinesWriteTheirSampleRows()
	{
		// The CSV files are read back from mg/Assets/Dados beside the working folder jogo, both
		// made in a fresh temp folder; the working directory is restored and the folder deleted in
		// finally.
		string pasta = Path.Combine(Path.GetTempPath(), "jogo-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(pasta, "jogo"));
		Directory.CreateDirectory(Path.Combine(pasta, "mg", "Assets", "Dados", "Mg1"));
		Directory.CreateDirectory(Path.Combine(pasta, "mg", "Assets", "Dados", "Plat1"));
		string antes = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(Path.Combine(pasta, "jogo"));
		try
		{
			Jogar.Inicia();
			Com<Save>();
			Jogar.Faz("wait");
			string dados = Path.Combine(pasta, "mg", "Assets", "Dados");
			// Start sets its sample values twice; the second set wins where it has the field.
			Assert.Equal("1,Jose Bonifacio de Andrade e Silva,12,02-04-2017 10:22:45,02-04-2017,10:22:45,0,2,34,true,14.54,25",
				File.ReadAllText(Path.Combine(dados, "Mg1", "mg1.csv")).TrimEnd());
			Assert.Equal(24, File.ReadAllText(Path.Combine(dados, "Plat1", "plat1.csv")).TrimEnd().Split(',').Length);

			Com<SaveLines>();
			Jogar.Faz("wait");
			string[] linhas = File.ReadAllLines(Path.Combine(dados, "Mg1", "mg1.csv"));
			Assert.Equal(2, linhas.Length);
			Assert.Equal(new[] { "1", "José Bonifácio de Andrade e Silva" }, linhas[1].Split(',')[..2]);
			Assert.Equal(12, linhas[1].Split(',').Length);
			Jogar.SemErros();
		}
		finally
		{
			Directory.SetCurrentDirectory(antes);
			Directory.Delete(pasta, true);
		}
	}

	[Fact]
	public void OneGameDataSurvivesSceneLoads()
	{
		Jogar.Inicia();
		// The instance read here, before another GameData object is added, must be the one found
		// after both scene loads.
		gameData dados = gameData.instance;
		new GameObject("GameData").AddComponent<gameData>();
		Jogar.Faz("scene basico", "scene menu");
		Assert.Same(dados, Jogar.Acha<gameData>());
		Assert.Single(Host.NaCena(), go => go.name == "GameData");
		Jogar.SemErros();
	}
}
