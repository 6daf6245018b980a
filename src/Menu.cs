/*
 * Handles menu buttons and the two information dropdowns by loading scenes. Awake resets the
 * player data in the GameData object every time a scene containing this component loads. LoadScene
 * turns action keys into scene names through separate if checks, and a key that matches no check
 * does nothing. Processo and Grupo turn the selected dropdown index into a description scene, and
 * index 0 loads nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	public Dropdown dropdown_process;
	public Dropdown dropdown_grupos;
	public int valor_processo;
	public int valor_grupo;
	/// <summary>
	/// Must refer to a GameObject named "GameData" with a gameData component; if Find returns null,
	/// calling GetComponent on it throws.
	/// </summary>
	public gameData dados;

	// Use this for initialization
	public void Awake(){
		//Pega o objeto que detem as informações do jogador.
		dados = GameObject.Find ("GameData").GetComponent<gameData>();
		//Atualiza as informações do Jogador para começar o jogo
		dados.setGeral("0","Jogador", 0,0,0,0.0f,0.0f);

	}
	// Use this for initialization
	public void Start () {
		// The renaming runs only on the object named TelaPGAlimentos. Both GetComponentInChildren
		// calls return the same first Dropdown found, so that Dropdown ends up named
		// DropDownGrupos.
		if (gameObject.name == "TelaPGAlimentos") {
			//Troca o nome do objeto dropdown para clicar no dropdown filho
			dropdown_process.name = "DropDownProcess";
			gameObject.GetComponentInChildren<Dropdown>().name = "DropDownProcess";
			dropdown_grupos.name = "DropDownGrupos";
			gameObject.GetComponentInChildren<Dropdown> ().name = "DropDownGrupos";
		}
	}

	//Método para trocar de cena de acordo com o menu desejado.
	public void LoadScene(string cena)
	{
		//Básico / Voltar para menu.
		if (cena == "tutor1_voltar") {
			SceneManager.LoadScene ("basico");
		}
		//Básico / Jogar.
		if (cena == "nivel_basico") {
			SceneManager.LoadScene ("basico");
		}

		if (cena == "nivel_intermediario") {
			SceneManager.LoadScene ("intermediario");
		}

		if (cena == "nivel_avancado") {
			SceneManager.LoadScene ("avancado");
		}

		if (cena == "nivel_menu") {
			SceneManager.LoadScene ("menu");
		}

		//Menu \ Novo
		if (cena == "menu_novo") {
			SceneManager.LoadScene ("novo");
		}

		//Menu \ Continuar
		if (cena == "menu_nivel") {
			SceneManager.LoadScene ("nivel");
		}
		if (cena == "menu_continuar") {
			SceneManager.LoadScene ("controle");
		}

		//Menu \ Historia
		if (cena == "menu_historia") {
			SceneManager.LoadScene ("historia");
		}

		//Menu \ Alimentos
		if(cena == "menu_alimentos"){
			SceneManager.LoadScene ("dropdown_alimentos");
		}

		//Menu \ Créditos
		if (cena == "menu_creditos") {
			SceneManager.LoadScene ("creditos");
		}

		//Menu \ Sair
		if (cena == "menu_sair") {
			SceneManager.LoadScene ("GameOver");
		}

		if (cena == "historia_voltar") {
			SceneManager.LoadScene ("menu");
		}

		if (cena == "historia_nivel") {
			SceneManager.LoadScene ("nivel");
		}

		if (cena == "gameover_sair") {
			// Application.Quit closes only a built player; in the Editor it does nothing.
			Application.Quit ();
		}

		if (cena == "gameover_reiniciar") {
			SceneManager.LoadScene ("menu");
		}

		if (cena == "gameover_creditos") {
			SceneManager.LoadScene ("creditos");
		}

		if (cena == "gameover_reiniciar") {
			SceneManager.LoadScene ("menu");
		}

		if (cena == "creditos_fim") {
			SceneManager.LoadScene ("gameover");
		}

		if (cena == "creditos_reiniciar") {
			SceneManager.LoadScene ("menu");
		}


		//Pré-Teste
		if (cena == "process_alim_voltar") {
			SceneManager.LoadScene ("menu");
		}

		if(cena == "process_alim_jogar"){
			SceneManager.LoadScene ("nivel");
		}

		//Informação sobre processo Alimentos.
		if (cena == "process_desc_innatura") {
			SceneManager.LoadScene("desc_innatura");
		}

		if (cena == "process_exem_innatura") {
			SceneManager.LoadScene("exem_innatura");
		}

		if (cena == "exem_innatura_voltar") {
			SceneManager.LoadScene ("dropdown_alimentos");
		}

		if (cena == "desc_innatura_exemplos") {
			SceneManager.LoadScene ("exem_innatura");
		}

		if (cena == "desc_innatura_voltar") {
			SceneManager.LoadScene ("dropdown_alimentos");
		}

		if(cena == "alimentos_menu"){
			SceneManager.LoadScene ("menu");
		}

	}
		
	public void Processo() {
		// Dropdown values start at zero; 1 to 4 pick a processing level, and 0 or any value above
		// 4 leaves the current scene in place.
		valor_processo = dropdown_process.value;
	
		if (valor_processo == 1) {
			SceneManager.LoadScene ("desc_innatura");
		}

		if (valor_processo == 2) {
			SceneManager.LoadScene ("desc_temperos");
		}
			
		if (valor_processo == 3) {
			SceneManager.LoadScene ("desc_processados");
		}

		if (valor_processo == 4) {
			SceneManager.LoadScene ("desc_ultraprocessados");
		}
	}

	public void Grupo() {
		// Values 1 to 9 map to food groups, so 5 loads desc_frutas, while 0 or any larger value
		// does nothing.
		valor_grupo = dropdown_grupos.value;

		if (valor_grupo == 1) {
			SceneManager.LoadScene ("desc_feijoes");
		}

		if (valor_grupo == 2) {
			SceneManager.LoadScene ("desc_cereais");
		}

		if (valor_grupo == 3) {
			SceneManager.LoadScene ("desc_raizes");
		}

		if (valor_grupo == 4) {
			SceneManager.LoadScene ("desc_legumes");
		}

		if (valor_grupo == 5) {
			SceneManager.LoadScene ("desc_frutas");
		}

		if (valor_grupo == 6) {
			SceneManager.LoadScene ("desc_castanhas");
		}

		if (valor_grupo == 7) {
			SceneManager.LoadScene ("desc_leite");
		}

		if (valor_grupo == 8) {
			SceneManager.LoadScene ("desc_carnes");
		}

		if (valor_grupo == 9) {
			SceneManager.LoadScene ("desc_agua");
		}

	}

}
