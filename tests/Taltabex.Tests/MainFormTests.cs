/*
 * Drives frmMain as a user would. Each test stores the settings and messages first with Station
 * and Seed, then calls Start, because the window reads the database when it opens. Buttons are
 * clicked with PerformClick on the form's private fields, reached by reflection. Every modal form
 * a click opens is answered in order by Answering, which also fails the test if more or fewer
 * forms appear than there are answers. Results are checked both on screen (the record label, the
 * grid, the text boxes) and in the store through Dal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Taltabex.Tests
{
	/// <summary>
	/// The jobs of the main window, through its buttons
	/// </summary>
	public class MainFormTests : TestBase
	{
		/// <summary>
		/// The message text box lives inside the ctlMessaggio named msgMain, not on frmMain itself.
		/// </summary>
		private string Testo
		{
			get { return this.MessageField<TextBox>("txtTesto").Text; }
		}

		/// <summary>
		/// Joins the grid's column names with commas, for example "Ente,Evento,Messaggi", so one
		/// assertion checks both which columns appear and their order.
		/// </summary>
		private string Columns()
		{
			return String.Join(",", this.Field<DataGridView>("dgvMessaggi").Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
		}

		private object Cell(int row, int column)
		{
			return this.Field<DataGridView>("dgvMessaggi").Rows[row].Cells[column].Value;
		}

		[Fact]
		public void FirstStartOnANewDatabaseShowsABlankMessageAndTheDefaults()
		{
			// Removes any Taltabex.db in the test folder, so frmMain starts with no file.
			File.Delete("Taltabex.db");
			this.Start();

			// "*" in the record label marks an unsaved message, and with nothing stored every
			// navigation button is off.
			Assert.Equal("*", this.RecordNo);
			Assert.False(this.Field<Button>("btnFirst").Enabled || this.Field<Button>("btnPrev").Enabled || this.Field<Button>("btnNext").Enabled || this.Field<Button>("btnLast").Enabled);
			Assert.Equal("*** Password configurata ***", this.Field<TextBox>("txtPassword").Text);
			Assert.True(this.Field<CheckBox>("chkStampaModulo").Checked);
			// Opening the window alone stores no settings and no messages.
			Assert.Null(this.Dal.LoadConfig());
			Assert.Equal(0, this.Dal.GetMessaggiRecordCount("", ""));
		}

		[Fact]
		public void SaveStoresANewMessageThenUpdatesItWhenEdited()
		{
			this.Station("A", "X");
			this.Start();
			this.MessageField<TextBox>("txtTesto").Text = "Primo";
			// Saving shows one message box, answered with OK.
			Answering(() => this.Click("btnSave"), Ok);

			Assert.Equal("1/1", this.RecordNo);
			Messaggio saved = this.Dal.GetMessage(this.Dal.GetLastMessageId("A", "X"));
			Assert.Equal("Primo", saved.Testo);
			Assert.NotEqual(DateTime.MinValue, saved.DataOraInserimento);

			this.MessageField<TextBox>("txtTesto").Text = "Modificato";
			Answering(() => this.Click("btnSave"), Ok);

			// The second save updates the same row: the count stays 1, the text changes and the
			// insertion time is kept.
			Assert.Equal("1/1", this.RecordNo);
			Assert.Equal(1, this.Dal.GetMessaggiRecordCount("A", "X"));
			Assert.Equal("Modificato", this.Dal.GetMessage(saved.Id).Testo);
			Assert.Equal(saved.DataOraInserimento, this.Dal.GetMessage(saved.Id).DataOraInserimento);
		}

		[Fact]
		public void NavigationGoesThroughTheMessagesOfTheStationOnly()
		{
			this.Station("A", "X");
			// Messages of other stations are interleaved, so "3/3" shows that only A/X is counted.
			// The window opens on the station's last message.
			this.Seed("A", "X", "a1");
			this.Seed("B", "X", "b1");
			this.Seed("A", "X", "a2");
			this.Seed("A", "Y", "c1");
			this.Seed("A", "X", "a3");
			this.Start();
			Assert.Equal("3/3", this.RecordNo);
			Assert.Equal("a3", this.Testo);

			this.Click("btnFirst");
			Assert.Equal("1/3 a1", this.RecordNo + " " + this.Testo);
			// On the first message Prev is disabled.
			Assert.False(this.Field<Button>("btnPrev").Enabled);
			this.Click("btnNext");
			Assert.Equal("2/3 a2", this.RecordNo + " " + this.Testo);
			this.Click("btnNext");
			Assert.Equal("3/3 a3", this.RecordNo + " " + this.Testo);
			Assert.False(this.Field<Button>("btnNext").Enabled || this.Field<Button>("btnLast").Enabled);
			this.Click("btnPrev");
			Assert.Equal("2/3 a2", this.RecordNo + " " + this.Testo);
			this.Click("btnLast");
			Assert.Equal("3/3 a3", this.RecordNo + " " + this.Testo);
		}

		[Fact]
		public void DeleteFallsBackToAMessageOfTheSameStation()
		{
			this.Station("A", "X");
			this.Seed("A", "X", "a1");
			this.Seed("B", "X", "b1");
			this.Seed("A", "X", "a2");
			this.Seed("B", "X", "b2");
			this.Start();

			// An unsaved message is dropped, and the last one of the station comes back
			this.Click("btnNew");
			// A new message that was never saved is only dropped. One confirmation is enough, and
			// the view goes back to the station's last message, a2.
			Answering(() => this.Click("btnRemove"), Ok);
			Assert.Equal("2/2 a2", this.RecordNo + " " + this.Testo);

			// This removal deletes a2 from the store and falls back to a1, skipping b1 and b2 of
			// the other Ente.
			Answering(() => this.Click("btnRemove"), Ok);
			Assert.Equal("1/1 a1", this.RecordNo + " " + this.Testo);
			Assert.Equal(1, this.Dal.GetMessaggiRecordCount("A", "X"));
			Assert.Equal(2, this.Dal.GetMessaggiRecordCount("B", "X"));
		}

		[Fact]
		public void AnExportedMessageIsImportedAsANewOneOfTheStation()
		{
			this.Station("A", "X");
			this.Start();
			this.MessageField<ComboBox>("cboMittente").Text = "B";
			this.MessageField<TextBox>("txtTesto").Text = "Da esportare";
			this.MessageField<Button>("btnProtocolloTrasmissione").PerformClick();
			// Export opens two modal forms, each answered with OK.
			Answering(() => this.Click("btnExport"), Ok, Ok);
			// Single() fails if the export wrote no XML file or several; Station made this folder
			// the export and import path.
			string file = Directory.GetFiles(this.Folder, "*.xml").Single();

			// The open dialog is answered by typing the file's path and clicking "Open".
			Answering(() => this.Click("btnImport"), ChooseFile(file, "Open"));

			Assert.Equal("1/1", this.RecordNo);
			Messaggio imported = this.Dal.GetMessage(this.Dal.GetLastMessageId("A", "X"));
			Assert.Equal("Da esportare", imported.Testo);
			Assert.Equal("B", imported.Mittente);
			// The imported copy keeps text and sender but loses its transmission number, and it
			// gets the station's next reception number, 1 here.
			Assert.Equal(0, imported.ProtocolloTrasmissione);
			Assert.Equal(1, imported.ProtocolloRicezione);
		}

		[Fact]
		public void SettingsAreSavedOrCancelled()
		{
			this.Start();
			this.Tab(1);
			// The trailing spaces are expected to be trimmed before storing, as the next
			// assertions check.
			this.Field<TextBox>("txtEnti").Text = "Prefettura\r\nComune  ";
			this.Field<ComboBox>("cboEnte").Text = "Comune";
			this.Field<TextBox>("txtSezioneARI").Text = "Sezione 1";
			this.Click("btnSaveConfig");

			Setup stored = this.Dal.LoadConfig();
			Assert.Equal("Prefettura\r\nComune", stored.Enti);
			Assert.Equal("Comune", stored.Ente);
			Assert.Equal("Sezione 1", stored.SezioneARI);
			// The sender list is filled from the lines of Enti.
			Assert.Equal(new[] { "Prefettura", "Comune" }, this.MessageField<ComboBox>("cboMittente").Items.Cast<string>());
			// Saving the settings returns to the first tab.
			Assert.Equal(0, this.Field<TabControl>("tabMain").SelectedIndex);

			this.Tab(1);
			this.Field<TextBox>("txtSezioneARI").Text = "Altra";
			// Cancel reloads the box from the stored settings and leaves the store unchanged.
			this.Click("btnCancelConfig");
			Assert.Equal("Sezione 1", this.Field<TextBox>("txtSezioneARI").Text);
			Assert.Equal("Sezione 1", this.Dal.LoadConfig().SezioneARI);
		}

		[Fact]
		public void TheSummaryCountsEachGrouping()
		{
			this.Station("A", "X");
			this.Seed("A", "X", "");
			this.Seed("A", "Y", "");
			this.Seed("B", "X", "");
			this.Start();
			this.Tab(2);
			// Grouped by both fields there is one row per (Ente, Evento) pair: A/X, A/Y and B/X.
			Assert.Equal("Ente,Evento,Messaggi", this.Columns());
			Assert.Equal(3, this.Field<DataGridView>("dgvMessaggi").Rows.Count);
			Assert.True(this.Field<Button>("btnSetEnteEvento").Enabled);

			this.Field<CheckBox>("chkGroupByEvento").Checked = false;
			Assert.Equal("Ente,Messaggi", this.Columns());
			// Grouped by Ente only, A counts 2, its X and Y messages together.
			Assert.Equal("A 2", this.Cell(0, 0) + " " + this.Cell(0, 1));
			Assert.False(this.Field<Button>("btnSetEnteEvento").Enabled);

			this.Field<CheckBox>("chkGroupByEnte").Checked = false;
			Assert.Equal("Messaggi", this.Columns());
			// The total is compared as a long, 3L; the grid holds a 64-bit count, which an int 3
			// would not equal.
			Assert.Equal(3L, this.Cell(0, 0));
			Assert.True(this.Field<Button>("btnDeleteMessages").Enabled);

			this.Field<CheckBox>("chkGroupByEvento").Checked = true;
			Assert.Equal("Evento,Messaggi", this.Columns());
			// Grouped by Evento only, X counts 2, from A/X and B/X.
			Assert.Equal("X 2", this.Cell(0, 0) + " " + this.Cell(0, 1));
		}

		[Fact]
		public void AGroupIsDeletedOnlyWithThePassword()
		{
			this.Station("A", "X", Md5("segreta"));
			this.Seed("A", "X", "");
			this.Seed("A", "Y", "");
			this.Seed("B", "X", "");
			this.Start();
			this.Tab(2);
			this.Field<CheckBox>("chkGroupByEvento").Checked = false;

			// Answers in order: OK to the confirmation, the wrong password, then OK to the error
			// box.
			List<string> shown = Answering(() => this.Click("btnDeleteMessages"), Ok, Password("sbagliata"), Ok);
			Assert.Equal("Premere OK per eliminare tutti i (2) messaggi dell'ente 'A'", shown[0]);
			Assert.StartsWith("Password non valida", shown[2]);
			// After the wrong password, A's messages are still there.
			Assert.Equal(1, this.Dal.GetMessaggiRecordCount("A", "Y"));

			shown = Answering(() => this.Click("btnDeleteMessages"), Ok, Password("segreta"), Ok);
			Assert.Equal("Messaggi eliminati.", shown[2]);
			Assert.Equal(0, this.Dal.GetMessaggiRecordCount("A", "X") + this.Dal.GetMessaggiRecordCount("A", "Y"));
			// The grid is refreshed, and only B is left.
			Assert.Equal("B 1", this.Cell(0, 0) + " " + this.Cell(0, 1));

			// Without grouping every message goes, after a second confirmation
			this.Field<CheckBox>("chkGroupByEnte").Checked = false;
			// Without grouping there are two confirmations before the password.
			Answering(() => this.Click("btnDeleteMessages"), Ok, Ok, Password("segreta"), Ok);
			Assert.Equal(0, this.Dal.GetMessaggiRecordCount("B", "X"));
			// With no messages left, the delete button is disabled.
			Assert.False(this.Field<Button>("btnDeleteMessages").Enabled);
		}

		[Fact]
		public void TheStationIsSetFromARowOfTheSummary()
		{
			this.Station("A", "X");
			this.Seed("A", "X", "a");
			this.Seed("B", "Y", "b1");
			this.Seed("B", "Y", "b2");
			this.Start();
			this.Tab(2);
			DataGridView grid = this.Field<DataGridView>("dgvMessaggi");
			// The test expects row 1 of the grid to be B/Y.
			grid.CurrentCell = grid.Rows[1].Cells[0];

			this.Click("btnSetEnteEvento");

			Assert.Equal("B Y", this.Dal.LoadConfig().Ente + " " + this.Dal.LoadConfig().Evento);
			Assert.Equal("B", this.Field<ComboBox>("cboEnte").Text);
			Assert.Equal(0, this.Field<TabControl>("tabMain").SelectedIndex);
			// After switching station, the view shows B/Y's last message, b2 of 2.
			Assert.Equal("2/2 b2", this.RecordNo + " " + this.Testo);
		}

		[Fact]
		public void TheDatabaseIsBackedUpAndCompacted()
		{
			this.Station("A", "X");
			this.Seed("A", "X", "a");
			this.Start();
			this.Tab(2);
			string copy = Path.Combine(this.Folder, "copia.s3db");

			// The save dialog gets the copy's path and "Save", then OK closes the report box. The
			// copy is opened through its own DataAccessLayer to check that it holds the message.
			List<string> shown = Answering(() => this.Click("btnBackupDatabase"), ChooseFile(copy, "Save"), Ok);
			Assert.Equal("Copia di backup del database creata.", shown[1]);
			Assert.Equal(1, new DataAccessLayer(copy).GetMessaggiRecordCount("A", "X"));

			// Compacting asks for two OKs, and shown[1] is the second box's text.
			shown = Answering(() => this.Click("btnShrinkDatabase"), Ok, Ok);
			Assert.Equal("Compattazione eseguita.", shown[1]);
			// Exactly one file matching Taltabex_*.db must exist after compacting, and the
			// messages must still be in the database.
			Assert.Single(Directory.GetFiles(this.Folder, "Taltabex_*.db"));
			Assert.Equal(1, this.Dal.GetMessaggiRecordCount("A", "X"));
		}
	}
}
