/*
 * Lets a dictionary round-trip through XmlSerializer: WriteXml emits each entry as a serialized
 * KeyValue element, and ReadXml deserializes those elements back in until the wrapper's end tag.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace FF14MMP
{
	public class SerializableDictionary<Tkey, TValue>
	: Dictionary<Tkey, TValue>, IXmlSerializable
	{
		public class KeyValue
		{
			public KeyValue()
			{
			}
			public KeyValue(Tkey key, TValue value)
			{
				Key = key;
				Value = value;
			}

			public Tkey Key { get; set; }
			public TValue Value { get; set; }
		}

		#region IXmlSerializable メンバ
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(KeyValue));

			// An empty wrapper element has no end tag, so reading past its start tag finishes it.
			bool isEmpty = reader.IsEmptyElement;
			reader.Read();

			if (isEmpty)
				return;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				// Each call consumes one KeyValue element; Add throws on a repeated key.
				KeyValue pair = serializer.Deserialize(reader) as KeyValue;
				if (pair != null)
					Add(pair.Key, pair.Value);
			}
			reader.Read();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			XmlSerializer serializer =
				new XmlSerializer(typeof(KeyValue));

			foreach (Tkey key in this.Keys)
			{
				serializer.Serialize(writer, new KeyValue(key, this[key]));
			}
		}

		#endregion
	}

}
