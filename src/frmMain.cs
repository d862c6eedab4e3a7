/*
 * Main window of a message archive stored in a SQLite file through DataAccessLayer: one tab
 * browses and edits messages of the configured Ente and Evento, one edits the configuration, and
 * one summarises and bulk-deletes messages and maintains the database. The form keeps a cursor of
 * three fields, _id (database id of the shown message), _index (1-based position) and _count
 * (messages matching the pair). Navigation, save, remove and import update that cursor and then
 * call UpdateRecordNo and AdaptNavigationButtons to redraw it. The constructor must load
 * configuration before splitting the lists and before building the message view, because both read
 * _config. The ctlMessaggio control receives the current Messaggio, and edits are read back
 * through its Messaggio property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;


namespace Taltabex
{
	/// <summary>
	/// Main form archive
	/// </summary>
	public class frmMain : Form
	{
		/// <summary>
		/// Database file name passed to DataAccessLayer and also offered as the default name in the
		/// backup dialog.
		/// </summary>
		private const string DB_FILENAME = "Taltabex.db";

		/// <summary>
		/// Single data access object, also handed to msgMain; every read and write of messages and
		/// configuration in this form goes through it.
		/// </summary>
		private DataAccessLayer _dal;
		/// <summary>
		/// Message currently shown; Id 0 marks one not yet stored, which UpdateRecordNo shows as an
		/// asterisk, Save treats as an insert and Remove just discards.
		/// </summary>
		private Messaggio _msg;
		/// <summary>
		/// Lines split from the configured lists by InitializeCollections; they fill the combo
		/// boxes and are pushed into msgMain.
		/// </summary>
		private string[] _operatori;
		private string[] _enti;
		private string[] _eventi;

		/// <summary>
		/// Active configuration, loaded from the database or built from the defaults in
		/// InitializeConfig, and updated in place by ApplyNewConfig and SetEnteEvento.
		/// </summary>
		private Setup _config;

		/// <summary>
		/// Database id of the shown message, 0 when none; the previous/next lookups start from it,
		/// so it must match the message on screen.
		/// </summary>
		private Int32 _id;
		/// <summary>
		/// 1-based position of the shown message among the _count messages of the current pair; for
		/// example 3 of 10 is shown as "3/10". It is 0 when the pair has no messages.
		/// </summary>
		private Int32 _index;
		private Int32 _count;

		/// <summary>
		/// Pending password hash from the change-password dialog; only ApplyNewConfig copies it
		/// into _config and the database.
		/// </summary>
		private string _newPwdHash;

		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabMessaggi;
		private System.Windows.Forms.TabPage tabConfig;
		private System.Windows.Forms.TabPage tabUtilities;
		private System.Windows.Forms.GroupBox grpCommands;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblRecordNo;
		private System.Windows.Forms.Button btnLast;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnFirst;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPreview;
		private ctlMessaggio msgMain;
		private System.Windows.Forms.GroupBox grpMsg;
		private System.Windows.Forms.Button btnCancelConfig;
		private System.Windows.Forms.Button btnSaveConfig;
		private System.Windows.Forms.GroupBox grpStazione;
		private System.Windows.Forms.ComboBox cboEvento;
		private System.Windows.Forms.ComboBox cboEnte;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSezioneARI;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpListe;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtOperatori;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtEventi;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtEnti;
		private System.Windows.Forms.GroupBox grpPercorsi;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtFilenameLogoDx;
		private System.Windows.Forms.Button btnSfogliaFilenameLogoDx;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnSfogliaPercorsoImportXML;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtPercorsoImportXML;
		private System.Windows.Forms.Button btnSfogliaPercorsoExportXML;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPercorsoExportXML;
		private System.Windows.Forms.GroupBox grpSicurezza;
		private System.Windows.Forms.Button btnSicurezzaCambiaPassword;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.GroupBox grpModalitaReport;
		private System.Windows.Forms.CheckBox chkUsaLoghiEsterni;
		private System.Windows.Forms.CheckBox chkStampaDati;
		private System.Windows.Forms.CheckBox chkStampaModulo;
		private System.Windows.Forms.CheckBox chkDicomac;
		private System.Windows.Forms.GroupBox grpMessagesSummary;
		private System.Windows.Forms.Button btnSetEnteEvento;
		private System.Windows.Forms.CheckBox chkGroupByEvento;
		private System.Windows.Forms.Button btnDeleteMessages;
		private System.Windows.Forms.CheckBox chkGroupByEnte;
		private System.Windows.Forms.DataGridView dgvMessaggi;
		private System.Windows.Forms.GroupBox grpDatabaseManagement;
		private System.Windows.Forms.Button btnBackupDatabase;
		private System.Windows.Forms.Button btnShrinkDatabase;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public frmMain()
		{
			//
			// Inizializzazione
			//
			InitializeComponent();

			//
			// Gestore dell'evento di risoluzione degli assembly (usato per caricare le dll statiche incluse come embedded resource)
			//
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			// 
			// _dal
			// 
			this._dal = new DataAccessLayer(DB_FILENAME);
			// 
			// _msg
			// 
			this._msg = null;
			// 
			// _operatori
			// 
			this._operatori = null;
			// 
			// _enti
			// 
			this._enti = null;
			// 
			// _eventi
			// 
			this._eventi = null;
			// 
			// _config
			// 
			this._config = null;

			// Order matters: configuration first, then the lists split from it, then the message
			// view, which counts messages by the configured Ente and Evento.
			InitializeConfig();
			InitializeCollections();
			InitializeMessageInterface();

			// Combos are filled from the split lists before LoadConfigControls writes the saved
			// Ente and Evento into their text.
			LoadConfigEnteCombo();
			LoadConfigEventoCombo();
			LoadConfigControls();
		}
		
		#endregion

		private void InitializeConfig()
		{
			// Defaults used when LoadConfig returns null; a stored configuration replaces all of
			// them at once.
			_config = new Setup();
			_config.Enti = "";
			_config.Eventi = "";
			_config.Operatori = "";
			_config.Ente = "";
			_config.Evento = "";
			_config.SezioneARI = "";
			_config.PercorsoExportXML = "C:\\";
			_config.PercorsoImportXML = "C:\\";
			_config.FilenameLogoDx = "";
			// Default password hash, kept only when no stored configuration is found.
			_config.PasswordHash = "e0ed15597c3200fb76e808707eee2aff";
			_config.StampaModulo = true;
			_config.StampaDati = true;
			_config.UsaLoghiEsterni = false;
			_config.Dicomac = false;

			//
			// Controlla la struttura del file di configurazione per accertarsi che sia stata creata l'ultima versione
			//
			this._dal.CheckConfig();

			// The loaded object replaces the whole default one rather than being merged field by
			// field.
			Setup config = this._dal.LoadConfig();
			if (config != null)
			{
				this._config = config;
			}

			// Copia temporanea per gestire le modifiche alla password
			this._newPwdHash = this._config.PasswordHash;
		}

		private void InitializeCollections()
		{
			// CRLF is folded to LF first so both line endings split the same way; an empty setting
			// yields a one-element array holding an empty string, which becomes a blank combo
			// item.
			this._operatori = this._config.Operatori.Replace("\r\n","\n").Split('\n');
			this._enti = this._config.Enti.Replace("\r\n","\n").Split('\n');
			this._eventi = this._config.Eventi.Replace("\r\n","\n").Split('\n');
		}

		private void InitializeMessageInterface()
		{
			// Counts only messages of the configured Ente and Evento, so all navigation is scoped
			// to that pair.
			this._count = _dal.GetMessaggiRecordCount(this._config.Ente, this._config.Evento);
			if (this._count == 0)
			{
				this._id = 0;
			}
			else
			{
				this._id = this._dal.GetLastMessageId(this._config.Ente, this._config.Evento);
			}

			// With no matching messages an empty unsaved message is shown instead of loading one.
			if (this._id == 0)
			{
				//
				// Nuovo messaggio
				//
				this._msg = new Messaggio();
			}
			else
			{
				//
				// Ultimo messaggio dell'archivio
				//
				this._msg = this._dal.GetMessage(this._id);
			}

			// The cursor starts on the last position, matching the last message loaded above; with
			// zero messages _index is 0 and AdaptNavigationButtons disables all four buttons.
			this._index = this._count;

			// msgMain receives the shared lists, data access and configuration before the message
			// it must display.
			this.msgMain.Operatori = this._operatori;
			this.msgMain.Enti = this._enti;
			this.msgMain.DataAccessLayer = this._dal;
			this.msgMain.Config = this._config;
			this.msgMain.Messaggio = this._msg;
			this.UpdateRecordNo();
			this.AdaptNavigationButtons();
		}

		/// <summary>
		/// Caricamento dei controlli marcati per l'input dell'utente
		/// </summary>
		private void LoadConfigControls()
		{
			this.txtEnti.Text = this._config.Enti;
			this.txtEventi.Text = this._config.Eventi;
			this.txtOperatori.Text = this._config.Operatori;
			this.cboEnte.Text = this._config.Ente;
			this.cboEvento.Text = this._config.Evento;
			this.txtSezioneARI.Text = this._config.SezioneARI;
			this.txtPercorsoExportXML.Text = this._config.PercorsoExportXML;
			this.txtPercorsoImportXML.Text = this._config.PercorsoImportXML;
			this.txtFilenameLogoDx.Text = this._config.FilenameLogoDx;
			// Only whether a hash exists is shown; the hash itself never reaches the text box.
			if (this._config.PasswordHash == "")
			{
				this.txtPassword.Text = "--- Password non configurata ---";
			}
			else
			{
				this.txtPassword.Text = "*** Password configurata ***";
			}
			this.chkStampaModulo.Checked = this._config.StampaModulo;
			this.chkStampaDati.Checked = this._config.StampaDati;
			this.chkUsaLoghiEsterni.Checked = this._config.UsaLoghiEsterni;
			this.chkDicomac.Checked = this._config.Dicomac;
		}

		/// <summary>
		/// Caricamento del combobox degli enti
		/// </summary>
		private void LoadConfigEnteCombo()
		{
			// Ricorda la selezione precedente
			string selection = this.cboEnte.Text;

			// Clearing and refilling the items can change the displayed text, so the selection
			// saved above is put back afterwards.
			this.cboEnte.Items.Clear();
			int i;
			// Items are added in list order, but the combo is Sorted, so they display
			// alphabetically.
			for (i = 0; i < this._enti.Length; i++)
			{
				this.cboEnte.Items.Add(this._enti[i]);
			}

			// Riporta la selezione precedente
			this.cboEnte.Text = selection;
		}

		/// <summary>
		/// Caricamento del combobox degli eventi
		/// </summary>
		private void LoadConfigEventoCombo()
		{
			// Ricorda la selezione precedente
			string selection = this.cboEvento.Text;

			// Same refill as the Ente combo, using the Evento list.
			this.cboEvento.Items.Clear();
			int i;
			for (i = 0; i < this._eventi.Length; i++)
			{
				this.cboEvento.Items.Add(this._eventi[i]);
			}

			// Riporta la selezione precedente
			this.cboEvento.Text = selection;
		}

		private void UpdateRecordNo()
		{
			// An unsaved message shows "*" instead of a position, whatever _index holds.
			if (this._msg.Id == 0)
			{
				this.lblRecordNo.Text = "*";
			}
			else
			{
				this.lblRecordNo.Text = this._index.ToString() + "/" + this._count.ToString();
			}
		}

		private void AdaptNavigationButtons()
		{
			// With 1 of 5, First and Prev are off and Next and Last on; with 3 of 5 all are on;
			// with 0 of 0 all four are off.
			this.btnFirst.Enabled = (this._index > 1);
			this.btnPrev.Enabled = (this._index > 1);
			this.btnNext.Enabled = (this._index < this._count);
			this.btnLast.Enabled = (this._index < this._count);
		}

		#region Comandi interfaccia utente
		/// <summary>
		/// Asks the database for the first id of the current pair; if it returns 0 the message and
		/// position stay unchanged, but the buttons are still refreshed.
		/// </summary>
		private void MoveFirst()
		{
			if (this._count > 0)
			{
				this._id = this._dal.GetFirstMessageId(_config.Ente, _config.Evento);
				if (this._id != 0)
				{
					this._index = 1;
					this._msg = this._dal.GetMessage(this._id);
					this.msgMain.Messaggio = this._msg;
					this.UpdateRecordNo();
				}
			}
			AdaptNavigationButtons();
		}

		private void MovePrevious()
		{
			if (this._index > 1)
			{
				// The lookup starts from the current _id, and _index is decremented only when a
				// previous id is found.
				this._id = this._dal.GetPreviousMessageId(this._id, _config.Ente, _config.Evento);
				if (this._id != 0)
				{
					this._index--;
					this._msg = this._dal.GetMessage(this._id);
					this.msgMain.Messaggio = this._msg;
					this.UpdateRecordNo();
				}
			}
			AdaptNavigationButtons();
		}

		private void MoveNext()
		{
			if (this._index < this._count)
			{
				// Mirror of MovePrevious: _index grows only when a next id is found after the
				// current one.
				this._id = this._dal.GetNextMessageId(this._id, _config.Ente, _config.Evento);
				if (this._id != 0)
				{
					this._index++;
					this._msg = this._dal.GetMessage(this._id);
					this.msgMain.Messaggio = this._msg;
					this.UpdateRecordNo();
				}
			}
			AdaptNavigationButtons();
		}

		private void MoveLast()
		{
			if (this._count > 0)
			{
				// Jumps to the last id and sets the position to _count.
				this._id = _dal.GetLastMessageId(this._config.Ente, this._config.Evento);
				if (this._id != 0)
				{
					this._index = this._count;
					this._msg = this._dal.GetMessage(this._id);
					this.msgMain.Messaggio = this._msg;
					this.UpdateRecordNo();
				}
			}
			AdaptNavigationButtons();
		}

		/// <summary>
		/// Starts an unsaved message prefilled with the configured Ente and Evento; _index and
		/// _count are left as they were.
		/// </summary>
		private void New()
		{
			this._msg = new Messaggio();
			this._msg.Ente = this._config.Ente;
			this._msg.Evento = this._config.Evento;
			this.msgMain.Messaggio = this._msg;
			this.UpdateRecordNo();
			this.AdaptNavigationButtons();
		}

		private void Remove()
		{
			// Cancel is the default button, so pressing Enter does not delete.
			if (MessageBox.Show("Premere OK per eliminare il messaggio corrente", "Elimina messaggio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				// An unsaved message is discarded without a password: the view returns to the last
				// stored message, or to a blank one if the pair has none.
				if (this._msg.Id == 0)
				{
					this._index = this._count;
					if (this._count == 0)
					{
						this._id = 0;
						this._msg = new Messaggio();
					}
					else
					{
						this._id = this._dal.GetLastMessageId(this._config.Ente, this._config.Evento);
						this._msg = this._dal.GetMessage(this._id);
					}
				}
				else
				{
					// Aggiorna il db
					if (ValidPassword() == true)
					{
						// The row is deleted only after the password dialog succeeds; otherwise
						// only the refresh below runs.
						this._dal.RemoveMessage(this._msg.Id);
						this._count--;
						// If the last position was removed, the cursor moves back one. Deleting 5
						// of 5 gives 4 of 4, while deleting 2 of 5 keeps index 2 of 4, which the
						// following message now occupies.
						if (this._index > this._count)
						{
							this._index--;
						}
						if (this._count == 0)
						{
							this._msg = new Messaggio();
						}
						else
						{
							// The removed id is still the starting point: the following message is
							// preferred, then the preceding one, and a blank message is shown if
							// neither is found.
							this._id = this._dal.GetNextMessageId(this._msg.Id, this._config.Ente, this._config.Evento);
							if (this._id == 0)
							{
								this._id = this._dal.GetPreviousMessageId(this._msg.Id, this._config.Ente, this._config.Evento);
							}
							if (this._id == 0)
							{
								this._msg = new Messaggio();
							}
							else
							{
								this._msg = this._dal.GetMessage(this._id);
							}
						}
					}
				}
				// This refresh runs for every confirmed removal, including the unsaved-message
				// branch and a failed password.
				this.msgMain.Messaggio = this._msg;
				this.UpdateRecordNo();
				this.AdaptNavigationButtons();
			}			
		}

		private void Save()
		{
			// OK is the default here, unlike the destructive commands.
			if (MessageBox.Show("Premere OK per salvare il messaggio corrente", "Salva messaggio", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				// The insertion time is stamped only for new messages, before the control's
				// contents are read back.
				if (this._msg.Id == 0)
				{
					//
					// Memorizza la data-ora dell'inserimento
					//
					this.msgMain.AggiornaDataOraInserimento();
				}

				// The control returns the edited message; the current Id is copied onto it so an
				// existing record is updated rather than added again.
				Messaggio mainMsg = this.msgMain.Messaggio;
				mainMsg.Id = this._msg.Id;
				this._msg = mainMsg;

				// Ente and Evento are always overwritten from configuration, so a message is saved
				// under the active pair.
				this._msg.Ente = this._config.Ente;
				this._msg.Evento = this._config.Evento;
				if (this._msg.Id == 0)
				{
					// For an insert the count grows and the cursor moves to the new last position;
					// _id is then read back from _msg.Id.
					this._dal.PersistMessage(this._msg);
					this._count++;
					this._index = this._count;
				}
				else
				{
					this._dal.PersistMessage(this._msg);
				}
				this._id = this._msg.Id;

				this.UpdateRecordNo();
				this.AdaptNavigationButtons();
			}
		}

		private void Preview()
		{
			// The preview uses the control's current contents, saved or not, stamped with the
			// configured Ente and Evento, plus the report options from configuration.
			frmReport frmReport = new frmReport();

			Messaggio messaggio = this.msgMain.Messaggio;
			messaggio.Ente = this._config.Ente;
			messaggio.Evento = this._config.Evento;

			frmReport.ShowReport(messaggio, this._config.StampaModulo, this._config.StampaDati, this._config.FilenameLogoDx, this._config.UsaLoghiEsterni, this._config.Dicomac);
		}

		private void Print()
		{
			Messaggio messaggio = this.msgMain.Messaggio;
			messaggio.Ente = this._config.Ente;
			messaggio.Evento = this._config.Evento;

			// The ReportViewer only hosts the LocalReport, which is built from the embedded RDLC
			// resource and printed through PrintReport; the viewer is disposed after printing.
			ReportViewer rv = new ReportViewer();
			rv.ProcessingMode = ProcessingMode.Local;
			rv.LocalReport.ReportEmbeddedResource = "Taltabex.ModuloMessaggi.rdlc";
			// Lets the report load the right-hand logo from the file URI built below.
			rv.LocalReport.EnableExternalImages = true;
			BindingSource bsMessaggio = new BindingSource();
			bsMessaggio.DataSource = messaggio;
			rv.LocalReport.DataSources.Clear();
			// The data source name must match the dataset name declared in the RDLC.
			ReportDataSource rdsMessaggio = new ReportDataSource("Taltabex_Messaggio", bsMessaggio);
			rv.LocalReport.DataSources.Add(rdsMessaggio);

			// Booleans are passed as their ToString text, "True" or "False".
			ReportParameter rpPrintModule = new ReportParameter("PrintModule", this._config.StampaModulo.ToString());
			ReportParameter rpPrintData = new ReportParameter("PrintData", this._config.StampaDati.ToString());
			ReportParameter rpRightLogo = new ReportParameter("RightLogoImageFilename", "file:///" + this._config.FilenameLogoDx);
			ReportParameter rpUseExternalLogo = new ReportParameter("UseExternalLogos", this._config.UsaLoghiEsterni.ToString());
			ReportParameter rpDicomac = new ReportParameter("Dicomac", this._config.Dicomac.ToString());
			rv.LocalReport.SetParameters(new ReportParameter[] { rpPrintModule, rpPrintData, rpRightLogo, rpUseExternalLogo, rpDicomac });

			PrintReport pr = new PrintReport();
			pr.Print(rv.LocalReport);
			rv.Dispose();
		}

		/// <summary>
		/// Esportazione del messaggio corrente nel file XML predefinito
		/// </summary>
		private void Export()
		{
			if (MessageBox.Show("Premere OK per esportare il messaggio corrente", "Esporta messaggio", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				// The file is named from local time as yyyyMMddHHmmss.xml, so two exports within
				// the same second produce the same name.
				string fileName = Path.Combine(this._config.PercorsoExportXML, System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");

				Messaggio msg = this.msgMain.Messaggio;
				// Id, Ente and Evento are set from the form and configuration before writing, so
				// the XML matches what Save would store.
				msg.Id = this._msg.Id;
				msg.Ente = this._config.Ente;
				msg.Evento = this._config.Evento;
				msg.SaveToXML(fileName);

				MessageBox.Show("Messaggio esportato su " + fileName, "Esportazione messaggio");
			}
		}

		private void Import()
		{
			// Only existence is checked; there is no filter, and DefaultExt only appends xml to a
			// typed name that has no extension.
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Title = "Importazione messaggio";
			ofd.DefaultExt = "xml";
			ofd.CheckFileExists = true;
			ofd.InitialDirectory = this._config.PercorsoImportXML;
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				// Importa messaggio da file
				this._msg = new Messaggio();
				// The loaded message is always stored as a new record: the id is cleared, Ente and
				// Evento are taken from configuration, the transmission protocol is set to 0, and
				// the reception protocol comes from GetProtocolloRicezione for this pair.
				this._msg.LoadFromXML(ofd.FileName);
				this._msg.Id = 0;
				this._msg.Ente = this._config.Ente;
				this._msg.Evento = this._config.Evento;
				this._msg.ProtocolloTrasmissione = 0;
				this._msg.ProtocolloRicezione = this._dal.GetProtocolloRicezione(this._config.Ente, this._config.Evento);
				this._dal.PersistMessage(this._msg);
				// The cursor moves to the new last position, as after an insert in Save.
				this._count++;
				this._index = this._count;
				msgMain.Messaggio = this._msg;
				
				this.UpdateRecordNo();
				this.AdaptNavigationButtons();
			}
		}

		private void ConfigPercorsoExportXML()
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			// The dialog opens at the path in the text box; only the text box changes, and _config
			// waits for Salva.
			fbd.SelectedPath = this.txtPercorsoExportXML.Text;
			fbd.Description = "Indicare il percorso su cui verranno esportati i messaggi in formato XML";
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				this.txtPercorsoExportXML.Text = fbd.SelectedPath;
			}
		}

		private void ConfigPercorsoImportXML()
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			// Same as the export path, for the import folder used as the starting folder in
			// Import.
			fbd.SelectedPath = this.txtPercorsoImportXML.Text;
			fbd.Description = "Indicare il percorso da cui verranno importati i messaggi in formato XML";
			if (fbd.ShowDialog() == DialogResult.OK)
			{
				this.txtPercorsoImportXML.Text = fbd.SelectedPath;
			}
		}

		private void ConfigFilenameLogoDx()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			// Preselects the current logo file; only image extensions are offered.
			ofd.FileName = this.txtFilenameLogoDx.Text;
			ofd.Title = "Indicare il file da mostrare nel report come logo a destra";
			ofd.Filter = "Immagini|*.bmp;*.gif;*.png;*.jpg";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				this.txtFilenameLogoDx.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Aggiornamento della struttura dati in memoria con le nuove configurazioni impostate dall'utente
		/// </summary>
		private void ApplyNewConfig()
		{
			// Rimuove eventuali spazi aggiunti per sbaglio
			this.txtEnti.Text = this.txtEnti.Text.Trim();
			// The list boxes are trimmed so leading or trailing blank lines do not become empty
			// list items.
			this.txtEventi.Text = this.txtEventi.Text.Trim();
			this.txtOperatori.Text = this.txtOperatori.Text.Trim();

			// Every setting is copied from the controls; the password hash comes from _newPwdHash,
			// not from any control.
			this._config.Enti = this.txtEnti.Text;
			this._config.Eventi = this.txtEventi.Text;
			this._config.Operatori = this.txtOperatori.Text;
			this._config.Ente = this.cboEnte.Text;
			this._config.Evento = this.cboEvento.Text;
			this._config.SezioneARI = this.txtSezioneARI.Text;
			this._config.PercorsoExportXML = this.txtPercorsoExportXML.Text;
			this._config.PercorsoImportXML = this.txtPercorsoImportXML.Text;
			this._config.FilenameLogoDx = this.txtFilenameLogoDx.Text;
			this._config.PasswordHash = this._newPwdHash;
			this._config.StampaModulo = this.chkStampaModulo.Checked;
			this._config.StampaDati = this.chkStampaDati.Checked;
			this._config.UsaLoghiEsterni = this.chkUsaLoghiEsterni.Checked;
			this._config.Dicomac = this.chkDicomac.Checked;

			// Memorizza nel database
			this._dal.SaveConfig(this._config);

			// After saving, the lists are split again and the message view is rebuilt, since a
			// changed Ente or Evento changes which messages are counted and shown.
			InitializeCollections();
			InitializeMessageInterface();

			// Combos are refilled from the new lists while keeping their current text.
			this.LoadConfigEnteCombo();
			this.LoadConfigEventoCombo();
			this.msgMain.Enti = this._enti;
			this.msgMain.Operatori = this._operatori;
			this.msgMain.Config = this._config;

			// Switches back to the messages tab.
			this.tabMain.SelectedIndex = 0;
		}

		#endregion

		#region Riepilogo messaggi

		private void UpdateMessagesSummary()
		{
			// The data access layer returns one table whose columns depend on the two grouping
			// flags.
			DataSet ds = this._dal.GetGruppiMessaggi(this.chkGroupByEnte.Checked, this.chkGroupByEvento.Checked);
			// Clearing the source first makes the grid rebuild its columns when the table shape
			// changes.
			this.dgvMessaggi.DataSource = null;
			this.dgvMessaggi.DataSource = ds.Tables[0];
			this.dgvMessaggi.AutoResizeColumns();
			// With any grouping, delete is enabled when at least one group row exists.
			if (this.chkGroupByEnte.Checked == true || this.chkGroupByEvento.Checked == true)
			{
				// Abilita il pulsante della cancellazione messaggi se ci sono gruppi
				this.btnDeleteMessages.Enabled = (ds.Tables[0].Rows.Count > 0);
			}
			else
			{
				// Non ci sono raggruppamenti.... verifica se ci sono messaggi
				if (ds.Tables[0].Rows.Count == 1)
				{
					// Without grouping the single row's first cell holds the total; a total of 0
					// disables delete and any positive count enables it.
					this.btnDeleteMessages.Enabled = (System.Convert.ToInt64(ds.Tables[0].Rows[0].ItemArray[0]) > 0);
				}
				else
				{
					this.btnDeleteMessages.Enabled = true;
				}
			}
			if (this.chkGroupByEnte.Checked == true && this.chkGroupByEvento.Checked == true)
			{
				// Configura stazione needs both Ente and Evento in the selected row, so both
				// groupings must be on.
				this.btnSetEnteEvento.Enabled = (ds.Tables[0].Rows.Count > 0);
			}
			else
			{
				this.btnSetEnteEvento.Enabled = false;
			}
		}

		/// <summary>
		/// Reads the selected summary row by column name. For columns Ente, Evento, Messaggi both
		/// filters are set and the count comes from the third cell; for a lone Messaggi column no
		/// filter is set. With no selected row every output keeps its empty, false or zero value.
		/// </summary>
		private void GetRemoveMessagesParameters(out string ente, out string evento, out int messaggi, out bool filterEnte, out bool filterEvento)
		{
			ente = "";
			evento = "";
			messaggi = 0;
			filterEnte = false;
			filterEvento = false;

			if (this.dgvMessaggi.CurrentRow == null)
			{
				return;
			}
			int items = this.dgvMessaggi.CurrentRow.Cells.Count;
			if (items > 1)
			{
				if (this.dgvMessaggi.Columns[0].Name == "Ente")
				{
					// Cell text is trimmed before it is used as a filter value.
					ente = this.dgvMessaggi.CurrentRow.Cells[0].Value.ToString().Trim();
					filterEnte = true;
				}
				else if (this.dgvMessaggi.Columns[0].Name == "Evento")
				{
					evento = this.dgvMessaggi.CurrentRow.Cells[0].Value.ToString().Trim();
					filterEvento = true;
				}
			}
			// Only a three-cell row can carry both Ente and Evento, so only then is the second
			// column checked.
			if (items == 3)
			{
				if (this.dgvMessaggi.Columns[1].Name == "Ente")
				{
					ente = this.dgvMessaggi.CurrentRow.Cells[1].Value.ToString().Trim();
					filterEnte = true;
				}
				else if (this.dgvMessaggi.Columns[1].Name == "Evento")
				{
					evento = this.dgvMessaggi.CurrentRow.Cells[1].Value.ToString().Trim();
					filterEvento = true;
				}
			}

			// items-1 is the last column; with a single column that is column 0, the ungrouped
			// total.
			if (this.dgvMessaggi.Columns[items-1].Name == "Messaggi")
			{
				messaggi = System.Convert.ToInt32(this.dgvMessaggi.CurrentRow.Cells[items-1].Value.ToString());
			}
		}

		private void RemoveMessages()
		{
			string titolo = "Eliminazione messaggi";

			string ente;
			string evento;
			int messaggi;
			bool filterEnte;
			bool filterEvento;
			GetRemoveMessagesParameters(out ente, out evento, out messaggi, out filterEnte, out filterEvento);
			// A zero count, including when no row is selected, stops here before any prompt.
			if (messaggi == 0)
			{
				MessageBox.Show("Non ci sono messaggi da eliminare.", titolo);
				return;
			}
			
			string conferma = "Premere OK per eliminare i messaggi indicati";
			
			// Cancella tutti i messaggi
			if (filterEnte == false && filterEvento == false)
			{
				conferma = "Premere OK per eliminare tutti i (" + messaggi.ToString() + ") messaggi";
			}

			// Cancella i messaggi di un ente selezionato
			if (filterEnte == true && filterEvento == true)
			{
				conferma = "Premere OK per eliminare i (" + messaggi.ToString() + ") messaggi dell'ente '" + ente + "' relativi all'evento '" + evento + "'";
			}
			else if (filterEnte == true)
			{
				conferma = "Premere OK per eliminare tutti i (" + messaggi.ToString() + ") messaggi dell'ente '" + ente + "'";
			}
			else if (filterEvento == true)
			{
				conferma = "Premere OK per eliminare tutti i (" + messaggi.ToString() + ") messaggi relativi all'evento '" + evento + "'";
			}

			// Cancel is the default; unfiltered deletion needs a second confirmation, and every
			// deletion needs the password before any delete call.
			if (MessageBox.Show(conferma, titolo, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				// Seconda conferma se la cancellazione non è filtrata
				if (filterEnte == false && filterEvento == false)
				{
					if (MessageBox.Show("Si stanno per eliminare *** TUTTI I MESSAGGI PRESENTI *** Cliccare su OK per confermare l'eliminazione", titolo, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.OK)
					{
						return;
					}
				}

				if (this.ValidPassword() == false)
				{
					MessageBox.Show("Password non valida, eliminazione annullata.", titolo);
					return;
				}

				// The delete call matches the filters found: both, Ente only, Evento only, or none
				// for the whole table.
				if (filterEnte == true && filterEvento == true)
				{
					this._dal.RemoveMessagesByEnteAndEvento(ente, evento);
				}
				else if (filterEnte == true)
				{
					this._dal.RemoveMessagesByEnte(ente);
				}
				else if (filterEvento == true)
				{
					this._dal.RemoveMessagesByEvento(evento);
				}
				else
				{
					this._dal.RemoveMessages();
				}

				// The message view and the summary are rebuilt, since counts changed and the shown
				// message may be gone.
				this.InitializeMessageInterface();
				
				this.UpdateMessagesSummary();

				MessageBox.Show("Messaggi eliminati.", titolo);
			}
		}

		/// <summary>
		/// Acts only when the selected row carries both Ente and Evento; otherwise nothing happens.
		/// The pair is saved into configuration and the combos, then the message view is rebuilt
		/// for it and the messages tab is shown.
		/// </summary>
		private void SetEnteEvento()
		{
			string ente;
			string evento;
			int messaggi;
			bool filterEnte;
			bool filterEvento;
			this.GetRemoveMessagesParameters(out ente, out evento, out messaggi, out filterEnte, out filterEvento);
			
			// Memorizza i parametri di Ente e Evento nella configurazione
			if (filterEnte == true && filterEvento == true)
			{
				this._config.Ente = ente;
				this._config.Evento = evento;
				this.cboEnte.Text = ente;
				this.cboEvento.Text = evento;
				this._dal.SaveConfig(this._config);

				// Aggiorna l'interfaccia a messaggi dell'ente e dell'evento selezionati
				InitializeMessageInterface();
				this.tabMain.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Checks against the stored hash in _config, not the pending _newPwdHash, so a changed
		/// password counts only after Salva.
		/// </summary>
		private bool ValidPassword()
		{
			frmCheckPassword dlg = new frmCheckPassword();
			return dlg.CheckPassword(this._config.PasswordHash);
		}

		private void ShrinkDatabase()
		{
			if (MessageBox.Show("Premere OK per confermare la compattazione del database", "Compattazione database", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				// The password is asked only after the confirmation.
				if (this.ValidPassword() == true)
				{
					string errMsg = "";
					// A backup copy is taken before compaction; without it nothing is compacted.
					if (this._dal.BackupDatabase(ref errMsg) == false)
					{
						MessageBox.Show(errMsg, "Compattazione database", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// Runs only when the backup call above returned true.
					this._dal.ShrinkDatabase();
					MessageBox.Show("Compattazione eseguita.", "Compattazione database");
				}
			}
		}

		private void BackupDatabase()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Specificare il percorso e il nome del file da creare";
			dlg.Filter = "Database SQLite|*.s3db";
			dlg.FileName = DB_FILENAME;
			// Only Cancel aborts; any other result goes on with the chosen file name.
			if (dlg.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			string errMsg = "";
			// The data access layer reports failure through errMsg, which is shown as an error.
			if (this._dal.BackupDatabase(dlg.FileName, ref errMsg) == true)
			{
				MessageBox.Show("Copia di backup del database creata.", "Backup database");
			}
			else
			{
				MessageBox.Show(errMsg, "Backup database", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		/// <summary>
		/// Risolutore dei riferimenti alle dll statiche
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			//
			// Nome assembly della richiesta
			//
			string assemblyName = args.Name.Split(new char[] { ',' })[0].Trim();

			//
			// Assembly in cui cercare dll risorsa
			//
			Assembly asm = Assembly.GetExecutingAssembly();

			//
			// Namespace dell'assembly
			//
			string defaultNamespace = asm.FullName.Split(new char[] { ',' })[0].Trim();
			
			//
			// Carica la risorsa embedded
			//
			Stream stream = asm.GetManifestResourceStream(defaultNamespace + "." + assemblyName + ".dll");
			// A request such as "Foo, Version=..." looks for the resource <assembly name>.Foo.dll;
			// returning null leaves the request unresolved by this handler.
			if (stream == null)
			{
				return null;
			}
			
			//
			// Carica l'immagine in un array di bytes
			//
			Byte[] dllImage = new Byte[Convert.ToInt32(stream.Length)];
			// The whole resource is read into one array sized from the stream length.
			stream.Read(dllImage, 0, Convert.ToInt32(stream.Length));
			stream.Close();
			
			//
			// Percorso in cui scrivere il file dll
			//
			string assemblyFile = Path.Combine(Application.StartupPath, assemblyName + ".dll");

			//
			// Metti in un file l'immagine dll
			//
			using (FileStream fs = new FileStream(assemblyFile, FileMode.Create))
			{
				// The bytes are written next to the executable, replacing any file of that name,
				// and the assembly is then loaded from that path.
				fs.Write(dllImage, 0, dllImage.Length);
			}

			//
			// Carica le dll esterna
			//
			return Assembly.LoadFile(assemblyFile);
		}

		#region Gestori degli eventi
		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			this.MoveFirst();
		}

		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			this.MovePrevious();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			this.MoveNext();
		}

		private void btnLast_Click(object sender, System.EventArgs e)
		{
			this.MoveLast();
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			this.New();
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			this.Remove();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.Save();
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			this.Preview();
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			this.Print();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			this.Export();
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			this.Import();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Ends the whole application, not only this form.
			Application.Exit();
		}

		private void btnSfogliaPercorsoExportXML_Click(object sender, System.EventArgs e)
		{
			this.ConfigPercorsoExportXML();
		}

		private void btnSfogliaPercorsoImportXML_Click(object sender, System.EventArgs e)
		{
			this.ConfigPercorsoImportXML();
		}

		private void btnSicurezzaCambiaPassword_Click(object sender, System.EventArgs e)
		{
			frmChangePassword dlg = new frmChangePassword();
			// An empty hash from the dialog means no change; otherwise the new hash waits in
			// _newPwdHash until Salva.
			string hash = dlg.GetNewPasswordHash(this._config.PasswordHash);
			if (hash != "")
			{
				this.txtPassword.Text = "*** Password configurata ***";
				this._newPwdHash = hash;
			}
		}

		private void btnConfigOK_Click(object sender, System.EventArgs e)
		{
			this.ApplyNewConfig();
		}

		private void btnConfigCancel_Click(object sender, System.EventArgs e)
		{
			// Annulla reloads the controls from _config, discarding edits to text boxes, combos
			// and check boxes.
			this.LoadConfigControls();
		}

		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 2 is the Utilità tab; its summary is refreshed each time it is selected.
			if (this.tabMain.SelectedIndex == 2)
			{
				UpdateMessagesSummary();
			}
		}

		private void chkGroupByEnte_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateMessagesSummary();
		}

		private void chkGroupByEvento_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateMessagesSummary();
		}

		private void btnDeleteMessages_Click(object sender, System.EventArgs e)
		{
			this.RemoveMessages();
		}

		private void btnSetEnteEvento_Click(object sender, System.EventArgs e)
		{
			this.SetEnteEvento();
		}

		private void btnShrinkDatabase_Click(object sender, System.EventArgs e)
		{
			this.ShrinkDatabase();
		}

		private void btnBackupDatabase_Click(object sender, System.EventArgs e)
		{
			this.BackupDatabase();
		}

		private void btnSfogliaFilenameLogoDx_Click(object sender, System.EventArgs e)
		{
			this.ConfigFilenameLogoDx();
		}
		#endregion

		#region Codice generato dal Designer di Windows Form

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container's components before the base form is disposed.
			if(disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabMessaggi = new System.Windows.Forms.TabPage();
			this.grpMsg = new System.Windows.Forms.GroupBox();
			this.grpCommands = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblRecordNo = new System.Windows.Forms.Label();
			this.btnLast = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnFirst = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.tabConfig = new System.Windows.Forms.TabPage();
			this.grpStazione = new System.Windows.Forms.GroupBox();
			this.cboEvento = new System.Windows.Forms.ComboBox();
			this.cboEnte = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSezioneARI = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.grpListe = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtOperatori = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtEventi = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtEnti = new System.Windows.Forms.TextBox();
			this.grpPercorsi = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtFilenameLogoDx = new System.Windows.Forms.TextBox();
			this.btnSfogliaFilenameLogoDx = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.btnSfogliaPercorsoImportXML = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPercorsoImportXML = new System.Windows.Forms.TextBox();
			this.btnSfogliaPercorsoExportXML = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPercorsoExportXML = new System.Windows.Forms.TextBox();
			this.grpSicurezza = new System.Windows.Forms.GroupBox();
			this.btnSicurezzaCambiaPassword = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.grpModalitaReport = new System.Windows.Forms.GroupBox();
			this.chkUsaLoghiEsterni = new System.Windows.Forms.CheckBox();
			this.chkStampaDati = new System.Windows.Forms.CheckBox();
			this.chkStampaModulo = new System.Windows.Forms.CheckBox();
			this.chkDicomac = new System.Windows.Forms.CheckBox();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.btnCancelConfig = new System.Windows.Forms.Button();
			this.tabUtilities = new System.Windows.Forms.TabPage();
			this.grpDatabaseManagement = new System.Windows.Forms.GroupBox();
			this.btnBackupDatabase = new System.Windows.Forms.Button();
			this.btnShrinkDatabase = new System.Windows.Forms.Button();
			this.grpMessagesSummary = new System.Windows.Forms.GroupBox();
			this.btnSetEnteEvento = new System.Windows.Forms.Button();
			this.chkGroupByEvento = new System.Windows.Forms.CheckBox();
			this.btnDeleteMessages = new System.Windows.Forms.Button();
			this.chkGroupByEnte = new System.Windows.Forms.CheckBox();
			this.dgvMessaggi = new System.Windows.Forms.DataGridView();
			this.msgMain = new Taltabex.ctlMessaggio();
			this.tabMain.SuspendLayout();
			this.tabMessaggi.SuspendLayout();
			this.grpMsg.SuspendLayout();
			this.grpCommands.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabConfig.SuspendLayout();
			this.grpStazione.SuspendLayout();
			this.grpListe.SuspendLayout();
			this.grpPercorsi.SuspendLayout();
			this.grpSicurezza.SuspendLayout();
			this.grpModalitaReport.SuspendLayout();
			this.tabUtilities.SuspendLayout();
			this.grpDatabaseManagement.SuspendLayout();
			this.grpMessagesSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMessaggi)).BeginInit();
			this.SuspendLayout();

			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabMessaggi);
			this.tabMain.Controls.Add(this.tabConfig);
			this.tabMain.Controls.Add(this.tabUtilities);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(784, 562);
			this.tabMain.TabIndex = 0;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);

			// 
			// tabMessaggi
			// 
			this.tabMessaggi.Controls.Add(this.grpMsg);
			this.tabMessaggi.Controls.Add(this.grpCommands);
			this.tabMessaggi.Location = new System.Drawing.Point(4, 22);
			this.tabMessaggi.Name = "tabMessaggi";
			this.tabMessaggi.Padding = new System.Windows.Forms.Padding(3);
			this.tabMessaggi.Size = new System.Drawing.Size(776, 536);
			this.tabMessaggi.TabIndex = 0;
			this.tabMessaggi.Text = "Messaggi";
			this.tabMessaggi.UseVisualStyleBackColor = true;

			// 
			// grpMsg
			// 
			this.grpMsg.Controls.Add(this.msgMain);
			this.grpMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMsg.Location = new System.Drawing.Point(3, 3);
			this.grpMsg.Name = "grpMsg";
			this.grpMsg.Size = new System.Drawing.Size(770, 480);
			this.grpMsg.TabIndex = 3;
			this.grpMsg.TabStop = false;
			// 
			// grpCommands
			// 
			this.grpCommands.Controls.Add(this.groupBox3);
			this.grpCommands.Controls.Add(this.btnLast);
			this.grpCommands.Controls.Add(this.btnNext);
			this.grpCommands.Controls.Add(this.btnPrev);
			this.grpCommands.Controls.Add(this.btnFirst);
			this.grpCommands.Controls.Add(this.btnRemove);
			this.grpCommands.Controls.Add(this.btnSave);
			this.grpCommands.Controls.Add(this.btnNew);
			this.grpCommands.Controls.Add(this.btnClose);
			this.grpCommands.Controls.Add(this.btnImport);
			this.grpCommands.Controls.Add(this.btnExport);
			this.grpCommands.Controls.Add(this.btnPrint);
			this.grpCommands.Controls.Add(this.btnPreview);
			this.grpCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpCommands.Location = new System.Drawing.Point(3, 483);
			this.grpCommands.Name = "grpCommands";
			this.grpCommands.Size = new System.Drawing.Size(770, 50);
			this.grpCommands.TabIndex = 4;
			this.grpCommands.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblRecordNo);
			this.groupBox3.Location = new System.Drawing.Point(288, 9);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(54, 31);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			// 
			// lblRecordNo
			// 
			this.lblRecordNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRecordNo.Location = new System.Drawing.Point(5, 11);
			this.lblRecordNo.Name = "lblRecordNo";
			this.lblRecordNo.Size = new System.Drawing.Size(40, 15);
			this.lblRecordNo.TabIndex = 11;
			this.lblRecordNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnLast
			// 
			this.btnLast.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
			this.btnLast.Location = new System.Drawing.Point(95, 15);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(30, 25);
			this.btnLast.TabIndex = 6;
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnNext
			// 
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
			this.btnNext.Location = new System.Drawing.Point(65, 15);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(30, 25);
			this.btnNext.TabIndex = 5;
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
			this.btnPrev.Location = new System.Drawing.Point(35, 15);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(30, 25);
			this.btnPrev.TabIndex = 4;
			this.btnPrev.UseVisualStyleBackColor = true;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
			this.btnFirst.Location = new System.Drawing.Point(5, 15);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(30, 25);
			this.btnFirst.TabIndex = 3;
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRemove.Location = new System.Drawing.Point(231, 15);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(48, 25);
			this.btnRemove.TabIndex = 9;
			this.btnRemove.Text = "Elimina";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(183, 15);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(48, 25);
			this.btnSave.TabIndex = 8;
			this.btnSave.Text = "Salva";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNew.Location = new System.Drawing.Point(135, 15);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(48, 25);
			this.btnNew.TabIndex = 7;
			this.btnNew.Text = "Nuovo";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(682, 15);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 25);
			this.btnClose.TabIndex = 16;
			this.btnClose.Text = "Chiudi";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnImport.Location = new System.Drawing.Point(602, 15);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(80, 25);
			this.btnImport.TabIndex = 15;
			this.btnImport.Text = "Importa";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExport.Location = new System.Drawing.Point(522, 15);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(80, 25);
			this.btnExport.TabIndex = 14;
			this.btnExport.Text = "Esporta";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
			this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPrint.Location = new System.Drawing.Point(442, 15);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(80, 25);
			this.btnPrint.TabIndex = 13;
			this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrint.Text = "Stampa";
			this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.Image")));
			this.btnPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPreview.Location = new System.Drawing.Point(362, 15);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(80, 25);
			this.btnPreview.TabIndex = 12;
			this.btnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPreview.Text = "Anteprima";
			this.btnPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// tabConfig
			// 
			this.tabConfig.Controls.Add(this.grpStazione);
			this.tabConfig.Controls.Add(this.grpListe);
			this.tabConfig.Controls.Add(this.grpPercorsi);
			this.tabConfig.Controls.Add(this.grpSicurezza);
			this.tabConfig.Controls.Add(this.grpModalitaReport);
			this.tabConfig.Controls.Add(this.btnSaveConfig);
			this.tabConfig.Controls.Add(this.btnCancelConfig);
			this.tabConfig.Location = new System.Drawing.Point(4, 22);
			this.tabConfig.Name = "tabConfig";
			this.tabConfig.Padding = new System.Windows.Forms.Padding(3);
			this.tabConfig.Size = new System.Drawing.Size(776, 536);
			this.tabConfig.TabIndex = 1;
			this.tabConfig.Text = "Configurazione";
			this.tabConfig.UseVisualStyleBackColor = true;

			// 
			// grpStazione
			// 
			this.grpStazione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpStazione.Controls.Add(this.cboEvento);
			this.grpStazione.Controls.Add(this.cboEnte);
			this.grpStazione.Controls.Add(this.label3);
			this.grpStazione.Controls.Add(this.txtSezioneARI);
			this.grpStazione.Controls.Add(this.label2);
			this.grpStazione.Controls.Add(this.label1);
			this.grpStazione.Location = new System.Drawing.Point(3, 230);
			this.grpStazione.Name = "grpStazione";
			this.grpStazione.Size = new System.Drawing.Size(683, 94);
			this.grpStazione.TabIndex = 37;
			this.grpStazione.TabStop = false;
			this.grpStazione.Text = "Stazione:";
			// 
			// cboEvento
			// 
			this.cboEvento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cboEvento.FormattingEnabled = true;
			this.cboEvento.Location = new System.Drawing.Point(408, 35);
			this.cboEvento.Name = "cboEvento";
			this.cboEvento.Size = new System.Drawing.Size(266, 21);
			this.cboEvento.Sorted = true;
			this.cboEvento.TabIndex = 12;
			// 
			// cboEnte
			// 
			this.cboEnte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboEnte.FormattingEnabled = true;
			this.cboEnte.Location = new System.Drawing.Point(83, 35);
			this.cboEnte.Name = "cboEnte";
			this.cboEnte.Size = new System.Drawing.Size(268, 21);
			this.cboEnte.Sorted = true;
			this.cboEnte.TabIndex = 10;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "Sezione ARI:";
			// 
			// txtSezioneARI
			// 
			this.txtSezioneARI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSezioneARI.Location = new System.Drawing.Point(83, 63);
			this.txtSezioneARI.Name = "txtSezioneARI";
			this.txtSezioneARI.Size = new System.Drawing.Size(591, 21);
			this.txtSezioneARI.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(33, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Ente:";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(357, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Evento:";
			// 
			// grpListe
			// 
			this.grpListe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpListe.Controls.Add(this.label9);
			this.grpListe.Controls.Add(this.txtOperatori);
			this.grpListe.Controls.Add(this.label7);
			this.grpListe.Controls.Add(this.txtEventi);
			this.grpListe.Controls.Add(this.label8);
			this.grpListe.Controls.Add(this.txtEnti);
			this.grpListe.Location = new System.Drawing.Point(3, 3);
			this.grpListe.Name = "grpListe";
			this.grpListe.Size = new System.Drawing.Size(683, 221);
			this.grpListe.TabIndex = 36;
			this.grpListe.TabStop = false;
			this.grpListe.Text = "Liste precaricate:";
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(450, 29);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(57, 13);
			this.label9.TabIndex = 6;
			this.label9.Text = "Operatori:";
			// 
			// txtOperatori
			// 
			this.txtOperatori.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOperatori.Location = new System.Drawing.Point(453, 49);
			this.txtOperatori.Multiline = true;
			this.txtOperatori.Name = "txtOperatori";
			this.txtOperatori.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtOperatori.Size = new System.Drawing.Size(215, 166);
			this.txtOperatori.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(229, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "Eventi:";
			// 
			// txtEventi
			// 
			this.txtEventi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEventi.Location = new System.Drawing.Point(232, 49);
			this.txtEventi.Multiline = true;
			this.txtEventi.Name = "txtEventi";
			this.txtEventi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEventi.Size = new System.Drawing.Size(215, 166);
			this.txtEventi.TabIndex = 5;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(9, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Enti:";
			// 
			// txtEnti
			// 
			this.txtEnti.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEnti.Location = new System.Drawing.Point(12, 48);
			this.txtEnti.Multiline = true;
			this.txtEnti.Name = "txtEnti";
			this.txtEnti.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEnti.Size = new System.Drawing.Size(214, 167);
			this.txtEnti.TabIndex = 3;
			// 
			// grpPercorsi
			// 
			this.grpPercorsi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpPercorsi.Controls.Add(this.label10);
			this.grpPercorsi.Controls.Add(this.txtFilenameLogoDx);
			this.grpPercorsi.Controls.Add(this.btnSfogliaFilenameLogoDx);
			this.grpPercorsi.Controls.Add(this.label11);
			this.grpPercorsi.Controls.Add(this.btnSfogliaPercorsoImportXML);
			this.grpPercorsi.Controls.Add(this.label6);
			this.grpPercorsi.Controls.Add(this.txtPercorsoImportXML);
			this.grpPercorsi.Controls.Add(this.btnSfogliaPercorsoExportXML);
			this.grpPercorsi.Controls.Add(this.label4);
			this.grpPercorsi.Controls.Add(this.txtPercorsoExportXML);
			this.grpPercorsi.Location = new System.Drawing.Point(3, 330);
			this.grpPercorsi.Name = "grpPercorsi";
			this.grpPercorsi.Size = new System.Drawing.Size(683, 125);
			this.grpPercorsi.TabIndex = 38;
			this.grpPercorsi.TabStop = false;
			this.grpPercorsi.Text = "Percorsi:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(12, 99);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(50, 13);
			this.label10.TabIndex = 22;
			this.label10.Text = "Logo Dx:";
			//
			// txtFilenameLogoDx
			//
			this.txtFilenameLogoDx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilenameLogoDx.Location = new System.Drawing.Point(84, 95);
			this.txtFilenameLogoDx.Name = "txtFilenameLogoDx";
			this.txtFilenameLogoDx.Size = new System.Drawing.Size(522, 21);
			this.txtFilenameLogoDx.TabIndex = 23;
			// 
			// btnSfogliaFilenameLogoDx
			// 
			this.btnSfogliaFilenameLogoDx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSfogliaFilenameLogoDx.Location = new System.Drawing.Point(612, 93);
			this.btnSfogliaFilenameLogoDx.Name = "btnSfogliaFilenameLogoDx";
			this.btnSfogliaFilenameLogoDx.Size = new System.Drawing.Size(62, 22);
			this.btnSfogliaFilenameLogoDx.TabIndex = 24;
			this.btnSfogliaFilenameLogoDx.Text = "Sfoglia";
			this.btnSfogliaFilenameLogoDx.UseVisualStyleBackColor = true;
			this.btnSfogliaFilenameLogoDx.Click += new System.EventHandler(this.btnSfogliaFilenameLogoDx_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(12, 95);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(0, 13);
			this.label11.TabIndex = 22;
			// 
			// btnSfogliaPercorsoImportXML
			// 
			this.btnSfogliaPercorsoImportXML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSfogliaPercorsoImportXML.Location = new System.Drawing.Point(612, 63);
			this.btnSfogliaPercorsoImportXML.Name = "btnSfogliaPercorsoImportXML";
			this.btnSfogliaPercorsoImportXML.Size = new System.Drawing.Size(62, 22);
			this.btnSfogliaPercorsoImportXML.TabIndex = 21;
			this.btnSfogliaPercorsoImportXML.Text = "Sfoglia";
			this.btnSfogliaPercorsoImportXML.UseVisualStyleBackColor = true;
			this.btnSfogliaPercorsoImportXML.Click += new System.EventHandler(this.btnSfogliaPercorsoImportXML_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 67);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 13);
			this.label6.TabIndex = 19;
			this.label6.Text = "Import XML:";
			// 
			// txtPercorsoImportXML
			// 
			this.txtPercorsoImportXML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPercorsoImportXML.Location = new System.Drawing.Point(84, 63);
			this.txtPercorsoImportXML.Name = "txtPercorsoImportXML";
			this.txtPercorsoImportXML.Size = new System.Drawing.Size(522, 21);
			this.txtPercorsoImportXML.TabIndex = 20;
			// 
			// btnSfogliaPercorsoExportXML
			// 
			this.btnSfogliaPercorsoExportXML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSfogliaPercorsoExportXML.Location = new System.Drawing.Point(612, 34);
			this.btnSfogliaPercorsoExportXML.Name = "btnSfogliaPercorsoExportXML";
			this.btnSfogliaPercorsoExportXML.Size = new System.Drawing.Size(62, 22);
			this.btnSfogliaPercorsoExportXML.TabIndex = 18;
			this.btnSfogliaPercorsoExportXML.Text = "Sfoglia";
			this.btnSfogliaPercorsoExportXML.UseVisualStyleBackColor = true;
			this.btnSfogliaPercorsoExportXML.Click += new System.EventHandler(this.btnSfogliaPercorsoExportXML_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "Export XML:";
			// 
			// txtPercorsoExportXML
			// 
			this.txtPercorsoExportXML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPercorsoExportXML.Location = new System.Drawing.Point(84, 35);
			this.txtPercorsoExportXML.Name = "txtPercorsoExportXML";
			this.txtPercorsoExportXML.Size = new System.Drawing.Size(522, 21);
			this.txtPercorsoExportXML.TabIndex = 17;
			// 
			// grpSicurezza
			// 
			this.grpSicurezza.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpSicurezza.Controls.Add(this.btnSicurezzaCambiaPassword);
			this.grpSicurezza.Controls.Add(this.label5);
			this.grpSicurezza.Controls.Add(this.txtPassword);
			this.grpSicurezza.Location = new System.Drawing.Point(3, 461);
			this.grpSicurezza.Name = "grpSicurezza";
			this.grpSicurezza.Size = new System.Drawing.Size(363, 67);
			this.grpSicurezza.TabIndex = 39;
			this.grpSicurezza.TabStop = false;
			this.grpSicurezza.Text = "Sicurezza:";
			// 
			// btnSicurezzaCambiaPassword
			// 
			this.btnSicurezzaCambiaPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSicurezzaCambiaPassword.Location = new System.Drawing.Point(295, 35);
			this.btnSicurezzaCambiaPassword.Name = "btnSicurezzaCambiaPassword";
			this.btnSicurezzaCambiaPassword.Size = new System.Drawing.Size(62, 22);
			this.btnSicurezzaCambiaPassword.TabIndex = 25;
			this.btnSicurezzaCambiaPassword.Text = "Cambia";
			this.btnSicurezzaCambiaPassword.UseVisualStyleBackColor = true;
			this.btnSicurezzaCambiaPassword.Click += new System.EventHandler(this.btnSicurezzaCambiaPassword_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 39);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 13);
			this.label5.TabIndex = 23;
			this.label5.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword.Location = new System.Drawing.Point(84, 35);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.ReadOnly = true;
			this.txtPassword.Size = new System.Drawing.Size(205, 21);
			this.txtPassword.TabIndex = 24;
			this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// grpModalitaReport
			// 
			this.grpModalitaReport.Controls.Add(this.chkUsaLoghiEsterni);
			this.grpModalitaReport.Controls.Add(this.chkStampaDati);
			this.grpModalitaReport.Controls.Add(this.chkStampaModulo);
			this.grpModalitaReport.Controls.Add(this.chkDicomac);
			this.grpModalitaReport.Location = new System.Drawing.Point(372, 461);
			this.grpModalitaReport.Name = "grpModalitaReport";
			this.grpModalitaReport.Size = new System.Drawing.Size(314, 67);
			this.grpModalitaReport.TabIndex = 40;
			this.grpModalitaReport.TabStop = false;
			this.grpModalitaReport.Text = "Modalità report:";
			// 
			// chkUsaLoghiEsterni
			// 
			this.chkUsaLoghiEsterni.AutoSize = true;
			this.chkUsaLoghiEsterni.Location = new System.Drawing.Point(132, 35);
			this.chkUsaLoghiEsterni.Name = "chkUsaLoghiEsterni";
			this.chkUsaLoghiEsterni.Size = new System.Drawing.Size(105, 17);
			this.chkUsaLoghiEsterni.TabIndex = 32;
			this.chkUsaLoghiEsterni.Text = "Usa loghi esterni";
			this.chkUsaLoghiEsterni.UseVisualStyleBackColor = true;
			// 
			// chkStampaDati
			// 
			this.chkStampaDati.AutoSize = true;
			this.chkStampaDati.Location = new System.Drawing.Point(81, 35);
			this.chkStampaDati.Name = "chkStampaDati";
			this.chkStampaDati.Size = new System.Drawing.Size(45, 17);
			this.chkStampaDati.TabIndex = 31;
			this.chkStampaDati.Text = "Dati";
			this.chkStampaDati.UseVisualStyleBackColor = true;
			// 
			// chkStampaModulo
			// 
			this.chkStampaModulo.AutoSize = true;
			this.chkStampaModulo.Location = new System.Drawing.Point(15, 35);
			this.chkStampaModulo.Name = "chkStampaModulo";
			this.chkStampaModulo.Size = new System.Drawing.Size(60, 17);
			this.chkStampaModulo.TabIndex = 30;
			this.chkStampaModulo.Text = "Modulo";
			this.chkStampaModulo.UseVisualStyleBackColor = true;
			//
			// chkDicomac
			//
			this.chkDicomac.AutoSize = true;
			this.chkDicomac.Location = new System.Drawing.Point(243, 35);
			this.chkDicomac.Name = "chkDicomac";
			this.chkDicomac.Size = new System.Drawing.Size(65, 17);
			this.chkDicomac.TabIndex = 33;
			this.chkDicomac.Text = "Dicomac";
			this.chkDicomac.UseVisualStyleBackColor = true;
			// 
			// btnSaveConfig
			// 
			this.btnSaveConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveConfig.Location = new System.Drawing.Point(692, 6);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(78, 26);
			this.btnSaveConfig.TabIndex = 34;
			this.btnSaveConfig.Text = "Salva";
			this.btnSaveConfig.UseVisualStyleBackColor = true;
			this.btnSaveConfig.Click += new System.EventHandler(this.btnConfigOK_Click);
			// 
			// btnCancelConfig
			// 
			this.btnCancelConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelConfig.Location = new System.Drawing.Point(692, 38);
			this.btnCancelConfig.Name = "btnCancelConfig";
			this.btnCancelConfig.Size = new System.Drawing.Size(78, 28);
			this.btnCancelConfig.TabIndex = 35;
			this.btnCancelConfig.Text = "Annulla";
			this.btnCancelConfig.UseVisualStyleBackColor = true;
			this.btnCancelConfig.Click += new System.EventHandler(this.btnConfigCancel_Click);
			// 
			// tabUtilities
			// 
			this.tabUtilities.Controls.Add(this.grpDatabaseManagement);
			this.tabUtilities.Controls.Add(this.grpMessagesSummary);
			this.tabUtilities.Location = new System.Drawing.Point(4, 22);
			this.tabUtilities.Name = "tabUtilities";
			this.tabUtilities.Padding = new System.Windows.Forms.Padding(3);
			this.tabUtilities.Size = new System.Drawing.Size(776, 536);
			this.tabUtilities.TabIndex = 2;
			this.tabUtilities.Text = "Utilità";
			this.tabUtilities.UseVisualStyleBackColor = true;
			// 
			// grpDatabaseManagement
			// 
			this.grpDatabaseManagement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpDatabaseManagement.Controls.Add(this.btnBackupDatabase);
			this.grpDatabaseManagement.Controls.Add(this.btnShrinkDatabase);
			this.grpDatabaseManagement.Location = new System.Drawing.Point(3, 480);
			this.grpDatabaseManagement.Name = "grpDatabaseManagement";
			this.grpDatabaseManagement.Size = new System.Drawing.Size(229, 55);
			this.grpDatabaseManagement.TabIndex = 9;
			this.grpDatabaseManagement.TabStop = false;
			this.grpDatabaseManagement.Text = "Manutenzione database";
			// 
			// btnBackupDatabase
			// 
			this.btnBackupDatabase.Location = new System.Drawing.Point(98, 20);
			this.btnBackupDatabase.Name = "btnBackupDatabase";
			this.btnBackupDatabase.Size = new System.Drawing.Size(120, 25);
			this.btnBackupDatabase.TabIndex = 9;
			this.btnBackupDatabase.Text = "Crea copia di backup";
			this.btnBackupDatabase.UseVisualStyleBackColor = true;
			this.btnBackupDatabase.Click += new System.EventHandler(this.btnBackupDatabase_Click);
			// 
			// btnShrinkDatabase
			// 
			this.btnShrinkDatabase.Location = new System.Drawing.Point(12, 20);
			this.btnShrinkDatabase.Name = "btnShrinkDatabase";
			this.btnShrinkDatabase.Size = new System.Drawing.Size(80, 25);
			this.btnShrinkDatabase.TabIndex = 8;
			this.btnShrinkDatabase.Text = "Compatta";
			this.btnShrinkDatabase.UseVisualStyleBackColor = true;
			this.btnShrinkDatabase.Click += new System.EventHandler(this.btnShrinkDatabase_Click);
			// 
			// grpMessagesSummary
			// 
			this.grpMessagesSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpMessagesSummary.Controls.Add(this.btnSetEnteEvento);
			this.grpMessagesSummary.Controls.Add(this.chkGroupByEvento);
			this.grpMessagesSummary.Controls.Add(this.btnDeleteMessages);
			this.grpMessagesSummary.Controls.Add(this.chkGroupByEnte);
			this.grpMessagesSummary.Controls.Add(this.dgvMessaggi);
			this.grpMessagesSummary.Location = new System.Drawing.Point(3, 3);
			this.grpMessagesSummary.Name = "grpMessagesSummary";
			this.grpMessagesSummary.Size = new System.Drawing.Size(765, 471);
			this.grpMessagesSummary.TabIndex = 3;
			this.grpMessagesSummary.TabStop = false;
			this.grpMessagesSummary.Text = "Riepilogo messaggi";
			// 
			// btnSetEnteEvento
			// 
			this.btnSetEnteEvento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetEnteEvento.Location = new System.Drawing.Point(673, 88);
			this.btnSetEnteEvento.Name = "btnSetEnteEvento";
			this.btnSetEnteEvento.Size = new System.Drawing.Size(86, 41);
			this.btnSetEnteEvento.TabIndex = 6;
			this.btnSetEnteEvento.Text = "Configura stazione";
			this.btnSetEnteEvento.UseVisualStyleBackColor = true;
			this.btnSetEnteEvento.Click += new System.EventHandler(this.btnSetEnteEvento_Click);
			// 
			// chkGroupByEvento
			//
			this.chkGroupByEvento.AutoSize = true;
			this.chkGroupByEvento.Checked = true;
			this.chkGroupByEvento.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.chkGroupByEvento.Location = new System.Drawing.Point(142, 34);
			this.chkGroupByEvento.Name = "chkGroupByEvento";
			this.chkGroupByEvento.Size = new System.Drawing.Size(135, 17);
			this.chkGroupByEvento.TabIndex = 3;
			this.chkGroupByEvento.Text = "Raggruppa per Evento";
			this.chkGroupByEvento.UseVisualStyleBackColor = true;
			this.chkGroupByEvento.CheckedChanged += new System.EventHandler(this.chkGroupByEvento_CheckedChanged);
			// 
			// btnDeleteMessages
			// 
			this.btnDeleteMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeleteMessages.Location = new System.Drawing.Point(673, 57);
			this.btnDeleteMessages.Name = "btnDeleteMessages";
			this.btnDeleteMessages.Size = new System.Drawing.Size(86, 25);
			this.btnDeleteMessages.TabIndex = 5;
			this.btnDeleteMessages.Text = "Elimina";
			this.btnDeleteMessages.UseVisualStyleBackColor = true;
			this.btnDeleteMessages.Click += new System.EventHandler(this.btnDeleteMessages_Click);
			// 
			// chkGroupByEnte
			// 
			this.chkGroupByEnte.AutoSize = true;
			this.chkGroupByEnte.Checked = true;
			this.chkGroupByEnte.CheckState = System.Windows.Forms.CheckState.Indeterminate;
			this.chkGroupByEnte.Location = new System.Drawing.Point(13, 34);
			this.chkGroupByEnte.Name = "chkGroupByEnte";
			this.chkGroupByEnte.Size = new System.Drawing.Size(123, 17);
			this.chkGroupByEnte.TabIndex = 2;
			this.chkGroupByEnte.Text = "Raggruppa per Ente";
			this.chkGroupByEnte.UseVisualStyleBackColor = true;
			this.chkGroupByEnte.CheckedChanged += new System.EventHandler(this.chkGroupByEnte_CheckedChanged);
			// 
			// dgvMessaggi
			// 
			this.dgvMessaggi.AllowUserToAddRows = false;
			this.dgvMessaggi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMessaggi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvMessaggi.Location = new System.Drawing.Point(12, 57);
			this.dgvMessaggi.Name = "dgvMessaggi";
			this.dgvMessaggi.ReadOnly = true;
			this.dgvMessaggi.RowTemplate.Height = 18;
			this.dgvMessaggi.Size = new System.Drawing.Size(655, 408);
			this.dgvMessaggi.TabIndex = 4;
			// 
			// msgMain
			// 
			this.msgMain.DataAccessLayer = null;
			this.msgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.msgMain.Enti = null;
			this.msgMain.Location = new System.Drawing.Point(3, 17);
			this.msgMain.Messaggio = null;
			this.msgMain.Name = "msgMain";
			this.msgMain.Operatori = null;
			this.msgMain.Size = new System.Drawing.Size(764, 460);
			this.msgMain.TabIndex = 0;

			// 
			// frmMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.tabMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TALTABEX - Gestione messaggi";
			this.tabMain.ResumeLayout(false);
			this.tabMessaggi.ResumeLayout(false);
			this.grpMsg.ResumeLayout(false);
			this.grpCommands.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabConfig.ResumeLayout(false);
			this.grpStazione.ResumeLayout(false);
			this.grpStazione.PerformLayout();
			this.grpListe.ResumeLayout(false);
			this.grpListe.PerformLayout();
			this.grpPercorsi.ResumeLayout(false);
			this.grpPercorsi.PerformLayout();
			this.grpSicurezza.ResumeLayout(false);
			this.grpSicurezza.PerformLayout();
			this.grpModalitaReport.ResumeLayout(false);
			this.grpModalitaReport.PerformLayout();
			this.tabUtilities.ResumeLayout(false);
			this.grpDatabaseManagement.ResumeLayout(false);
			this.grpMessagesSummary.ResumeLayout(false);
			this.grpMessagesSummary.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMessaggi)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
