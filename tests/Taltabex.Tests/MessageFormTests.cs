/*
 * Tests the message control inside frmMain and the password dialogs it opens. It covers which
 * fields come back after moving between messages, how the protocol buttons number each station
 * separately, deleting a message behind a password, and changing the password. Dialogs are
 * answered in order through Answering, and ChangePassword fills the three boxes of the change
 * dialog before pressing OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Taltabex.Tests
{
	/// <summary>
	/// The message form and the password dialogs, as the main window uses them
	/// </summary>
	public class MessageFormTests : TestBase
	{
		/// <summary>
		/// Builds an answer for the change-password dialog: it fills the current, new and repeated
		/// boxes, then presses OK.
		/// </summary>
		private static Action<Form> ChangePassword(string attuale, string nuova, string ripetuta)
		{
			return f =>
			{
				Get<TextBox>(f, "txtPasswordAttuale").Text = attuale;
				Get<TextBox>(f, "txtNuovaPassword").Text = nuova;
				Get<TextBox>(f, "txtRipetiPassword").Text = ripetuta;
				Get<Button>(f, "btnOK").PerformClick();
			};
		}

		/// <summary>
		/// Both protocol numbers joined by a space; with neither assigned the result is " ".
		/// </summary>
		private string Protocolli()
		{
			return this.MessageField<TextBox>("txtProtocolloTrasmissione").Text + " " + this.MessageField<TextBox>("txtProtocolloRicezione").Text;
		}

		private void AssignProtocols()
		{
			this.MessageField<Button>("btnProtocolloTrasmissione").PerformClick();
			this.MessageField<Button>("btnProtocolloRicezione").PerformClick();
		}

		[Fact]
		public void AWrittenMessageIsShownAgainAfterMovingAwayAndBack()
		{
			this.Station("A", "X");
			this.Seed("A", "X", "precedente");
			this.Start();
			this.Click("btnNew");
			// The recipient list comes from the Enti that Station stored, "A\r\nB".
			Assert.Equal(new[] { "A", "B" }, this.MessageField<ComboBox>("cboDestinatario").Items.Cast<string>());
			this.AssignProtocols();
			this.MessageField<ComboBox>("cboMittente").SelectedIndex = 1;
			this.MessageField<ComboBox>("cboDestinatario").Text = "Altro ente";
			this.MessageField<ComboBox>("cboOperatore").SelectedItem = "Bianchi";
			this.MessageField<TextBox>("txtTesto").Text = "Testo\r\nsu due righe";
			Answering(() => this.Click("btnSave"), Ok);
			// The insertion time is filled in once the message is saved.
			string dataOra = this.MessageField<TextBox>("txtDataOraInserimento").Text;
			Assert.NotEqual("", dataOra);

			this.Click("btnFirst");
			Assert.Equal("precedente", this.MessageField<TextBox>("txtTesto").Text);
			// The seeded message has no sender, so the box is empty while it is shown.
			Assert.Equal("", this.MessageField<ComboBox>("cboMittente").Text);
			this.Click("btnLast");

			// Coming back, every field is reloaded from the saved message.
			Assert.Equal("1 1", this.Protocolli());
			Assert.Equal(dataOra, this.MessageField<TextBox>("txtDataOraInserimento").Text);
			Assert.Equal("B", this.MessageField<ComboBox>("cboMittente").Text);
			Assert.Equal("Altro ente", this.MessageField<ComboBox>("cboDestinatario").Text);
			Assert.Equal("Bianchi", this.MessageField<ComboBox>("cboOperatore").Text);
			Assert.Equal("Testo\r\nsu due righe", this.MessageField<TextBox>("txtTesto").Text);
		}

		[Fact]
		public void TheProtocolButtonsNumberEachStationOnItsOwn()
		{
			this.Station("A", "X");
			this.Start();
			this.AssignProtocols();
			Assert.Equal("1 1", this.Protocolli());
			Answering(() => this.Click("btnSave"), Ok);

			this.Click("btnNew");
			// A new message has no numbers until the buttons are pressed; the next ones follow the
			// saved 1.
			Assert.Equal(" ", this.Protocolli());
			this.AssignProtocols();
			Assert.Equal("2 2", this.Protocolli());

			this.Tab(1);
			// Switching the station to Ente B starts that station's own numbering at 1.
			this.Field<ComboBox>("cboEnte").Text = "B";
			this.Click("btnSaveConfig");
			this.AssignProtocols();
			Assert.Equal("1 1", this.Protocolli());
		}

		[Fact]
		public void AMessageIsDeletedOnlyWithTheRightPassword()
		{
			this.Station("A", "X", Md5("segreta"));
			this.Seed("A", "X", "a");
			this.Start();

			// The wrong password gets no error box, since only two forms are answered, and the
			// message stays.
			Answering(() => this.Click("btnRemove"), Ok, Password("sbagliata"));
			Assert.Equal("1/1", this.RecordNo);
			Assert.Equal(1, this.Dal.GetMessaggiRecordCount("A", "X"));

			Answering(() => this.Click("btnRemove"), Ok, Password("segreta"));
			// Deleting the station's only message leaves a blank one, marked "*".
			Assert.Equal("*", this.RecordNo);
			Assert.Equal(0, this.Dal.GetMessaggiRecordCount("A", "X"));
		}

		[Fact]
		public void ANewPasswordIsCheckedAndTakesEffectWhenTheSettingsAreSaved()
		{
			this.Station("A", "X", Md5("vecchia"));
			this.Start();
			this.Tab(1);

			// Three rounds: a wrong current password, then a repeat that does not match (each
			// answered by OK on an error box), then a valid change.
			List<string> shown = Answering(() => this.Click("btnSicurezzaCambiaPassword"),
				ChangePassword("errata", "nuova", "nuova"), Ok,
				ChangePassword("vecchia", "nuova", "diversa"), Ok,
				ChangePassword("vecchia", "nuova", "nuova"));
			// shown[1] and shown[3] are the two error boxes, in that order.
			Assert.Contains("attuale", shown[1]);
			Assert.Contains("ripetizione", shown[3]);
			// The dialog alone does not store the new hash; saving the settings does.
			Assert.Equal(Md5("vecchia"), this.Dal.LoadConfig().PasswordHash);

			this.Click("btnSaveConfig");
			Assert.Equal(Md5("nuova"), this.Dal.LoadConfig().PasswordHash);
		}
	}
}
