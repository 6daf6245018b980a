/*
 * Reads the round settings table (ciclo, max_alim, taxa_in, taxa_pro, taxa_ultra, max_cron) from a
 * text asset when Start runs. Every value stays a string, so any caller that needs a number has to
 * parse it. A caller usually gets one cycle's row through Find_ciclo and reads its columns. Find_
 * methods return the first exact match or null; FindAll_ methods return every match, possibly
 * none.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class LeCiclosCSV : MonoBehaviour
{
	public TextAsset file;

	bool isLoaded;
	List<Row> rowList = new List<Row> ();

	// Use this for initialization
	void Start () {
		Load (file);
	}

	public class Row {

		public string ciclo; 
		public string max_alim; 
		public string taxa_in; 
		public string taxa_pro; 
		public string taxa_ultra;
		public string max_cron;
	}

	public bool IsLoaded() {
		return isLoaded;
	}

	public List<Row> GetRowList() {
		return rowList;
	}

	// .csv を読み込んでrowListに格納する
	public void Load(TextAsset csv) {
		
		// Clearing first means reloading with another asset replaces the rows instead of adding to
		// them.
		rowList.Clear ();
		

		string[][] grid = CsvParser2.Parse (csv.text);
		// The first line is skipped as a header; each later row needs six cells or the indexing
		// throws.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row row = new Row ();
			
			row.ciclo = grid [i] [0];
			row.max_alim = grid [i] [1];
			row.taxa_in = grid [i] [2];
			row.taxa_pro = grid [i] [3];
			row.taxa_ultra = grid [i] [4];
			row.max_cron = grid [i] [5];

			rowList.Add (row);
		}
		isLoaded = true;
	}

	// 行数を返す
	public int NumRows() {
		return rowList.Count;
	}
	
	// 指定した行の行データを得る
	public Row GetAt(int i) {
		// Past-the-end indexes return null; negative ones throw from the List indexer.
		if (rowList.Count <= i) {
			return null;
		}
		return rowList [i];
	}
	
	// 見つからなければnullを返す
	public Row Find_ciclo(string find) {
		// The comparison is exact on the text, so "1" and "01" count as different cycles.
		return rowList.Find (x => x.ciclo == find);
	}
	
	public List<Row> FindAll_ciclo(string find) {
		return rowList.FindAll (x => x.ciclo == find);
	}

	public Row Find_max_alim(string find) {
		return rowList.Find (x => x.max_alim == find);
	}
	
	public List<Row> FindAll_max_alim(string find) {
		return rowList.FindAll (x => x.max_alim == find);
	}
	
	public Row Find_taxa_in(string find) {
		return rowList.Find (x => x.taxa_in == find);
	}
	
	public List<Row> FindAll_taxa_in(string find) {
		return rowList.FindAll (x => x.taxa_in == find);
	}

	public Row Find_taxa_pro(string find) {
		return rowList.Find (x => x.taxa_pro == find);
	}
	
	public List<Row> FindAll_taxa_pro(string find) {
		return rowList.FindAll (x => x.taxa_pro == find);
	}

	public Row Find_taxa_ultra(string find) {
		return rowList.Find (x => x.taxa_ultra == find);
	}
	
	public List<Row> FindAll_taxa_ultra(string find) {
		return rowList.FindAll (x => x.taxa_ultra == find);
	}

	public Row Find_max_cron(string find) {
		return rowList.Find (x => x.max_cron == find);
	}
	
	public List<Row> FindAll_max_cron(string find) {
		return rowList.FindAll (x => x.max_cron == find);
	}
}
