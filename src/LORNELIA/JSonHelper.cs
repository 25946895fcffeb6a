using System;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO;


//***********************************************************************
//File Name : JSonHelper.cs
//Description : Handles all Json into Object and Object into json operations
//***********************************************************************

namespace LORNELIA
{
    public class JSonHelper
    {
        /// <summary>
        /// Converts the incoming object T to a Json String  and returns it back
        /// </summary>
        /// <typeparam name="T">The incoming object</typeparam>
        /// <param name="obj">The incoming object</param>
        /// <returns></returns>
        public string ConvertObjectToJSon<T>(T obj)
        {
            DataContractJsonSerializer autJson = new DataContractJsonSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream();
            // The serializer writes UTF-8, so decoding with UTF-8 gives back the same text.
            autJson.WriteObject(memoryStream, obj);
            string jsonString = Encoding.UTF8.GetString(memoryStream.ToArray());
            memoryStream.Close();
            return jsonString;
        }


        /// <summary>
        /// Converts the incoming JsonString to an object T and returns it back.
        /// </summary>
        /// <typeparam name="T">The Incoming JSonString</typeparam>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public T ConvertJSonToObject<T>(string jsonString)
        {
            DataContractJsonSerializer autJson = new DataContractJsonSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            // Malformed JSON throws. Members missing from the JSON stay at their default values,
            // null for strings.
            return (T)autJson.ReadObject(memoryStream);
        }
    }
}
