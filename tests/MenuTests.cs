/*
 * Drives the menu scenes through the Jogar helper and checks scene names and component state. It
 * covers four things: menu keys load their scenes, loading the menu resets the player record, the
 * food dropdowns open the description scene for the chosen value, and the sound button toggles
 * mute and its sprite. Each test starts from Jogar.Inicia and ends by checking that the host
 * recorded no exceptions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuButtonsLoadTheirScenesAndAwakeResetsThePlayer()
	{
		Jogar.Inicia();
		// Fills the player record with a non-default name and score, so the next checks can show
		// that loading the menu puts them back to 0 and "Jogador".
		gameData.instance.setGeral("7", "Ana", 40, 1, 2, 3, 4);
		Jogar.Faz("scene menu");
		Assert.Equal(0, gameData.instance.geral.pontuacao);
		Assert.Equal("Jogador", gameData.instance.geral.nome);

		var chaves = new (string chave, string cena)[] {
			("tutor1_voltar", "basico"), ("nivel_basico", "basico"), ("nivel_intermediario", "intermediario"),
			("nivel_avancado", "avancado"), ("nivel_menu", "menu"), ("menu_novo", "novo"), ("menu_nivel", "nivel"),
			("menu_continuar", "controle"), ("menu_historia", "historia"), ("menu_alimentos", "dropdown_alimentos"),
			("menu_creditos", "creditos"), ("menu_sair", "GameOver"), ("historia_voltar", "menu"), ("historia_nivel", "nivel"),
			("gameover_reiniciar", "menu"), ("gameover_creditos", "creditos"), ("creditos_fim", "gameover"),
			("creditos_reiniciar", "menu"), ("process_alim_voltar", "menu"), ("process_alim_jogar", "nivel"),
			("process_desc_innatura", "desc_innatura"), ("process_exem_innatura", "exem_innatura"),
			("exem_innatura_voltar", "dropdown_alimentos"), ("desc_innatura_exemplos", "exem_innatura"),
			("desc_innatura_voltar", "dropdown_alimentos"), ("alimentos_menu", "menu") };
		// Each key is sent from a freshly loaded menu, so no key's target depends on the one
		// before. A GameOver component is expected only where the scene name lowercases to
		// gameover, which covers both "GameOver" and "gameover".
		foreach (var (chave, cena) in chaves)
		{
			Jogar.Faz("scene menu", "send Menu LoadScene " + chave);
			Assert.Equal(cena, Jogar.Cena());
			Assert.Equal(cena.ToLower() == "gameover", Jogar.Acha<GameOver>() != null);
		}
		// An unknown key is expected to leave the menu loaded, while gameover_sair quits the host
		// instead of loading a scene.
		Jogar.Faz("scene menu", "send Menu LoadScene nada");
		Assert.Equal("menu", Jogar.Cena());
		Jogar.Faz("send Menu LoadScene gameover_sair");
		Assert.True(Host.quit);
		Jogar.SemErros();
	}

	[Fact]
	public void DropdownsOpenTheDescriptionOfTheChosenValue()
	{
		Jogar.Inicia();
		Jogar.Faz("send Menu LoadScene menu_alimentos", "set DropDownProcess 0", "send TelaPGAlimentos Processo");
		Assert.Equal("dropdown_alimentos", Jogar.Cena());
		Jogar.Faz("set DropDownProcess 3", "send TelaPGAlimentos Processo");
		Assert.Equal("desc_processados", Jogar.Cena());
		Jogar.Faz("scene dropdown_alimentos", "set DropDownGrupos 5", "send TelaPGAlimentos Grupo");
		Assert.Equal("desc_frutas", Jogar.Cena());
		// Index 10 in the groups dropdown is expected to have no description scene, so the
		// dropdown scene stays loaded.
		Jogar.Faz("scene dropdown_alimentos", "set DropDownGrupos 10", "send TelaPGAlimentos Grupo");
		Assert.Equal("dropdown_alimentos", Jogar.Cena());
		Jogar.SemErros();
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesAndSwapsItsSprite()
	{
		Jogar.Inicia();
		Jogar.Faz("click BotaoSom");
		GameObject botao = Jogar.Objeto("BotaoSom");
		Assert.True(botao.GetComponent<AudioSource>().mute);
		Assert.Equal("desligado", botao.GetComponent<Image>().sprite.name);
		Jogar.Faz("click BotaoSom");
		Assert.False(botao.GetComponent<AudioSource>().mute);
		Assert.Equal("ligado", botao.GetComponent<Image>().sprite.name);
		Jogar.SemErros();
	}
}
