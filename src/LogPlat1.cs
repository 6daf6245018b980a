/*
 * LogPlatRow is a snapshot of one catch: the food id, the counts per kind, the score, the four
 * meters and the time. LogPlat1 collects rows through addLog. saveToFile appends them to plat1.csv
 * in streaming assets as semicolon-separated text, with the player's id, name and level from
 * GameData.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

[System.Serializable]
public class LogPlatRow {

    public string timeStamp;
    public int alimento;
    public int Qin;
    public int Qpro;
    public int Qultra;
    public int total;
    public float tempo;
    public int pontuacao;
    public float[] medidores;

    /// <summary>
    /// The parameter order differs from the field order: pontuacao comes before medidores, and
    /// tempo is last.
    /// </summary>
    public LogPlatRow(string timeStamp, int alimento, int Qin, int Qpro, int Qultra, int total, int pontuacao, float[] medidores, float tempo) {
        this.timeStamp = timeStamp;
        this.Qin = Qin;
        this.Qpro = Qpro;
        this.Qultra = Qultra;
        this.total = total;
        this.pontuacao = pontuacao;
        this.tempo = tempo;
        this.medidores = medidores;
        this.alimento = alimento;
    }

}

public class LogPlat1 : MonoBehaviour {
	
    public List<LogPlatRow> logList;
	public int pontuacao;
    public float[] medidores;
    public float cronometro;

    public gameData dados;
    /// <summary>
    /// -1 means the stage is still running. Instanciador spawns only at -1, and PlatFeedBackControl
    /// treats 0 as failed and any other value as passed.
    /// </summary>
    public int passouFase = -1;
	
    void Awake() {
        dados = GameObject.Find("GameData").GetComponent<gameData>();
        Debug.Log(dados.geral.pontuacao.ToString());
    }

    public void addLog(LogPlatRow aux) {
        this.logList.Add(aux);

        // Keeps the score of the latest row, not a sum of the rows.
        this.pontuacao = aux.pontuacao;
    }
	
	public void saveToFile() {
        string path = Application.streamingAssetsPath + "/plat1.csv";

        string delimiter = ";";

        int somaPontuacao = 0;

        string[] valores = { "Data", "Id", "Nome", "Nivel", "Id Alimento", "Descricao", "NP", "GA", "Kcal", "Hidra", "PA", "Glic", "In Natura", "Processado", "Ultraprocessados", "Total", "Pontuacao", "Tempo" };

        string[][] valor = new string[logList.Count][];
        for (int i = 0; i < logList.Count; i++) {
            int id = logList[i].alimento;
            somaPontuacao += logList[i].pontuacao;
            // 18 columns, one for each header name in valores.
            valor[i] = new string[18];

            valor[i][0] = logList[i].timeStamp;
            valor[i][1] = dados.geral.id;
            valor[i][2] = removerAcentos(dados.geral.nome);
            valor[i][3] = dados.geral.nivel.ToString();
            // An alimento of -1 marks a water bottle row.
            if (id != -1) {
                valor[i][4] = id.ToString();
                valor[i][5] = removerAcentos(AlimentoInfo.valueOf(id).nome.ToString());
                valor[i][6] = AlimentoInfo.valueOf(id).np.ToString();
            }
            else {
                valor[i][4] = "----";
                valor[i][5] = "Garrafa de agua";
                valor[i][6] = "----";
            }
                
            valor[i][7] = "----";
            // medidores needs at least four entries: Kcal, Hidra, PA and Glic, at indexes 0 to 3.
            valor[i][8] = logList[i].medidores[0].ToString("0.00");
            valor[i][9] = logList[i].medidores[1].ToString("0.00");
            valor[i][10] = logList[i].medidores[2].ToString("0.00");
            valor[i][11] = logList[i].medidores[3].ToString("0.00");
            valor[i][12] = logList[i].Qin.ToString();
            valor[i][13] = logList[i].Qpro.ToString();
            valor[i][14] = logList[i].Qultra.ToString();
            valor[i][15] = logList[i].total.ToString();
            valor[i][16] = logList[i].pontuacao.ToString();
            valor[i][17] = logList[i].tempo.ToString("0.00");
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendLine(string.Join(delimiter, valores));

        for (int i = 0; i < logList.Count; i++) {
            sb.AppendLine(string.Join(delimiter, valor[i]));
        }

        // Creates the file if it is missing. Each call appends another header and the whole
        // logList, so rows saved earlier are written again.
        File.AppendAllText(path, sb.ToString());
	}

    /// <summary>
    /// Replaces each accented letter with the unaccented letter at the same index in the other
    /// string, so "Ação" becomes "Acao".
    /// </summary>
    public string removerAcentos(string texto) {

        // define os arrays com os caracteres indesejados e seu correspondente vão ficar na mesma posição dos arrays
        string comAcento = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç";
        string semAcento = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc";

        // temos q percorrer os dois arrays ao mesmo tempo
        for (int i = 0; i < comAcento.Length; i++) {

            texto = texto.Replace(comAcento[i].ToString(), semAcento[i].ToString());
        }
        return texto;
    }

}
