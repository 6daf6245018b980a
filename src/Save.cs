/*
 * On Start, fills the string fields with fixed sample values and appends one comma-separated line
 * to each of two CSV files at paths relative to the working directory. SaveMg writes 12 minigame
 * columns and SavePlat writes 24 platform columns. The second block of assignments overwrites
 * every field it shares with the first, so only acertou, t_resposta and pontos_mg keep their
 * values from the first block.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class Save : MonoBehaviour {
	public string id;
	public string nome;
	public string idade;
	public string timestamp;
	public string data;
	public string hora;
	public string nivel;  
	public string fase;  
	public string alim_mg;
	public string alim_plat;
	public string col_mg;
	public string col_plat;
	public string col_sal;
	public string col_acuc;
	public string col_agua;
	public string col_sed;
	public string col_sono;
	public string imc;
	public string pa;
	public string glic;
	public string hidro;
	public string sed;
	public string sono;
	public string acertou;
	public string t_resposta;
	public string pontos_mg;
	public string pontos_plat;


	// Use this for initialization
	void Start () {
		id = "1";  
		nome = "Luis Inacio Lula da Silva";  
		idade = "12";  
		timestamp = "02-04-2017 10:22:45";  
		data = "02-04-2017";  
		hora = "10:22:45";  
		nivel = "0";  
		fase = "2";  
		alim_mg = "45";  
		acertou = "true";  
		t_resposta = "14.54";
		pontos_mg = "25";

		id = "1";  
		nome = "Jose Bonifacio de Andrade e Silva";  
		idade = "12";  
		timestamp = "02-04-2017 10:22:45";  
		data = "02-04-2017";  
		hora = "10:22:45";  
		nivel = "0";  
		fase = "2";  
		alim_mg = "34";  
		col_mg = "true";  
		alim_plat = "27";  
		col_plat = "false";  
		col_sal = "1";  
		col_acuc = "2";  
		col_sed = "0";  
		col_agua = "3";  
		col_sono = "0";  
		imc = "0.45";  
		pa = "0.56";  
		glic = "0.62";  
		hidro = "0.15";  
		sed = "0.43";  
		sono = "0.32";  
		pontos_plat = "0.39";  
		// SaveMg runs before SavePlat, and both read the fields after the second block has
		// replaced the shared ones.
		SaveMg();
		SavePlat();
	}

	void SavePlat() {
		Debug.Log("Save:Salvando dados do minigame...");
		string relativeInputFile = "../mg/Assets/Dados/Plat1/plat1.csv";
		string delimiter = ",";

		// A jagged array holding a single row. GetLength(0) is the row count, 1, so the loop
		// writes one line.
		var entity = new [] 
		{      
			new string[] { id, nome, idade, timestamp, data, hora, nivel, fase, alim_mg, col_mg, alim_plat, col_plat, col_sal, col_acuc, col_sed, col_agua, col_sono, imc, pa, glic, hidro, sed, sono, pontos_plat},
		};    

		int length           = entity.GetLength(0);
		StringBuilder sb = new StringBuilder();
		for ( int index = 0; index < length; index++ )
			sb.AppendLine(string.Join(delimiter, entity[index]));    
		// AppendAllText creates a missing file but throws if the folder in the path does not
		// exist.
		File.AppendAllText(relativeInputFile, sb.ToString());
	}

	void SaveMg() {
		Debug.Log("Save:Salvando dados da plataforma...");
		string relativeInputFile = "../mg/Assets/Dados/Mg1/mg1.csv";
		string delimiter = ",";

		var entity = new [] 
		{      
			new string[] { id, nome, idade, timestamp, data, hora, nivel, fase, alim_mg, acertou, t_resposta, pontos_mg},
		};    

		int length           = entity.GetLength(0);
		//MUST BE 12 ELEMENTS
		Debug.Log("Save:Length vale:" + length);
		StringBuilder sb = new StringBuilder();
		for ( int index = 0; index < length; index++ )
			sb.AppendLine(string.Join(delimiter, entity[index]));    
		File.AppendAllText(relativeInputFile, sb.ToString());
	}
}
