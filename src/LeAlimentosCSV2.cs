/*
 * Reads a four-column food table (item, nome, np, ga) from a text asset in the same way, with
 * position lookups and exact-match lookups on each column. Start loads the table and then logs
 * nome and ga of the row whose item is "3". That log needs such a row to exist, because Find_item
 * returns null when nothing matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class LeAlimentosCSV2 : MonoBehaviour
{
	public TextAsset file;

	bool isLoaded;
	List<Row> rowList = new List<Row> ();

	// Use this for initialization
	void Start () {
		Load (file);
		Debug.Log (Find_item("3").nome);
		Debug.Log (Find_item("3").ga);
	}

	public class Row {
		
		public string item; 
		public string nome; 
		public string np; 
		public string ga; 
	}

	public bool IsLoaded() {
		return isLoaded;
	}

	public List<Row> GetRowList() {
		return rowList;
	}

	// .csv を読み込んでrowListに格納する
	public void Load(TextAsset csv) {
		
		// Clearing first makes a second Load replace the rows rather than add to them.
		rowList.Clear ();
		
		string[][] grid = CsvParser2.Parse (csv.text);
		// Row 0 is treated as the header and skipped; each later row must have at least four
		// cells.
		for(int i = 1 ; i < grid.Length ; i++) {
			
			Row row = new Row ();
			
			row.item = grid [i] [0];
			row.nome = grid [i] [1];
			row.np = grid [i] [2];
			row.ga = grid [i] [3];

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
		// Indexes at or past the count give null; negative indexes are not checked and throw from
		// the List indexer.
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

	public Row Find_ga(string find) {
		return rowList.Find (x => x.ga == find);
	}

	public List<Row> FindAll_ga(string find) {
		return rowList.FindAll (x => x.ga == find);
	}

}
