/*
 * Models TFakturaRabNarz for Newtonsoft.Json together with jpkWartStPTU, which TParagonRabatNarzut
 * also uses for wartWgPTU.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
	public class TFakturaRabNarz
	{
		public string nazwa { get; set; }

		public string opis { get; set; }

		public Int64 wart { get; set; }

		[JsonConverter(typeof(SingleOrArrayConverter<jpkWartStPTU>))]
		public List<jpkWartStPTU> wartStPTU { get; set; }
		
		public TFakturaRabNarz()
		{
			
		}
	}

	public class jpkWartStPTU
	{
		public string idStPTU { get; set; }

		/// <summary>
		/// Unlike wart, which is Int64, this value is an int. A value above 2147483647 fails to
		/// convert, which empties the enclosing list read by SingleOrArrayConverter.
		/// </summary>
		public int wartStPTU { get; set; }

		public jpkWartStPTU() 
		{
		}

	}
}
