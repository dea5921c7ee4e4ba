/*
 * Holds one TDaneFakturyAnulowanej record as Newtonsoft.Json fills it from JSON. Each list
 * property uses SingleOrArrayConverter, so its JSON value may be one object or an array. An absent
 * key leaves the list null, and a value that fails to convert leaves it empty. The constructor
 * creates nabywca and podsum up front, so those two are non-null even when the JSON omits them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TDaneFakturyAnulowanej
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public int grafika { get; set; }

		public string grafikaWNaglowku { get; set; }

		public string grafikaNaFakturze { get; set; }

		public jpkNabywca nabywca { get; set; }

		public string nrFaPC { get; set; }

		public int nrDok { get; set; }

		public string nrKasy { get; set; }

		public string kasjer { get; set; }

		public DateTime zakSprzed { get; set; }

		public DateTime dataLocal { get; set; }

		public jpkPodsumowanieFa podsum { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TPrzelicznikWaluty_item>))]
		public List<TPrzelicznikWaluty_item> przelicz { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TPtuList_items>))]
		public List<TPtuList_items> stPTU { get; set; }

		public string waluta { get; set; }

		[JsonConverter (typeof(SingleOrArrayConverter<TFakturaTowar>))]
		public List<TFakturaTowar> towar { get; set; }

		public TFakturaZaliczka zaliczka { get; set; }

		public TPodpis podpis { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TZawartoscWydruku>))]
		public List<TZawartoscWydruku> stopka { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TFormaPlatnosci_item>))]
		public List<TFormaPlatnosci_item> platnosc { get; set; }

		public string wersjaKasaJPK { get; set; }

		/// <summary>
		/// Only nabywca and podsum are created here; every other reference property, including each
		/// list, stays null until the JSON supplies it.
		/// </summary>
		public TDaneFakturyAnulowanej()
		{
			nabywca = new jpkNabywca();
			podsum = new jpkPodsumowanieFa();
		}

	}
}
