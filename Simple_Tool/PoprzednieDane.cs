/*
 * Holds an ID and value pair and converts it to and from one text line of the form ID;Value.
 */
using System.Linq;

namespace Simple_Tool
{
    internal class PoprzednieDane
    {
        public string ID { get; set; }
        public string Value { get; set; }

        public PoprzednieDane(string id, string value) //Konstruktor do argumentow
        {
            ID = id;
            Value = value;
        }

        public PoprzednieDane() //Konstruktor ogólny
        {
        }

        public string getString()
        {
            return ID + ';' + Value;
        }

        /// <summary>
        /// Splits at the first semicolon, so "a;b;c" gives ID "a" and Value "b;c"; a line with no
        /// semicolon leaves both properties unchanged.
        /// </summary>
        public void setString(string line)
        {
            if (line.Contains(';') == false)
                return;

            var q = line.IndexOf(';');
            if (q == -1)
                return;
            ID = line.Substring(0, q);
            Value = line.Substring(q + 1);
        }
    }
}
