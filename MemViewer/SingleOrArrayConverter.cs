using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemViewer
{
    /// <summary>
    /// Http://stackoverflow.com/questions/18994685/how-to-handle-both-a-single-item-and-an-array-for-the-same-property-using-json
    /// Converts an object that could be a single instance or an array of instances, ex:
    /// { "lists": { "lst": {"pos": 1} } } 
    /// or
    /// { "lists": { "lst": [{"pos": 2}, {"pos": 3}] } }
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SingleOrArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert (Type objectType)
        {
            // can convert List<> only
            return (objectType == typeof(System.Collections.Generic.List<T>));
        }

        /// <summary>
        /// An array becomes a List&lt;T&gt; of its elements; any other token becomes a one-element
        /// list.
        /// </summary>
        public override object ReadJson (JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                // Loading the whole token consumes the value from the reader, so the reader ends
                // past it whichever branch runs.
                JToken token = JToken.Load (reader);
                // single JToken->T is converted to a IEnumerable<T> containing one element
                if (token.Type == JTokenType.Array)
                {
                    // when it's a list, convert it to a List<T>
                    return token.ToObject<System.Collections.Generic.List<T>>();
                }
                else
                {
                    return new System.Collections.Generic.List<T>(){token.ToObject<T>()};
                }
            }
            catch (Exception)
            {

            }

            // Any conversion failure ends here, so the property gets an empty list instead of an
            // exception.
            return new System.Collections.Generic.List<T>();
        }

        public override bool CanWrite
        {
            // used for serializing
            get
            {
                // With CanWrite false, Json.NET writes these lists with its default serializer, so
                // WriteJson is never reached through it.
                return false; // use default
            }
        }

        public override void WriteJson (JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException ();
        }
    }
}
