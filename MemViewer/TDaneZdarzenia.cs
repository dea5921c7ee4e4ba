/*
 * Models a TDaneZdarzenia record whose typ object is keyed by the two-digit strings "01" to "21",
 * plus jpkInfo. TTypZdarzenia gives each key its own property through JsonProperty, because C#
 * names cannot start with a digit. Keys present in the JSON fill their property, and the rest stay
 * null. Nine keys share TTypZdarzenia00, which has only info; the other twelve map to classes that
 * add fields after info.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TDaneZdarzenia
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public DateTime dataCzas { get; set; }

		public DateTime dataLocal { get; set; }

		public int nrRapDob { get; set; }

		public TTypZdarzenia typ { get; set; }
	}

	/// <summary>
	/// To find which event a record carries, test these properties for non-null. Under Newtonsoft's
	/// default settings a key not listed here is ignored rather than raising an error, so a new
	/// event number needs its own property.
	/// </summary>
	public class TTypZdarzenia
	{
		[JsonProperty("01")]
		public TTypZdarzenia00 _01 { get; set; }

		[JsonProperty("02")]
		public TTypZdarzenia00 _02 { get; set; }

		[JsonProperty("03")]
		public TTypZdarzenia00 _03 { get; set; }

		[JsonProperty("04")]
		public TTypZdarzenia00 _04 { get; set; }

		[JsonProperty("05")]
		public TTypZdarzenia00 _05 { get; set; }

		[JsonProperty("06")]
		public TTypZdarzenia00 _06 { get; set; }

		[JsonProperty("07")]
		public TTypZdarzenia07 _07 { get; set; }

		[JsonProperty("08")]
		public TTypZdarzenia08 _08 { get; set; }

		[JsonProperty("09")]
		public TTypZdarzenia09 _09 { get; set; }

		[JsonProperty("10")]
		public TTypZdarzenia10 _10 { get; set; }

		[JsonProperty("11")]
		public TTypZdarzenia00 _11 { get; set; }

		[JsonProperty("12")]
		public TTypZdarzenia00 _12 { get; set; }

		[JsonProperty("13")]
		public TTypZdarzenia13 _13 { get; set; }

		[JsonProperty("14")]
		public TTypZdarzenia14 _14 { get; set; }

		[JsonProperty("15")]
		public TTypZdarzenia15 _15 { get; set; }

		[JsonProperty("16")]
		public TTypZdarzenia16 _16 { get; set; }

		[JsonProperty("17")]
		public TTypZdarzenia17 _17 { get; set; }

		[JsonProperty("18")]
		public TTypZdarzenia18 _18 { get; set; }

		[JsonProperty("19")]
		public TTypZdarzenia19 _19 { get; set; }

		[JsonProperty("20")]
		public TTypZdarzenia00 _20 { get; set; }

		[JsonProperty("21")]
		public TTypZdarzenia21 _21 { get; set; }
	}

	public class TTypZdarzenia00
	{ //  stała informacja przesyłana w komunikatach lub konstanta
		public string info { get; set; }

	}

	public class TTypZdarzenia07
	{
		public string info { get; set; }

		/// <summary>
		/// stPTU under key "07" goes through SingleOrArrayConverter, so one object and an array
		/// both become a list.
		/// </summary>
		[JsonConverter(typeof(SingleOrArrayConverter<TPtuList_items>))]
		public List<TPtuList_items> stPTU { get; set; }
	}

	public class TTypZdarzenia08
	{
		public string info { get; set; }

		public DateTime czasZm { get; set; }
	}

	public class TTypZdarzenia09
	{
		public string info { get; set; }

		public string walutaZm { get; set; }
	}

	public class TTypZdarzenia10
	{
		public string info { get; set; }

		public string konfigZm { get; set; }

		public string konfigTyp { get; set; }
	}

	public class TTypZdarzenia13
	{
		public string info { get; set; }

		public string firmwareId { get; set; }

		public string sumaZm { get; set; }
	}

	public class TTypZdarzenia14
	{
		public string info { get; set; }

		/// <summary>
		/// tryb is an int, so its JSON value must convert to a number. This property has no
		/// catching converter, so a failure here stops deserialization of the whole record.
		/// </summary>
		public int tryb { get; set; }
	}


	public class TTypZdarzenia15
	{
		public string info { get; set; }

		public string pamZm { get; set; }
	}

	public class TTypZdarzenia16
	{
		public string info { get; set; }

		public string serwID { get; set; }
	}

	public class TTypZdarzenia17
	{
		public string info { get; set; }

		public string noweZr { get; set; }
	}

	public class TTypZdarzenia18
	{
		public string info { get; set; }

		public TAdres adresZm { get; set; }
	}

	public class TTypZdarzenia19
	{
		public string info { get; set; }

		public string kluczZm { get; set; }

		public string kluczTyp { get; set; }
	}

	public class TTypZdarzenia21
	{
		public string info { get; set; }

		public TAtrybutyHarmonogramu atrybuty { get; set; }
	}

	public class TAtrybutyHarmonogramu
	{
		public int sendFreqEventHub { get; set; }
		public int checkFreqWebApi { get; set; }
		/// <summary>
		/// Newtonsoft falls back to case-insensitive key matching but not to other spellings, so
		/// the JSON key must read shippmentType exactly as written here.
		/// </summary>
		public string shippmentType { get; set; }
	}

	/// <summary>
	/// jpkInfo carries only JPKID and pamiecChr, which every TDane record class declares, plus
	/// typObiektu, which none of them has.
	/// </summary>
	public class jpkInfo
	{
		public long JPKID { get; set; }

		public int pamiecChr { get; set; }

		public string typObiektu { get; set; }
	}
}
