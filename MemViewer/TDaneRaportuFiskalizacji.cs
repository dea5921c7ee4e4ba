/*
 * Models a TDaneRaportuFiskalizacji record for Newtonsoft.Json. It holds plain header fields,
 * strings for the model, firmware and serwis data, and two lists read through
 * SingleOrArrayConverter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TDaneRaportuFiskalizacji
	{
		public long JPKID {	get; set; }

		public int pamiecChr {get; set; }

		public int nrDok {get; set; }

		public DateTime dataFisk {get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TPtuList_items>))]
		public List<TPtuList_items> stPTU { get; set; }

		/// <summary>
		/// katKasy accepts a single JSON string or an array: "X" alone becomes ["X"], and a missing
		/// key leaves the list null.
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<string>))]
		public List<string> katKasy { get; set; }

		public int licznikParag { get; set; }

		public string model {get; set; }

		public string typWlasn {get; set; }

		public string sposobUzytk {get; set; }

		public string firmwareID {get; set; }

		public string sumaZm {get; set; }

		public string kodUS {get; set; }

		public string serwis {get; set; }

		public string serwID {get; set; }

		public string serwName {get; set; }

		public string waluta { get; set; }

		public string nrKasy { get; set; }

		public string kasjer { get; set; }

		public DateTime zakRap { get; set; }

		public DateTime dataLocal { get; set; }

		public TPodpis podpis { get; set; }
	}
}
