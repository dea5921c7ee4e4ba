/*
 * Models a TDaneRaportuDobowego record and its sales totals as Newtonsoft.Json fills them.
 * Counters are int and amounts are Int64, and the library parses the DateTime fields from the JSON
 * text. TTotDobowe appears twice, once for sprzedPar and once for sprzedFV, so both carry the same
 * set of totals.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TDaneRaportuDobowego
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public int nrDok { get; set; }

		public int nrRap { get; set; }

		public DateTime rozpSprzed { get; set; }

		public DateTime zakSprzed { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TPtuList_items>))]
		public List<TPtuList_items> stPTU { get; set; }

		/// <summary>
		/// sprzedPar and sprzedFV stay null when their keys are absent, since nothing here creates
		/// them.
		/// </summary>
		public TTotDobowe sprzedPar { get; set; }

		public TTotDobowe sprzedFV { get; set; }

		public Int64 podatekNal { get; set; }

		public Int64 sprzedBrutto { get; set; }

		public Int64 sprzedNO { get; set; }

		public string waluta { get; set; }

		public int sytAwaryjne { get; set; }

		public int zdarzProgramL { get; set; }

		public int zdarzProgramO { get; set; }

		public int zmBazyTow { get; set; }

		public int liczbaPar { get; set; }

		public int liczbaFa { get; set; }

		public int liczbaParAnul { get; set; }

		public Int64 wartParAnul { get; set; }

		public int liczbaFaAnul { get; set; }

		public Int64 wartFaAnul { get; set; }

		public int dokNiefisk { get; set; }

		public DateTime zakRap { get; set; }

		public DateTime dataLocal { get; set; }

		public string nrKasy { get; set; }

		public string kasjer { get; set; }

		public TPodpis podpis { get; set; }
	}

	public class TTotDobowe
	{
		public Int64 sumaBrutto { get; set; }

		public Int64 sumaPod { get; set; }

		/// <summary>
		/// If any entry fails to convert, SingleOrArrayConverter drops the whole wartWgPTU list and
		/// returns it empty.
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<TNettoVatPtu>))]
		public List<TNettoVatPtu> wartWgPTU { get; set; }

		public Int64 sprzedNO { get; set; }
	}
}
