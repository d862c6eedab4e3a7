/*
 * Holds the station settings that DataAccessLayer.LoadConfig and SaveConfig map one-to-one to the
 * Config table columns; an empty PasswordHash means no password is asked for.
 */
namespace Taltabex
{
	/// <summary>
	/// Configurazione della stazione
	/// </summary>
	public class Setup
	{
		public string Enti { get; set; }
		public string Eventi { get; set; }
		public string Operatori { get; set; }
		public string Ente { get; set; }
		public string Evento { get; set; }
		public string SezioneARI { get; set; }
		public string PercorsoExportXML { get; set; }
		public string PercorsoImportXML { get; set; }
		public string FilenameLogoDx { get; set; }
		public string PasswordHash { get; set; }
		public bool StampaModulo { get; set; }
		public bool StampaDati { get; set; }
		public bool UsaLoghiEsterni { get; set; }
		public bool Dicomac { get; set; }
	}
}
