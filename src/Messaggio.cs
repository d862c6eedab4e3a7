using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Taltabex
{
	/// <summary>
	/// Messaggio radio
	/// </summary>
	public class Messaggio
	{
		// Id 0: messaggio non ancora memorizzato
		public int Id { get; set; }
		public string Ente { get; set; }
		public string Evento { get; set; }
		public int ProtocolloTrasmissione { get; set; }
		public int ProtocolloRicezione { get; set; }
		public DateTime DataOraInserimento { get; set; }
		public string Mittente { get; set; }
		public string Destinatario { get; set; }
		public string Operatore { get; set; }
		public string Testo { get; set; }

		/// <summary>
		/// Scrittura del messaggio in un file XML
		/// </summary>
		public void SaveToXML(string fileName)
		{
			using (StreamWriter writer = new StreamWriter(fileName))
			{
				new XmlSerializer(typeof(Messaggio)).Serialize(writer, this);
			}
		}

		/// <summary>
		/// Lettura in questo messaggio di un file scritto da SaveToXML
		/// </summary>
		public void LoadFromXML(string fileName)
		{
			Messaggio letto;
			using (StreamReader reader = new StreamReader(fileName))
			{
				letto = (Messaggio)new XmlSerializer(typeof(Messaggio)).Deserialize(reader);
			}
			foreach (PropertyInfo property in typeof(Messaggio).GetProperties())
			{
				property.SetValue(this, property.GetValue(letto));
			}
		}
	}
}
