/*
 * Turns on up to cont inactive objects from the diabetes list, in list order. Each object is
 * turned on at most once ever, and diabetesVisitadas tracks which ones have been.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanciadorDiabetes : MonoBehaviour {

    public List<GameObject> diabetes;

    public float kcal;
    public bool check = true;
    public bool[] diabetesVisitadas;

    // Start is called before the first frame update
    void Start()
    {
        diabetesVisitadas = new bool[diabetes.Count];

        for (int i = 0; i < diabetes.Count; i++)
        {
            diabetesVisitadas[i] = false;
        }
    }

    public void ativarDiabete(int cont)
    {
        int contAux = 0;
        
        for (int i = 0; i < diabetes.Count; i++)
        {
            if(!diabetes[i].activeInHierarchy)
            {
                // For example, with cont 2 and object 0 already visited, objects 1 and 2 are
                // turned on.
                if (contAux < cont && !diabetesVisitadas[i])
                {
                    diabetes[i].SetActive(true);
                    diabetesVisitadas[i] = true;
                    contAux++;
                }
            }
        }
    }
}
