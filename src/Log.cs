/*
 * Records each answered question of the minigame and keeps running totals of score, time, hits and
 * misses, which the slider, the question screen and the feedback screen read. setDadosToLog must
 * be called first, because it resets the counters and seeds the score from the saved data. addLog
 * then updates the totals for each answer, and saveToFile appends every row as semicolon-separated
 * CSV under StreamingAssets.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

[System.Serializable]
public class LogRow{

    public int nivel;
	public bool acertou;
	public float tempoResposta;
	public int pontos;
    public RowPergunta infoPergunta;
	public string timeStamp;

	/// <summary>
	/// One answer: whether it was correct, the seconds taken, the points won or lost, the time it
	/// was given, the question itself and the level.
	/// </summary>
	public LogRow(bool acertou, float tempoResposta, int pontos, string timeStamp, RowPergunta infoPergunta, int nivel){
		this.acertou = acertou;
		this.tempoResposta = tempoResposta;
		this.pontos = pontos;
		this.infoPergunta = infoPergunta;
		this.timeStamp = timeStamp;
        this.nivel = nivel;
	}
}


public class Log : MonoBehaviour {

	public int dificuldade;
    public int pontuacao;
    public float tempoTotal;
    public int totalAcertos;
    public int totalErros;

	public List<LogRow> logRespostas;

    public gameData dados;

    public void setDadosToLog(gameData dados)
    {
        this.dados = dados;
        this.pontuacao = dados.geral.pontuacao;
        this.tempoTotal = 0;
        this.totalErros = 0;
        this.totalAcertos = 0;
    }

    public void addLog(LogRow aux)
    {
        this.tempoTotal += aux.tempoResposta;
        this.pontuacao += aux.pontos;

        // Zero or negative points count as a miss, so the hit and miss counts follow the points
        // rather than acertou.
        if (aux.pontos <= 0)
        {
            totalErros++;
        }
        else
        {
            totalAcertos++;
        }

        // The clamp comes after the points are added, so the total never stays below 0. For
        // example, 2 points followed by a -5 timeout leave 0, not -3.
        this.pontuacao = (this.pontuacao <= 0) ? 0 : this.pontuacao;


        this.logRespostas.Add(aux);

    }

    public void saveToFile()
    {
        string relativeInputFile = Application.streamingAssetsPath + "/mg2.csv";
        string delimiter = ";";
        int pontos = 0;


        string[]header={"Id","Nome","Idade","Fase", "Nivel", "Data e Hora", "Pergunta","Alimento 1","Np1","Alimento 2", "Np2", "Resposta", "Acertou", "Pontuacao", "Tempo para resposta"};
        // Each row carries the points summed up to that answer, not the answer's own points. For
        // example, answers worth 7, -3 and 7 are written as 7, 4 and 11.
        string[][] entity = new string[logRespostas.Count][];
        for (int i = 0; i < logRespostas.Count; i++)
        {
            pontos += logRespostas[i].pontos;
            
            entity[i] = new string[15];
            entity[i][0] = dados.geral.id;
            entity[i][1] = dados.geral.nome;
            entity[i][2] = dados.geral.nivel.ToString();
			entity[i][3] = "2"; //Tela MinigGame2 ciclo 2
            entity[i][4] = logRespostas[i].nivel.ToString();
            entity[i][5] = logRespostas[i].timeStamp;
            entity[i][6] = logRespostas[i].infoPergunta.textoPergunta;
            entity[i][7] = logRespostas[i].infoPergunta.alimento[0].ToString();
            entity[i][8] = logRespostas[i].infoPergunta.np1.ToString();
            entity[i][9] = logRespostas[i].infoPergunta.alimento[1].ToString();
            entity[i][10] = logRespostas[i].infoPergunta.np2.ToString();
            entity[i][11] = logRespostas[i].infoPergunta.infoNp;
			entity[i][12] = logRespostas[i].acertou.ToString();
            entity[i][13] = pontos.ToString();
			entity[i][14] = logRespostas[i].tempoResposta.ToString();

		}
		StringBuilder sb = new StringBuilder();
        // A header line is written on every call, and AppendAllText adds to the end of the file,
        // so repeated saves stack a new header and rows.
        sb.AppendLine(string.Join(delimiter, header));
        for (int index = 0; index < logRespostas.Count; index++)
            sb.AppendLine(string.Join(delimiter, entity[index]));
        File.AppendAllText(relativeInputFile, sb.ToString());
        
    }
}
