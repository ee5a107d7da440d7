/*
 * Converts objects to and from JSON (Newtonsoft.Json) and XML (XmlSerializer), working on strings,
 * files or streams. The JSON methods set TypeNameHandling.Auto, so a "$type" entry is written
 * wherever the runtime type differs from the declared type, and a matching reader can rebuild
 * derived types. The XML string serializer and all XML readers catch exceptions and return an
 * empty string or null instead, so callers must check results rather than expect exceptions.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite
{
	public class GenericSerialization
	{
		public static void SaveObjectAsJson(object obj, string path)
		{
			// Simple assembly names leave version and key details out of "$type", so files still
			// resolve if assembly versions change.
			JsonSerializerSettings settings = new JsonSerializerSettings
			{
				Formatting = Formatting.Indented,
				TypeNameHandling = TypeNameHandling.Auto,
				TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
			};
			string json = JsonConvert.SerializeObject(obj, settings);
			File.WriteAllText(path, json);
		}

		/// <summary>
		/// Reads with the same type-name settings as SaveObjectAsJson, so derived types saved there
		/// come back as the same runtime types.
		/// </summary>
		public static T ReadObjectAsJson<T>(string path)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
			};
			T obj = JsonConvert.DeserializeObject<T>(File.ReadAllText(path), settings);
			return obj;
		}

		public static string SerializeJson(object obj)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
				Formatting = Formatting.Indented
			};
			string json = JsonConvert.SerializeObject(obj, settings);
			return json;
		}

		public static T DeserializeJson<T>(string json)
		{
			// Unlike the other JSON methods, no assembly format is set here;
			// ObjectCreationHandling.Auto reuses collections that the target's constructor already
			// created and adds the deserialized items to them.
			JsonSerializerSettings settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				ObjectCreationHandling = ObjectCreationHandling.Auto
			};
			T obj = JsonConvert.DeserializeObject<T>(json, settings);
			return obj;
		}

		/// <summary>
		/// Serialisieren einer beliebigen Klasse
		/// </summary>
		/// <param name="obj">Zu serialisierendes Object</param>
		/// <returns>XML String</returns>
		public static string SerializeObjectToString(object obj)
		{
			// Stays empty if anything fails, including a null obj (GetType throws), so an empty
			// result means "not serialized".
			string xmlString = "";
			try
			{
				XmlSerializer serializer = new XmlSerializer(obj.GetType());

				StringWriter stringWriter = new StringWriter();
				serializer.Serialize(stringWriter, obj);
				xmlString = stringWriter.ToString();
			}
			catch
			{
			}
			return xmlString;
		}

		/// <summary>
		/// Returns null when the XML does not match type t or is malformed; the XmlSerializer
		/// constructor itself sits outside the try, so type errors still throw.
		/// </summary>
		public static object DeSerializeObjectFromString(string content, Type t)
		{
			XmlSerializer serializer = new XmlSerializer(t);

			StringReader stringReader = new StringReader(content);
			try
			{
				return serializer.Deserialize(stringReader);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static object ReadObjectFromXml(string path, Type t)
		{
			// Encoding.Default is the platform default encoding, not necessarily UTF-8.
			return ReadObjectFromXml(path, Encoding.Default, t);
		}

		public static object ReadObjectFromXml(string path, Encoding encoding, Type t)
		{
			XmlSerializer serializer = new XmlSerializer(t);

			try
			{
				TextReader reader = new StreamReader(path, encoding);
				object result = serializer.Deserialize(reader);
				reader.Close();
				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Reads from the stream's current position and leaves the stream open; the caller must
		/// rewind it if needed.
		/// </summary>
		public static object ReadObjectFromXml(Stream stream, Type t)
		{
			XmlSerializer serializer = new XmlSerializer(t);

			try
			{
				object result = serializer.Deserialize(stream);
				return result;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
