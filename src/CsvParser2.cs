/*
 * Splits CSV text into rows of cells for the table readers (AlimentoInfo, LeAlimentosCSV,
 * LeAlimentosCSV2, LeCiclosCSV). A row is a line, ended by \n or \r\n, and cells are split at
 * commas. A cell in double quotes may hold commas, and a doubled quote inside it stands for one
 * quote. Blank lines are skipped, so a trailing newline makes no empty row.
 */
using System.Collections.Generic;
using System.Text;

public static class CsvParser2
{
	public static string[][] Parse(string text)
	{
		List<string[]> linhas = new List<string[]> ();
		List<string> celulas = new List<string> ();
		StringBuilder celula = new StringBuilder ();
		bool entreAspas = false;
		bool temConteudo = false;

		for (int i = 0; i <= text.Length; i++) {
			char c = (i < text.Length) ? text [i] : '\n';

			if (entreAspas) {
				if (c == '"' && i + 1 < text.Length && text [i + 1] == '"') {
					celula.Append ('"');
					i++;
				} else if (c == '"') {
					entreAspas = false;
				} else {
					celula.Append (c);
				}
			} else if (c == '"') {
				entreAspas = true;
				temConteudo = true;
			} else if (c == ',') {
				celulas.Add (celula.ToString ());
				celula.Length = 0;
				temConteudo = true;
			} else if (c == '\n' || c == '\r') {
				if (c == '\r' && i + 1 < text.Length && text [i + 1] == '\n') {
					i++;
				}
				// Fim da linha: só guarda a linha se ela tiver algum conteúdo
				if (temConteudo || celula.ToString ().Trim ().Length > 0) {
					celulas.Add (celula.ToString ());
					linhas.Add (celulas.ToArray ());
				}
				celulas.Clear ();
				celula.Length = 0;
				temConteudo = false;
			} else {
				celula.Append (c);
			}
		}
		return linhas.ToArray ();
	}
}
