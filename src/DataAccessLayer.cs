/*
 * Stores radio messages and a single-row station configuration in an SQLite file. Every public
 * method builds an SQL statement with positional ? placeholders and hands it to Execute,
 * ExecuteScalar or GetDataSet. Each of these opens a new connection and closes it at the end of
 * the call, so the only state kept between calls is the file name. The constructor creates the
 * Messaggi table, but LoadConfig and SaveConfig need the Config table that CheckConfig creates.
 * Navigation and protocol queries are limited to one Ente/Evento pair through FILTRO_STAZIONE, and
 * they return 0 when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Taltabex
{
	/// <summary>
	/// Accesso al database SQLite dei messaggi e della configurazione
	/// </summary>
	public class DataAccessLayer
	{
		// Filtro dei messaggi dell'ente e dell'evento correnti
		private const string FILTRO_STAZIONE = " WHERE Ente = ? AND Evento = ?";

		/// <summary>
		/// Database path, used as the Data Source of every connection and as the source file of
		/// backups.
		/// </summary>
		private string _fileName;

		public DataAccessLayer(string fileName)
		{
			this._fileName = fileName;
			// IF NOT EXISTS lets every construction run this without touching existing data; with
			// AUTOINCREMENT, SQLite does not reuse the ids of deleted rows, so ids keep growing
			// from 1.
			this.Execute("CREATE TABLE IF NOT EXISTS Messaggi (Id INTEGER PRIMARY KEY AUTOINCREMENT, Ente TEXT, Evento TEXT, ProtocolloTrasmissione INTEGER, ProtocolloRicezione INTEGER, DataOraInserimento DATETIME, Mittente TEXT, Destinatario TEXT, Operatore TEXT, Testo TEXT)");
		}

		#region Configurazione

		public void CheckConfig()
		{
			this.Execute("CREATE TABLE IF NOT EXISTS Config (Enti TEXT, Eventi TEXT, Operatori TEXT, Ente TEXT, Evento TEXT, SezioneARI TEXT, PercorsoExportXML TEXT, PercorsoImportXML TEXT, FilenameLogoDx TEXT, PasswordHash TEXT, StampaModulo BOOLEAN, StampaDati BOOLEAN, UsaLoghiEsterni BOOLEAN, Dicomac BOOLEAN)");
		}

		/// <summary>
		/// Configurazione memorizzata, null se non ce n'è
		/// </summary>
		public Setup LoadConfig()
		{
			// Only the first row is read; SaveConfig keeps the table at one row.
			DataRowCollection rows = this.GetDataSet("SELECT * FROM Config").Tables[0].Rows;
			if (rows.Count == 0)
			{
				return null;
			}
			DataRow row = rows[0];
			Setup config = new Setup();
			// Convert.ToString turns a NULL column (DBNull) into "", so the string settings are
			// never null.
			config.Enti = Convert.ToString(row["Enti"]);
			config.Eventi = Convert.ToString(row["Eventi"]);
			config.Operatori = Convert.ToString(row["Operatori"]);
			config.Ente = Convert.ToString(row["Ente"]);
			config.Evento = Convert.ToString(row["Evento"]);
			config.SezioneARI = Convert.ToString(row["SezioneARI"]);
			config.PercorsoExportXML = Convert.ToString(row["PercorsoExportXML"]);
			config.PercorsoImportXML = Convert.ToString(row["PercorsoImportXML"]);
			config.FilenameLogoDx = Convert.ToString(row["FilenameLogoDx"]);
			// A missing hash becomes "", which frmCheckPassword.CheckPassword and
			// frmChangePassword treat as no password configured.
			config.PasswordHash = Convert.ToString(row["PasswordHash"]);
			// Convert.ToBoolean throws on DBNull, so the boolean columns must hold a value;
			// SaveConfig always writes one.
			config.StampaModulo = Convert.ToBoolean(row["StampaModulo"]);
			config.StampaDati = Convert.ToBoolean(row["StampaDati"]);
			config.UsaLoghiEsterni = Convert.ToBoolean(row["UsaLoghiEsterni"]);
			config.Dicomac = Convert.ToBoolean(row["Dicomac"]);
			return config;
		}

		/// <summary>
		/// Memorizza la configurazione al posto della precedente
		/// </summary>
		public void SaveConfig(Setup config)
		{
			// The DELETE has no placeholders, so the fourteen values bind in order to the INSERT,
			// leaving exactly one row.
			this.Execute("DELETE FROM Config; INSERT INTO Config (Enti, Eventi, Operatori, Ente, Evento, SezioneARI, PercorsoExportXML, PercorsoImportXML, FilenameLogoDx, PasswordHash, StampaModulo, StampaDati, UsaLoghiEsterni, Dicomac) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				config.Enti, config.Eventi, config.Operatori, config.Ente, config.Evento, config.SezioneARI, config.PercorsoExportXML, config.PercorsoImportXML,
				config.FilenameLogoDx, config.PasswordHash, config.StampaModulo, config.StampaDati, config.UsaLoghiEsterni, config.Dicomac);
		}

		#endregion

		#region Navigazione

		public int GetMessaggiRecordCount(string ente, string evento)
		{
			return this.ExecuteScalar("SELECT COUNT(*) FROM Messaggi" + FILTRO_STAZIONE, ente, evento);
		}

		public int GetFirstMessageId(string ente, string evento)
		{
			// MIN over no rows is NULL, which ExecuteScalar turns into 0; since ids start at 1, 0
			// means the station has no messages.
			return this.ExecuteScalar("SELECT MIN(Id) FROM Messaggi" + FILTRO_STAZIONE, ente, evento);
		}

		public int GetLastMessageId(string ente, string evento)
		{
			return this.ExecuteScalar("SELECT MAX(Id) FROM Messaggi" + FILTRO_STAZIONE, ente, evento);
		}

		public int GetNextMessageId(int id, string ente, string evento)
		{
			// Example: with station ids 3, 7 and 12, id 7 gives 12 and id 12 gives 0, meaning
			// there is no next message; the id does not need to exist itself.
			return this.ExecuteScalar("SELECT MIN(Id) FROM Messaggi" + FILTRO_STAZIONE + " AND Id > ?", ente, evento, id);
		}

		public int GetPreviousMessageId(int id, string ente, string evento)
		{
			// Mirror of GetNextMessageId: with ids 3, 7 and 12, id 7 gives 3 and id 3 gives 0.
			return this.ExecuteScalar("SELECT MAX(Id) FROM Messaggi" + FILTRO_STAZIONE + " AND Id < ?", ente, evento, id);
		}

		#endregion

		#region Messaggi

		/// <summary>
		/// Messaggio con l'id indicato, null se non c'è
		/// </summary>
		public Messaggio GetMessage(int id)
		{
			// Not filtered by station: any id in the table is returned.
			DataRowCollection rows = this.GetDataSet("SELECT * FROM Messaggi WHERE Id = ?", id).Tables[0].Rows;
			if (rows.Count == 0)
			{
				return null;
			}
			DataRow row = rows[0];
			Messaggio msg = new Messaggio();
			msg.Id = Convert.ToInt32(row["Id"]);
			msg.Ente = Convert.ToString(row["Ente"]);
			msg.Evento = Convert.ToString(row["Evento"]);
			msg.ProtocolloTrasmissione = Convert.ToInt32(row["ProtocolloTrasmissione"]);
			msg.ProtocolloRicezione = Convert.ToInt32(row["ProtocolloRicezione"]);
			msg.DataOraInserimento = Convert.ToDateTime(row["DataOraInserimento"]);
			msg.Mittente = Convert.ToString(row["Mittente"]);
			msg.Destinatario = Convert.ToString(row["Destinatario"]);
			msg.Operatore = Convert.ToString(row["Operatore"]);
			msg.Testo = Convert.ToString(row["Testo"]);
			return msg;
		}

		/// <summary>
		/// Inserisce il messaggio se non ha ancora un id (e glielo assegna), altrimenti lo aggiorna
		/// </summary>
		public void PersistMessage(Messaggio msg)
		{
			// The order matches the placeholders of both the INSERT and the UPDATE; for the
			// UPDATE, Id is appended last to fill WHERE Id = ?.
			List<object> values = new List<object> { msg.Ente, msg.Evento, msg.ProtocolloTrasmissione, msg.ProtocolloRicezione, msg.DataOraInserimento, msg.Mittente, msg.Destinatario, msg.Operatore, msg.Testo };
			if (msg.Id == 0)
			{
				// last_insert_rowid runs on the same connection right after the INSERT, so it
				// returns this row's id; writing it back makes the next call for this object an
				// UPDATE.
				msg.Id = this.ExecuteScalar("INSERT INTO Messaggi (Ente, Evento, ProtocolloTrasmissione, ProtocolloRicezione, DataOraInserimento, Mittente, Destinatario, Operatore, Testo) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?); SELECT last_insert_rowid()", values.ToArray());
			}
			else
			{
				values.Add(msg.Id);
				// If no row has this Id, the UPDATE changes nothing and raises no error.
				this.Execute("UPDATE Messaggi SET Ente = ?, Evento = ?, ProtocolloTrasmissione = ?, ProtocolloRicezione = ?, DataOraInserimento = ?, Mittente = ?, Destinatario = ?, Operatore = ?, Testo = ? WHERE Id = ?", values.ToArray());
			}
		}

		public void RemoveMessage(int id)
		{
			this.Execute("DELETE FROM Messaggi WHERE Id = ?", id);
		}

		public void RemoveMessages()
		{
			// Deletes the messages of every station, unlike the filtered overloads below.
			this.Execute("DELETE FROM Messaggi");
		}

		public void RemoveMessagesByEnte(string ente)
		{
			this.Execute("DELETE FROM Messaggi WHERE Ente = ?", ente);
		}

		public void RemoveMessagesByEvento(string evento)
		{
			this.Execute("DELETE FROM Messaggi WHERE Evento = ?", evento);
		}

		public void RemoveMessagesByEnteAndEvento(string ente, string evento)
		{
			this.Execute("DELETE FROM Messaggi" + FILTRO_STAZIONE, ente, evento);
		}

		/// <summary>
		/// Prossimo protocollo di ricezione della stazione: il più alto finora più 1
		/// </summary>
		public int GetProtocolloRicezione(string ente, string evento)
		{
			// IFNULL gives 1 for a station with no messages; with a highest value of 41, the
			// result is 42. The number is only read, not reserved, so until a message carrying it
			// is persisted, repeated calls return the same value.
			return this.ExecuteScalar("SELECT IFNULL(MAX(ProtocolloRicezione), 0) + 1 FROM Messaggi" + FILTRO_STAZIONE, ente, evento);
		}

		/// <summary>
		/// Prossimo protocollo di trasmissione della stazione: il più alto finora più 1
		/// </summary>
		public int GetProtocolloTrasmissione(string ente, string evento)
		{
			return this.ExecuteScalar("SELECT IFNULL(MAX(ProtocolloTrasmissione), 0) + 1 FROM Messaggi" + FILTRO_STAZIONE, ente, evento);
		}

		/// <summary>
		/// Numero di messaggi per gruppo: colonne Ente e/o Evento se raggruppati, poi Messaggi
		/// </summary>
		public DataSet GetGruppiMessaggi(bool byEnte, bool byEvento)
		{
			// Only these two fixed names can reach the concatenated SQL below.
			List<string> gruppi = new List<string>();
			if (byEnte)
			{
				gruppi.Add("Ente");
			}
			if (byEvento)
			{
				gruppi.Add("Evento");
			}
			if (gruppi.Count == 0)
			{
				// Without grouping, the result is one row with a single Messaggi column.
				return this.GetDataSet("SELECT COUNT(*) AS Messaggi FROM Messaggi");
			}
			string colonne = String.Join(", ", gruppi);
			// Example: with both flags set, this runs SELECT Ente, Evento, COUNT(*) AS Messaggi
			// FROM Messaggi GROUP BY Ente, Evento ORDER BY Ente, Evento.
			return this.GetDataSet("SELECT " + colonne + ", COUNT(*) AS Messaggi FROM Messaggi GROUP BY " + colonne + " ORDER BY " + colonne);
		}

		#endregion

		#region Manutenzione

		/// <summary>
		/// Copia del database nel file indicato; false, con il motivo in errMsg, se non riesce
		/// </summary>
		public bool BackupDatabase(string fileName, ref string errMsg)
		{
			try
			{
				// The true argument overwrites an existing destination file.
				File.Copy(this._fileName, fileName, true);
				return true;
			}
			catch (Exception ex)
			{
				// errMsg is written only on failure; on success it keeps the caller's value.
				errMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Copia del database accanto ad esso, con data e ora nel nome
		/// </summary>
		public bool BackupDatabase(ref string errMsg)
		{
			// A database named log.db becomes log_yyyyMMddHHmmss.db in the same folder;
			// GetFullPath resolves a relative name against the working directory. Two backups
			// within the same second share a name, and the second one overwrites the first.
			string fileName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this._fileName)),
				Path.GetFileNameWithoutExtension(this._fileName) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(this._fileName));
			return this.BackupDatabase(fileName, ref errMsg);
		}

		public void ShrinkDatabase()
		{
			// VACUUM rebuilds the database file and gives back the space freed by deleted rows.
			this.Execute("VACUUM");
		}

		#endregion

		#region Esecuzione dei comandi

		private SQLiteCommand CreateCommand(SQLiteConnection connection, string sql, object[] values)
		{
			SQLiteCommand command = new SQLiteCommand(sql, connection);
			foreach (object value in values)
			{
				// Unnamed parameters bind to the ? placeholders by position, so values must come
				// in the order of the SQL.
				command.Parameters.Add(new SQLiteParameter { Value = value });
			}
			return command;
		}

		private SQLiteConnection Open()
		{
			SQLiteConnection connection = new SQLiteConnection("Data Source=" + this._fileName);
			connection.Open();
			return connection;
		}

		private void Execute(string sql, params object[] values)
		{
			using (SQLiteConnection connection = this.Open())
			using (SQLiteCommand command = this.CreateCommand(connection, sql, values))
			{
				command.ExecuteNonQuery();
			}
		}

		// Un risultato nullo (nessuna riga) vale 0
		private int ExecuteScalar(string sql, params object[] values)
		{
			using (SQLiteConnection connection = this.Open())
			using (SQLiteCommand command = this.CreateCommand(connection, sql, values))
			{
				object result = command.ExecuteScalar();
				// A query with no rows returns null, and an aggregate over no rows returns DBNull;
				// both become 0. SQLite integers arrive as 64-bit values, and Convert.ToInt32
				// throws OverflowException above the int range.
				return (result == null || result == DBNull.Value) ? 0 : Convert.ToInt32(result);
			}
		}

		private DataSet GetDataSet(string sql, params object[] values)
		{
			DataSet ds = new DataSet();
			using (SQLiteConnection connection = this.Open())
			using (SQLiteCommand command = this.CreateCommand(connection, sql, values))
			using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
			{
				// Fill reads every row before the connection is disposed, so the returned tables
				// stay usable afterwards.
				adapter.Fill(ds);
			}
			return ds;
		}

		#endregion
	}
}
