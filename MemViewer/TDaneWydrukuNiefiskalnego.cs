/*
 * Models a TDaneWydrukuNiefiskalnego record for Newtonsoft.Json. Its printed content sits in
 * zawart, which accepts one TZawartoscWydruku object or an array and becomes an empty list if any
 * element fails to convert.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TDaneWydrukuNiefiskalnego
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public int grafika { get; set; }

		public string grafikaWNaglowku { get; set; }

		public int nrDok { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TZawartoscWydruku>))]
		public List<TZawartoscWydruku> zawart { get; set; }

		public DateTime zak { get; set; }

		public DateTime dataLocal { get; set; }

		public string nrKasy { get; set; }

		public string kasjer { get; set; }

		public TPodpis podpis { get; set; }
	}
}
