/*
 * Models a TDaneParagonuAnulowanego record for Newtonsoft.Json with the same fields and nested
 * types as TDaneParagonu, minus the three eDoc fields and the IsEDoc check. List properties use
 * SingleOrArrayConverter, so one JSON object and an array both end as a List, while an absent key
 * leaves the property null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MemViewer
{
	public class TDaneParagonuAnulowanego
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public int grafika { get; set; }

		public string grafikaWNaglowku { get; set; }

		public int nrDok { get; set; }

		/// <summary>
		/// Each TPozycja here is the same type TDaneParagonu uses, so towar, zal and rabat inside
		/// it may each be null.
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<TPozycja>))]
		public List<TPozycja> pozycja { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TPtuList_items>))]
		public List<TPtuList_items> stPTU { get; set; }

		public jpkPodsumowaniePa podsum { get; set; }

		public jpkOpakowanie opak { get; set; }

		public jpkTotalPa total { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TPrzelicznikWaluty_item>))]
		public List<TPrzelicznikWaluty_item> przelicz { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TFormaPlatnosci_item>))]
		public List<TFormaPlatnosci_item> platnosc { get; set; }

		public jpkWolnoclPa blockWolnocl { get; set; }

		public int nrParag { get; set; }

		public string nrKasy { get; set; }

		public DateTime zakSprzed { get; set; }

		public DateTime dataLocal { get; set; }

		public string NIP { get; set; }

		public string kasjer { get; set; }

		public TPodpis podpis { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TZawartoscWydruku>))]
		public List<TZawartoscWydruku> stopka { get; set; }

		public string wersjaKasaJPK { get; set; }
	}
}
