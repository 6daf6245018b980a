/*
 * Fills fixed sample values on Start and appends them to a minigame CSV file, at a path relative
 * to the working directory, as one comma-separated line of 12 columns ending in the platform
 * newline. The column order matches what Save.SaveMg writes to the same file.
 */
using UnityEngine;
using System.IO;

public class SaveLines : MonoBehaviour {
	public string id;
	public string nome;
	public string idade;
	public string timestamp;
	public string data;
	public string hora;
	public string nivel;  
	public string fase;  
	public string alimento;  
	public string acerto;  
	public string tempo_resposta;
	public string pontos_mg;
	

	// Use this for initialization
	void Start () {
		id = "1";  
		nome = "José Bonifácio de Andrade e Silva";  
		idade = "12";  
		timestamp = "02-04-2017 10:22:45";  
		data = "02-04-2017";  
		hora = "10:22:45";  
		nivel = "0";  
		fase = "2";  
		alimento = "Um tipo de alimento da tabela Taco";  
		acerto = "true";  
		tempo_resposta = "8.7";  
		pontos_mg = "43";
		Savecsv();
	}


	void Savecsv() {
		string relativeInputFile = "../mg/Assets/Dados/Mg1/mg1.csv";

		string[] entity = new string[] {id, nome, idade, timestamp, data, hora, nivel, fase, alimento, acerto, tempo_resposta, pontos_mg};


		System.IO.File.AppendAllText(relativeInputFile, string.Join(",", entity) + System.Environment.NewLine);    
	}
}
