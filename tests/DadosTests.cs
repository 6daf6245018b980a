/*
 * Loads the Recursos tables under Application.dataPath into their reader components and checks
 * them against each other and against AlimentoInfo. Cycles 1 to 3 need rates that add up to 1,
 * max_alim from 1 to 12 and a positive max_cron. Both food tables must match AlimentoInfo's name
 * and np for every item, each item needs a sprite, and lookups past the last item or at 0 give
 * null.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The readers on the shipped tables, Recursos/ and Resources/ beside the build's output.
public class DadosTests
{
	static T Leitor<T>(string arquivo) where T : MonoBehaviour
	{
		return new GameObject(arquivo).AddComponent<T>();
	}

	static TextAsset Tabela(string arquivo)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(Application.dataPath, "Recursos", arquivo)));
	}

	[Fact]
	public void EachCycleHasSharesAddingUpToOne()
	{
		LeCiclosCSV ciclos = Leitor<LeCiclosCSV>("ciclos");
		ciclos.Load(Tabela("ciclos.csv"));

		foreach (string ciclo in new[] { "1", "2", "3" })
		{
			LeCiclosCSV.Row row = ciclos.Find_ciclo(ciclo);
			float soma = float.Parse(row.taxa_in) + float.Parse(row.taxa_pro) + float.Parse(row.taxa_ultra);
			// Precision 3 compares both values rounded to three decimals, so a sum of 0.9996
			// passes and 0.998 fails.
			Assert.Equal(1f, soma, 3);
			Assert.InRange(int.Parse(row.max_alim), 1, 12);
			Assert.True(int.Parse(row.max_cron) > 0);
		}
	}

	[Fact]
	public void BothFoodTablesAgreeWithAlimentoInfoAndEveryItemHasItsSprite()
	{
		LeAlimentosCSV alimentos = Leitor<LeAlimentosCSV>("alimentos");
		alimentos.Load(Tabela("alimentos.csv"));
		LeAlimentosCSV2 alimentos2 = Leitor<LeAlimentosCSV2>("alimentos2");
		alimentos2.Load(Tabela("alimentos2.csv"));

		Assert.Equal(AlimentoInfo.totalAlimentos, alimentos.NumRows());
		Assert.Equal(AlimentoInfo.totalAlimentos, alimentos2.NumRows());
		// porNp counts items by np, so np must be 0, 1 or 2, as an np of 3 would fall outside the
		// array; each value then needs at least 12 items.
		int[] porNp = new int[3];
		for (int item = 1; item <= AlimentoInfo.totalAlimentos; item++)
		{
			AlimentoInfo.Row info = AlimentoInfo.valueOf(item);
			Assert.Equal(info.nome, alimentos.Find_item(item.ToString()).nome);
			Assert.Equal(info.np.ToString(), alimentos.Find_item(item.ToString()).np);
			Assert.Equal(info.nome, alimentos2.Find_item(item.ToString()).nome);
			Assert.Equal(info.np.ToString(), alimentos2.Find_item(item.ToString()).np);
			Assert.NotNull(Resources.Load<Sprite>(item.ToString()));
			porNp[info.np]++;
		}
		Assert.All(porNp, n => Assert.True(n >= 12));
		Assert.Equal(porNp[2], alimentos.FindAll_np("2").Count);
		Assert.Equal("3", alimentos.Find_popular("Macaxeira").item);
		Assert.Null(alimentos.Find_item((AlimentoInfo.totalAlimentos + 1).ToString()));
		Assert.Null(alimentos2.Find_item("0"));
		Assert.Null(AlimentoInfo.valueOf(AlimentoInfo.totalAlimentos + 1));
	}
}
