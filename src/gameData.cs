/*
 * Keeps the session's results, a Geral record and a ListasAlimentos, on one GameObject that
 * survives scene loads. The first instance to wake publishes itself through the static gameobject
 * and instance fields, and later ones destroy their object. Results are replaced whole through the
 * setters rather than edited in place.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Geral {
	
	public string id;
	public string nome;
	public int  pontuacao;
	public int  fase;

	public float forca;
	public float velocidade;

	public int nivel;

	/// <summary>
	/// The parameter order puts nivel before forca and velocidade, unlike the field order.
	/// </summary>
	public Geral(string id, string nome, int pontuacao, int fase, int nivel, float forca, float velocidade){
		this.id  	      = id;
		this.nome		  = nome;
		this.pontuacao    = pontuacao;
	 	this.fase 	      = fase;
		this.forca        = forca;
		this.velocidade   = velocidade;
		this.nivel        = nivel;
		}


}


[System.Serializable]
public class gameData : MonoBehaviour {

	public  Geral 			geral;
	public ListasAlimentos 	alimentos;

	public static GameObject gameobject = null;

	public static gameData 	instance;

	private void Awake()
	{
		if (gameobject == null) {
			gameobject 	= gameObject;
			instance	= this;
		} 
		else if (gameobject != this) {
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}


	/// <summary>
	/// Builds a new Geral on each call, so callers keep id and nome by passing the current values
	/// back in.
	/// </summary>
	public void setGeral(string id, string nome, int pontuacao, int fase, int nivel, float forca, float velocidade){
		geral = new Geral(id, nome, pontuacao, fase, nivel, forca, velocidade);

	}

	public void setListaAlimentos(List<int> l1, List<int> l2, List<int> l3){
		alimentos = new ListasAlimentos(l1, l2, l3);

	}

	public void resetAll(){

		setGeral(string.Empty, string.Empty, 0, 0, 0, 0, 0);
		setListaAlimentos(new List<int>(), new List<int>(), new List<int>());

	}

}
