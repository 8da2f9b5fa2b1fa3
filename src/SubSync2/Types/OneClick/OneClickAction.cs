/*
 * Models a named batch of operations with a Guid, an optional display color and loop settings, in
 * a form suited to XML. Color is persisted as its ARGB integer through ColorAsArgb. RequiresSfera
 * reports whether any listed operation belongs to a fixed set.
 */
using Broker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace SubSync2.Types.OneClick
{
	public class OneClickAction
	{
		/// <summary>
		/// Values after the first are powers of two, yet Operations holds a list of single values,
		/// not a combined value.
		/// </summary>
		public enum Operation
		{
			[Description("Import zamówień")]
			Zamówienia= 0,
			[Description("Aktualizacja zwrotna")]
			Aktualizacja_zwrotna= 1,
			[Description("Aktualizacja towarów (ERP > Sklep)")]
			Aktualizacja_towarów_w_sklepie = 2,
			[Description("Eksport towarów (ERP > Sklep)")] 
			Eksport_towarów_do_sklepu = 4,
			[Description("Aktualizacja towarów (sklep > ERP)")] 
			Aktualizacja_towarów_w_Subiekcie = 8,
			[Description("Import towarów (sklep > ERP)")] 
			Import_towarów_do_Subiekta = 16,
			[Description("Eksport nowych towarów (ERP > Sklep)")] 
			Eksport_nowych_towarów_do_sklepu = 32,
			[Description("Zamknij program")]
			Zamknij_program = 64,
			[Description("Odświeżenie listy zamówień")]
			Odswiez_listę_zamówień = 128
		}

		public string Name { get; set; }
		public Guid Guid { get; set; }
		public List<Operation> Operations { get; set; }

		[XmlIgnore]
		public Color? Color { get; set; }

		/// <summary>
		/// 0 means no color in both directions, so a stored ARGB of exactly 0 (transparent black)
		/// reads back as null.
		/// </summary>
		[XmlElement("Color")]
		public int ColorAsArgb
		{
			get
			{
				return Color?.ToArgb() ?? 0;
			}
			set
			{
				if (value == 0)
				{
					Color = null;
				}
				else
				{
					Color = System.Drawing.Color.FromArgb(value);
				}
			}
		}

		public bool Loop { get; set; }
		public int LoopDelay { get; set; }

		public OneClickAction()
		{
			// Every new action gets a fresh Guid and an empty, non-null list.
			Guid = Guid.NewGuid();
			Operations = new List<Operation>();
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// True when any operation falls in the seven cases below. Of the named members, only
		/// Zamknij_program and Odswiez_listę_zamówień don't count; an empty list gives false.
		/// </summary>
		public bool RequiresSfera()
		{
			return Operations.Where(i => 
			{
				switch (i)
				{
					case Operation.Aktualizacja_towarów_w_sklepie:
					case Operation.Aktualizacja_towarów_w_Subiekcie:
					case Operation.Aktualizacja_zwrotna:
					case Operation.Eksport_nowych_towarów_do_sklepu:
					case Operation.Eksport_towarów_do_sklepu:
					case Operation.Import_towarów_do_Subiekta:
					case Operation.Zamówienia: return true;
					default: return false;
				}
			}).Any();
		}
	}
}
