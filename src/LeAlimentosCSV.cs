/*
 * Reads a food table from a text asset into rows of six string columns and answers lookups on it.
 * Load runs in Start, so other components should check IsLoaded before reading. Lookups use exact
 * string equality. Each Find_ method returns the first match or null, and each FindAll_ method
 * returns a list that may be empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class LeAlimentosCSV : MonoBehaviour
{
	public TextAsset file;

	bool isLoaded;
	List<Row> rowList = new List<Row> ();

	// Use this for initialization
	void Start () {
		Load (file);
	}

	public class Row {

		public string item; 
		public string imagem; 
		public string nome; 
		public string np; 
		public string gn; 
		public string popular; 
	}

	public bool IsLoaded() {
		return isLoaded;
	}

	/// <summary>
	/// Returns the live list itself, so any change a caller makes also changes the results of later
	/// lookups.
	/// </summary>
	public List<Row> GetRowList() {
		return rowList;
	}

	// .csv を読み込んでrowListに格納する
	public void Load(TextAsset csv) {
		
		// The list is cleared first, so calling Load again replaces the rows instead of adding to
		// them.
		rowList.Clear ();
		
		string[][] grid = CsvParser2.Parse (csv.text);
		// Starts at 1 to skip the header row; every data row needs at least six cells or the
		// indexing throws IndexOutOfRangeException.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row row = new Row ();
			
			row.item = grid [i] [0];
			row.imagem = grid [i] [1];
			row.nome = grid [i] [2];
			row.np = grid [i] [3];
			row.gn = grid [i] [4];
			row.popular = grid [i] [5];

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
		// Only the upper bound is checked: an index past the end returns null, but a negative
		// index reaches the List indexer and throws.
		if (rowList.Count <= i) {
			return null;
		}
		return rowList [i];
	}
	
	// 見つからなければnullを返す
	public Row Find_item(string find) {
		return rowList.Find (x => x.item == find);
	}
	
	public List<Row> FindAll_item(string find) {
		return rowList.FindAll (x => x.item == find);
	}

	public Row Find_imagem(string find) {
		return rowList.Find (x => x.imagem == find);
	}
	
	public List<Row> FindAll_imagem(string find) {
		return rowList.FindAll (x => x.imagem == find);
	}

	public Row Find_nome(string find) {
		return rowList.Find (x => x.nome == find);
	}
	
	public List<Row> FindAll_nome(string find) {
		return rowList.FindAll (x => x.nome == find);
	}
	
	public Row Find_np(string find) {
		return rowList.Find (x => x.np == find);
	}
	
	public List<Row> FindAll_np(string find) {
		return rowList.FindAll (x => x.np == find);
	}

	public Row Find_gn(string find) {
		return rowList.Find (x => x.gn == find);
	}
	
	public List<Row> FindAll_gn(string find) {
		return rowList.FindAll (x => x.gn == find);
	}

	public Row Find_popular(string find) {
		return rowList.Find (x => x.popular == find);
	}
	
	public List<Row> FindAll_popular(string find) {
		return rowList.FindAll (x => x.popular == find);
	}
	
	
}
