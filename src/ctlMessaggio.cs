/*
 * Edits one radio message. Setting Messaggio fills the fields, while getting it builds a new
 * object, so a caller must copy Id, Ente and Evento onto it before persisting. Operatori and Enti
 * load the combo items without losing the typed text. DataAccessLayer and Config must be set
 * before either Assegna button is clicked, because the handlers use them to read the next protocol
 * number of the configured station.
 */
using System;
using System.Windows.Forms;

namespace Taltabex
{
	/// <summary>
	/// Modulo di un messaggio: mostra i suoi campi e ne crea uno nuovo da quanto inserito
	/// </summary>
	public class ctlMessaggio : UserControl
	{
		/// <summary>
		/// Used only for display; the shown text is never parsed back.
		/// </summary>
		private const string FORMATO_DATA_ORA = "dd/MM/yyyy HH:mm:ss";

		private string[] _operatori;
		private string[] _enti;
		/// <summary>
		/// Keeps the full DateTime, so the getter returns the exact value rather than the
		/// seconds-precision text shown.
		/// </summary>
		private DateTime _dataOraInserimento;

		private System.Windows.Forms.Label lblProtocolloTrasmissione;
		private System.Windows.Forms.TextBox txtProtocolloTrasmissione;
		private System.Windows.Forms.Button btnProtocolloTrasmissione;
		private System.Windows.Forms.Label lblProtocolloRicezione;
		private System.Windows.Forms.TextBox txtProtocolloRicezione;
		private System.Windows.Forms.Button btnProtocolloRicezione;
		private System.Windows.Forms.Label lblDataOraInserimento;
		private System.Windows.Forms.TextBox txtDataOraInserimento;
		private System.Windows.Forms.Label lblMittente;
		private System.Windows.Forms.ComboBox cboMittente;
		private System.Windows.Forms.Label lblDestinatario;
		private System.Windows.Forms.ComboBox cboDestinatario;
		private System.Windows.Forms.Label lblOperatore;
		private System.Windows.Forms.ComboBox cboOperatore;
		private System.Windows.Forms.Label lblTesto;
		private System.Windows.Forms.TextBox txtTesto;

		public ctlMessaggio()
		{
			InitializeComponent();
		}

		public DataAccessLayer DataAccessLayer { get; set; }

		public Setup Config { get; set; }

		public string[] Operatori
		{
			get { return this._operatori; }
			set
			{
				this._operatori = value;
				this.LoadCombo(this.cboOperatore, value);
			}
		}

		public string[] Enti
		{
			get { return this._enti; }
			set
			{
				this._enti = value;
				// The same list feeds both sender and recipient.
				this.LoadCombo(this.cboMittente, value);
				this.LoadCombo(this.cboDestinatario, value);
			}
		}

		/// <summary>
		/// Set: mostra il messaggio (null: campi vuoti). Get: un nuovo messaggio dai campi, con Id 0 e senza Ente ed Evento
		/// </summary>
		public Messaggio Messaggio
		{
			get
			{
				Messaggio msg = new Messaggio();
				int protocollo;
				// TryParse sets 0 on empty or non-numeric text, and the setter shows 0 as an empty
				// field, so an unassigned protocol round-trips as 0.
				int.TryParse(this.txtProtocolloTrasmissione.Text, out protocollo);
				msg.ProtocolloTrasmissione = protocollo;
				int.TryParse(this.txtProtocolloRicezione.Text, out protocollo);
				msg.ProtocolloRicezione = protocollo;
				msg.DataOraInserimento = this._dataOraInserimento;
				msg.Mittente = this.cboMittente.Text;
				msg.Destinatario = this.cboDestinatario.Text;
				msg.Operatore = this.cboOperatore.Text;
				msg.Testo = this.txtTesto.Text;
				return msg;
			}
			set
			{
				// Un protocollo 0 non è assegnato e una data minima non è impostata: il campo resta vuoto
				Messaggio msg = (value == null) ? new Messaggio() : value;
				this.txtProtocolloTrasmissione.Text = (msg.ProtocolloTrasmissione == 0) ? "" : msg.ProtocolloTrasmissione.ToString();
				this.txtProtocolloRicezione.Text = (msg.ProtocolloRicezione == 0) ? "" : msg.ProtocolloRicezione.ToString();
				this._dataOraInserimento = msg.DataOraInserimento;
				this.txtDataOraInserimento.Text = (msg.DataOraInserimento == DateTime.MinValue) ? "" : msg.DataOraInserimento.ToString(FORMATO_DATA_ORA);
				this.cboMittente.Text = msg.Mittente;
				this.cboDestinatario.Text = msg.Destinatario;
				this.cboOperatore.Text = msg.Operatore;
				this.txtTesto.Text = msg.Testo;
			}
		}

		/// <summary>
		/// Imposta ad adesso la data e l'ora di inserimento
		/// </summary>
		public void AggiornaDataOraInserimento()
		{
			this._dataOraInserimento = DateTime.Now;
			this.txtDataOraInserimento.Text = this._dataOraInserimento.ToString(FORMATO_DATA_ORA);
		}

		/// <summary>
		/// Caricamento di un combobox, mantenendo il testo mostrato
		/// </summary>
		private void LoadCombo(ComboBox combo, string[] items)
		{
			// Clearing the items can reset the text, so it is saved and put back; a typed name not
			// in the new list is kept.
			string selection = combo.Text;
			combo.Items.Clear();
			if (items != null)
			{
				combo.Items.AddRange(items);
			}
			combo.Text = selection;
		}

		#region Gestori degli eventi
		private void btnProtocolloTrasmissione_Click(object sender, System.EventArgs e)
		{
			// The number comes from MAX plus 1 for the station and is not reserved until the
			// message is persisted.
			this.txtProtocolloTrasmissione.Text = this.DataAccessLayer.GetProtocolloTrasmissione(this.Config.Ente, this.Config.Evento).ToString();
		}

		private void btnProtocolloRicezione_Click(object sender, System.EventArgs e)
		{
			this.txtProtocolloRicezione.Text = this.DataAccessLayer.GetProtocolloRicezione(this.Config.Ente, this.Config.Evento).ToString();
		}
		#endregion

		#region Codice generato dal Designer di Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProtocolloTrasmissione = new System.Windows.Forms.Label();
			this.txtProtocolloTrasmissione = new System.Windows.Forms.TextBox();
			this.btnProtocolloTrasmissione = new System.Windows.Forms.Button();
			this.lblProtocolloRicezione = new System.Windows.Forms.Label();
			this.txtProtocolloRicezione = new System.Windows.Forms.TextBox();
			this.btnProtocolloRicezione = new System.Windows.Forms.Button();
			this.lblDataOraInserimento = new System.Windows.Forms.Label();
			this.txtDataOraInserimento = new System.Windows.Forms.TextBox();
			this.lblMittente = new System.Windows.Forms.Label();
			this.cboMittente = new System.Windows.Forms.ComboBox();
			this.lblDestinatario = new System.Windows.Forms.Label();
			this.cboDestinatario = new System.Windows.Forms.ComboBox();
			this.lblOperatore = new System.Windows.Forms.Label();
			this.cboOperatore = new System.Windows.Forms.ComboBox();
			this.lblTesto = new System.Windows.Forms.Label();
			this.txtTesto = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblProtocolloTrasmissione
			// 
			this.lblProtocolloTrasmissione.AutoSize = true;
			this.lblProtocolloTrasmissione.Location = new System.Drawing.Point(12, 15);
			this.lblProtocolloTrasmissione.Name = "lblProtocolloTrasmissione";
			this.lblProtocolloTrasmissione.TabIndex = 0;
			this.lblProtocolloTrasmissione.Text = "Protocollo trasmissione:";
			// 
			// txtProtocolloTrasmissione
			// 
			this.txtProtocolloTrasmissione.Location = new System.Drawing.Point(150, 12);
			this.txtProtocolloTrasmissione.Name = "txtProtocolloTrasmissione";
			this.txtProtocolloTrasmissione.ReadOnly = true;
			this.txtProtocolloTrasmissione.Size = new System.Drawing.Size(80, 21);
			this.txtProtocolloTrasmissione.TabIndex = 1;
			// 
			// btnProtocolloTrasmissione
			// 
			this.btnProtocolloTrasmissione.Location = new System.Drawing.Point(235, 11);
			this.btnProtocolloTrasmissione.Name = "btnProtocolloTrasmissione";
			this.btnProtocolloTrasmissione.Size = new System.Drawing.Size(60, 23);
			this.btnProtocolloTrasmissione.TabIndex = 2;
			this.btnProtocolloTrasmissione.Text = "Assegna";
			this.btnProtocolloTrasmissione.UseVisualStyleBackColor = true;
			this.btnProtocolloTrasmissione.Click += new System.EventHandler(this.btnProtocolloTrasmissione_Click);
			// 
			// lblProtocolloRicezione
			// 
			this.lblProtocolloRicezione.AutoSize = true;
			this.lblProtocolloRicezione.Location = new System.Drawing.Point(320, 15);
			this.lblProtocolloRicezione.Name = "lblProtocolloRicezione";
			this.lblProtocolloRicezione.TabIndex = 3;
			this.lblProtocolloRicezione.Text = "Protocollo ricezione:";
			// 
			// txtProtocolloRicezione
			// 
			this.txtProtocolloRicezione.Location = new System.Drawing.Point(450, 12);
			this.txtProtocolloRicezione.Name = "txtProtocolloRicezione";
			this.txtProtocolloRicezione.ReadOnly = true;
			this.txtProtocolloRicezione.Size = new System.Drawing.Size(80, 21);
			this.txtProtocolloRicezione.TabIndex = 4;
			// 
			// btnProtocolloRicezione
			// 
			this.btnProtocolloRicezione.Location = new System.Drawing.Point(535, 11);
			this.btnProtocolloRicezione.Name = "btnProtocolloRicezione";
			this.btnProtocolloRicezione.Size = new System.Drawing.Size(60, 23);
			this.btnProtocolloRicezione.TabIndex = 5;
			this.btnProtocolloRicezione.Text = "Assegna";
			this.btnProtocolloRicezione.UseVisualStyleBackColor = true;
			this.btnProtocolloRicezione.Click += new System.EventHandler(this.btnProtocolloRicezione_Click);
			// 
			// lblDataOraInserimento
			// 
			this.lblDataOraInserimento.AutoSize = true;
			this.lblDataOraInserimento.Location = new System.Drawing.Point(12, 45);
			this.lblDataOraInserimento.Name = "lblDataOraInserimento";
			this.lblDataOraInserimento.TabIndex = 6;
			this.lblDataOraInserimento.Text = "Data/ora inserimento:";
			// 
			// txtDataOraInserimento
			// 
			this.txtDataOraInserimento.Location = new System.Drawing.Point(150, 42);
			this.txtDataOraInserimento.Name = "txtDataOraInserimento";
			this.txtDataOraInserimento.ReadOnly = true;
			this.txtDataOraInserimento.Size = new System.Drawing.Size(145, 21);
			this.txtDataOraInserimento.TabIndex = 7;
			// 
			// lblMittente
			// 
			this.lblMittente.AutoSize = true;
			this.lblMittente.Location = new System.Drawing.Point(12, 75);
			this.lblMittente.Name = "lblMittente";
			this.lblMittente.TabIndex = 8;
			this.lblMittente.Text = "Mittente:";
			// 
			// cboMittente
			// 
			this.cboMittente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboMittente.Location = new System.Drawing.Point(150, 72);
			this.cboMittente.Name = "cboMittente";
			this.cboMittente.Size = new System.Drawing.Size(600, 21);
			this.cboMittente.TabIndex = 9;
			// 
			// lblDestinatario
			// 
			this.lblDestinatario.AutoSize = true;
			this.lblDestinatario.Location = new System.Drawing.Point(12, 105);
			this.lblDestinatario.Name = "lblDestinatario";
			this.lblDestinatario.TabIndex = 10;
			this.lblDestinatario.Text = "Destinatario:";
			// 
			// cboDestinatario
			// 
			this.cboDestinatario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDestinatario.Location = new System.Drawing.Point(150, 102);
			this.cboDestinatario.Name = "cboDestinatario";
			this.cboDestinatario.Size = new System.Drawing.Size(600, 21);
			this.cboDestinatario.TabIndex = 11;
			// 
			// lblOperatore
			// 
			this.lblOperatore.AutoSize = true;
			this.lblOperatore.Location = new System.Drawing.Point(12, 135);
			this.lblOperatore.Name = "lblOperatore";
			this.lblOperatore.TabIndex = 12;
			this.lblOperatore.Text = "Operatore:";
			// 
			// cboOperatore
			// 
			this.cboOperatore.Location = new System.Drawing.Point(150, 132);
			this.cboOperatore.Name = "cboOperatore";
			this.cboOperatore.Size = new System.Drawing.Size(300, 21);
			this.cboOperatore.TabIndex = 13;
			// 
			// lblTesto
			// 
			this.lblTesto.AutoSize = true;
			this.lblTesto.Location = new System.Drawing.Point(12, 165);
			this.lblTesto.Name = "lblTesto";
			this.lblTesto.TabIndex = 14;
			this.lblTesto.Text = "Testo:";
			// 
			// txtTesto
			// 
			this.txtTesto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTesto.Location = new System.Drawing.Point(150, 162);
			this.txtTesto.Multiline = true;
			this.txtTesto.Name = "txtTesto";
			this.txtTesto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTesto.Size = new System.Drawing.Size(600, 285);
			this.txtTesto.TabIndex = 15;
			// 
			// ctlMessaggio
			// 
			this.Controls.Add(this.lblProtocolloTrasmissione);
			this.Controls.Add(this.txtProtocolloTrasmissione);
			this.Controls.Add(this.btnProtocolloTrasmissione);
			this.Controls.Add(this.lblProtocolloRicezione);
			this.Controls.Add(this.txtProtocolloRicezione);
			this.Controls.Add(this.btnProtocolloRicezione);
			this.Controls.Add(this.lblDataOraInserimento);
			this.Controls.Add(this.txtDataOraInserimento);
			this.Controls.Add(this.lblMittente);
			this.Controls.Add(this.cboMittente);
			this.Controls.Add(this.lblDestinatario);
			this.Controls.Add(this.cboDestinatario);
			this.Controls.Add(this.lblOperatore);
			this.Controls.Add(this.cboOperatore);
			this.Controls.Add(this.lblTesto);
			this.Controls.Add(this.txtTesto);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "ctlMessaggio";
			this.Size = new System.Drawing.Size(764, 460);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
