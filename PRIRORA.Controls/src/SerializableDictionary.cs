/*
 * A Dictionary that XmlSerializer can write and read through IXmlSerializable. Each entry becomes
 * an item element holding a key element and a value element, and each of these wraps the
 * XmlSerializer output for TKey or TValue. WriteXml writes only the item elements, because the
 * caller writes the enclosing element. ReadXml reads that enclosing element's start and end
 * itself.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace PRIRORA.Controls
{
  /// <summary>
  /// Dictinary extended, that it becomes the capability to serialize XML.
  /// </summary>
  /// <typeparam name="TKey">Key type</typeparam>
  /// <typeparam name="TValue">Value type</typeparam>
  [XmlRoot( "dictionary" )]
  public class SerializableDictionary<TKey, TValue>
    : Dictionary<TKey, TValue>, IXmlSerializable
  {
    /// <summary>
    /// Get schema.
    /// </summary>
    /// <returns>Schema.</returns>
    public XmlSchema GetSchema()
    {
      return ( null );
    }

    /// <summary>
    /// Deserialization.
    /// </summary>
    /// <param name="reader">XML Reader.</param>
    public void ReadXml( XmlReader reader )
    {
      XmlSerializer keySerializer = new XmlSerializer( typeof( TKey ) );
      XmlSerializer valueSerializer = new XmlSerializer( typeof( TValue ) );
      // A self-closing element has no end tag. After stepping past it there is nothing left to
      // read, so the dictionary is left unchanged.
      bool wasEmpty = reader.IsEmptyElement;
      reader.Read();
      if ( wasEmpty )
        return;
      // Loops until the enclosing end tag. MoveToContent at the end of each pass skips whitespace,
      // so this test sees either the next item or that end tag.
      while ( reader.NodeType != XmlNodeType.EndElement )
      {
        reader.ReadStartElement( "item" );
        reader.ReadStartElement( "key" );
        TKey key = ( TKey )keySerializer.Deserialize( reader );
        reader.ReadEndElement();
        reader.ReadStartElement( "value" );
        TValue value = ( TValue )valueSerializer.Deserialize( reader );
        reader.ReadEndElement();
        // Add keeps existing entries and throws on a key that is already present, so a repeated
        // key in the XML stops the read.
        this.Add( key, value );
        reader.ReadEndElement();
        reader.MoveToContent();
      }
      // Consumes the enclosing end tag, leaving the reader after this dictionary.
      reader.ReadEndElement();
    }

    /// <summary>
    /// Serialization.
    /// </summary>
    /// <param name="writer">XML Writer.</param>
    public void WriteXml( XmlWriter writer )
    {
      XmlSerializer keySerializer = new XmlSerializer( typeof( TKey ) );
      XmlSerializer valueSerializer = new XmlSerializer( typeof( TValue ) );
      // Items are written in the dictionary's enumeration order.
      foreach ( TKey key in this.Keys )
      {
        writer.WriteStartElement( "item" );
        writer.WriteStartElement( "key" );
        keySerializer.Serialize( writer, key );
        writer.WriteEndElement();
        writer.WriteStartElement( "value" );
        TValue value = this[key];
        valueSerializer.Serialize( writer, value );
        writer.WriteEndElement();
        writer.WriteEndElement();
      }
    }
  };
}
