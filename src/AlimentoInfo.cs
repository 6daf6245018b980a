/*
 * Reads the food table from a CSV file under the data folder once, in the static constructor, and
 * looks rows up by item number. Grid row 0 is skipped as a header; every other row needs four
 * fields, with integers in columns 0, 2 and 3.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;



public static class AlimentoInfo
{


	//Classe "Row" que comportará cada linha da tabela CSV
	public class Row
	{
		// objeto da classe com os campos da tabela 
		public int item;
		public string nome;
		public int np;
		public int ga;
	}

	// lista para comportar cada linha da tabela
	static List<Row> rowList = new List<Row>();

	public static int totalAlimentos = 0;
	static AlimentoInfo()
	{
		rowList.Clear();

		string caminho = Application.dataPath + "/Recursos/alimentos2.csv";
		
		StreamReader leitura = new StreamReader (caminho);
		string[][] grid = CsvParser2.Parse (leitura.ReadToEnd());
		leitura.Close ();

		//percorre cada linha do arquivo
		for (int i = 1; i < grid.Length; i++) {
			Row row = new Row ();
			// atribui cada campo do arquivo a cada campo do objeto da classe corresponde
			row.item = int.Parse (grid [i] [0]);
			row.nome = grid [i] [1];
			row.np = int.Parse (grid [i] [2]);
			row.ga = int.Parse (grid [i] [3]);
			// acrescenta na lista
			rowList.Add (row);
			// Ends equal to rowList.Count, since it only grows alongside Add.
			totalAlimentos++;
		}
	}

	public static Row valueOf(int find)
	{
		// Returns the first row whose item matches, or null when none does.
		return rowList.Find(x => x.item == find);

	}
}
