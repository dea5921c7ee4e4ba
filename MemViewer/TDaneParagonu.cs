/*
 * Defines the JSON model for a TDaneParagonu record and the nested types it shares with
 * TDaneParagonuAnulowanego, all filled by Newtonsoft.Json. A property marked with
 * SingleOrArrayConverter accepts either one JSON object or an array and ends as a List whenever
 * its key is present. Amounts are Int64, while the fields in TOpakowanie are int. IsEDoc is the
 * only logic: it reports whether any of the three eDoc fields holds text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TDaneParagonu
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public int grafika { get; set; }

		public string grafikaWNaglowku { get; set; }

		public int nrDok { get; set; }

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

		public string eDocClientId { get; set; }

		public string eDocClientIdType { get; set; }

		public string eDocRepoNo { get; set; }

		public string wersjaKasaJPK { get; set; }

		/// <summary>
		/// Returns true as soon as any one of eDocClientId, eDocClientIdType or eDocRepoNo is
		/// non-null and non-empty. Whitespace counts as set, so eDocRepoNo = " " gives true, while
		/// all three null or "" gives false.
		/// </summary>
		public bool IsEDoc()
		{
			if (eDocClientId != null && eDocClientId != string.Empty)
				return true;
			if (eDocClientIdType != null && eDocClientIdType != string.Empty)
				return true;
			if (eDocRepoNo != null && eDocRepoNo != string.Empty)
				return true;
			return false;
		}

	}

	/// <summary>
	/// Each position carries towar, zal and rabat as separate properties; any of them the JSON
	/// position lacks stays null, so readers must test each one.
	/// </summary>
	public class TPozycja
	{
		public TParagonTowar towar { get; set; }

		public TParagonZaliczka zal { get; set; }

		public TParagonRabatNarzut rabat { get; set; }

    }

	public class TParagonTowar
	{
		public Int64 brutto { get; set; }

		public Int64 cena { get; set; }

		public string idStPTU { get; set; }

		/// <summary>
		/// ilosc is a string, so the quantity is kept as text and must be parsed before any
		/// arithmetic.
		/// </summary>
		public string ilosc { get; set; }

		public string jm { get; set; }

		public string nazwa { get; set; }

		public bool oper { get; set; }

		public Int64 netto { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<TZawartoscWydruku>))]
		public List<TZawartoscWydruku> opis { get; set; }

		public Int64 oplata { get; set; }

		public TTowarRabatNarzut rabat { get; set; }

		public Int64 zaliczka { get; set; }
	}

	public class TParagonZaliczka
	{
		public bool oper { get; set; }

		public string opis { get; set; }

		public Int64 suma { get; set; }

		public string idStPtu { get; set; }

		public Int64 wart { get; set; }
	}

	public class TParagonRabatNarzut
	{
		public string nazwa { get; set; }

		public bool oper { get; set; }

		public string opis { get; set; }

		public Int64 wart { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<jpkWartStPTU>))]
		public List<jpkWartStPTU> wartWgPTU { get; set; }
	}

	public class jpkPodsumowaniePa
	{
		public Int64 sumaOpust { get; set; }

		/// <summary>
		/// Each entry is a TBruttoVatPtu, with the fields idStPTU, brutto and vat.
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<TBruttoVatPtu>))]
		public List<TBruttoVatPtu> sumaNetto { get; set; }

		public Int64 sumaPod { get; set; }

		public Int64 sprzedNO { get; set; }

		public Int64 sumaBrutto { get; set; }

		public string waluta { get; set; }
	}

	public class TNettoVatPtuRD_item
	{
		/// <summary>
		/// Here idStPTU is a nested TPtuList_items object, whereas TBruttoVatPtu keeps idStPTU as a
		/// plain string.
		/// </summary>
		public TPtuList_items idStPTU { get; set; }

		public Int64 netto { get; set; }

		public Int64 vat { get; set; }
	}

	public class TBruttoVatPtu
	{
		public string idStPTU { get; set; }

		public Int64 brutto { get; set; }

		public Int64 vat { get; set; }
	}

	public class jpkOpakowanie
	{
		/// <summary>
		/// SingleOrArrayConverter catches conversion errors. If a cena or ilosc above 2147483647
		/// overflows the int fields of TOpakowanie, that element fails and the whole daneOpak list
		/// comes back empty.
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<TOpakowanie>))]
		public List<TOpakowanie> daneOpak { get; set; }

		public Int64 wart { get; set; }
	}

	public class TOpakowanie
	{
		public int cena { get; set; }

		public int ilosc { get; set; }

		public string nazwa { get; set; }
	}

	public class jpkTotalPa
	{
		public Int64 bezpl { get; set; }

		public Int64 zaplZwrot { get; set; }
	}

	public class TFormaPlatnosci_item
	{
		public bool reszta { get; set; }

		/// <summary>
		/// kursWal is a float, so it keeps only about seven significant digits; 4.123456789 reads
		/// back as roughly 4.123457.
		/// </summary>
		public float kursWal { get; set; }

		public string nazwa { get; set; }

		public string waluta { get; set; }

		public string forma { get; set; }

		public Int64 wart { get; set; }

		public Int64 wartWaluty { get; set; }
	}

	public class jpkWolnoclPa
	{
		public string portDoc { get; set; }

		/// <summary>
		/// portPrzesiadk accepts a lone JSON string as well as an array, so "A" becomes the
		/// one-element list ["A"].
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<string>))]
		public List<string> portPrzesiadk { get; set; }
	}
}
