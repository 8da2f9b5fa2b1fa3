/*
 * Counts the positions of a document whose goods symbol equals the given string, ignoring case
 * ordinally, and reports whether that symbol repeats.
 */
using System;
using InsERT;
using InsERT.Moria.Algorytmy;
using InsERT.Moria.Algorytmy.WyszukiwanieCech;
using InsERT.Moria.Finanse;
using InsERT.Moria.KontaIPlatnosci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Stale;
using InsERT.Mox.ObjectModel;
using InsERT.Moria.KodyKreskowe;

namespace SOLVONIX
{
	public partial class SferaGT : Sfera
	{
		private bool HasMultipleMatchingSymbol(SuDokument suDokument, string s)
		{
			int counter = 0;
			foreach (SuPozycja item in suDokument.Pozycje)
			{
				if (string.Equals(item.TowarSymbol, s, StringComparison.OrdinalIgnoreCase))
					counter++;
			}

			// Zero or one match gives false; two or more give true.
			return counter > 1;
		}
	}
}
