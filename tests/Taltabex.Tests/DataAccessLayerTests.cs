/*
 * Tests DataAccessLayer directly, through the Dal that TestBase opens on a fresh Taltabex.db in
 * the test's own folder. A station is an (Ente, Evento) pair. The tests cover moving between a
 * station's messages, its protocol numbering, replacing the stored settings and how a failed
 * backup is reported.
 */
using System;
using System.IO;
using Xunit;

namespace Taltabex.Tests
{
	/// <summary>
	/// The rules of the storage that the jobs rest on
	/// </summary>
	public class DataAccessLayerTests : TestBase
	{
		[Fact]
		public void NavigationKeepsToTheStationAndStopsAtItsEnds()
		{
			// With no messages stored, both ends of the station are expected to be 0, checked in
			// one assertion.
			Assert.Equal(0, this.Dal.GetFirstMessageId("A", "X") + this.Dal.GetLastMessageId("A", "X"));
			int a1 = this.Seed("A", "X", "");
			// Messages of other stations are seeded between a1 and a2, so navigation has to skip
			// them.
			this.Seed("B", "X", "");
			this.Seed("A", "Y", "");
			int a2 = this.Seed("A", "X", "");

			Assert.Equal(2, this.Dal.GetMessaggiRecordCount("A", "X"));
			Assert.Equal(a1, this.Dal.GetFirstMessageId("A", "X"));
			Assert.Equal(a2, this.Dal.GetLastMessageId("A", "X"));
			Assert.Equal(a2, this.Dal.GetNextMessageId(a1, "A", "X"));
			Assert.Equal(a1, this.Dal.GetPreviousMessageId(a2, "A", "X"));
			// 0 past either end means there is no neighbour.
			Assert.Equal(0, this.Dal.GetNextMessageId(a2, "A", "X"));
			Assert.Equal(0, this.Dal.GetPreviousMessageId(a1, "A", "X"));
		}

		[Fact]
		public void ProtocolsFollowTheHighestOfTheStation()
		{
			this.Dal.PersistMessage(new Messaggio { Ente = "A", Evento = "X", ProtocolloTrasmissione = 5, ProtocolloRicezione = 2 });
			this.Dal.PersistMessage(new Messaggio { Ente = "A", Evento = "X", ProtocolloTrasmissione = 3 });
			this.Dal.PersistMessage(new Messaggio { Ente = "A", Evento = "Y", ProtocolloTrasmissione = 9 });

			// The highest transmission number of A/X is 5, so the next is 6; the 9 of A/Y does not
			// count.
			Assert.Equal(6, this.Dal.GetProtocolloTrasmissione("A", "X"));
			// The highest reception number of A/X is 2, so the next is 3. A/Y's only row sets
			// none, so it starts at 1.
			Assert.Equal(3, this.Dal.GetProtocolloRicezione("A", "X"));
			Assert.Equal(1, this.Dal.GetProtocolloRicezione("A", "Y"));
		}

		[Fact]
		public void SettingsAreStoredInPlaceOfThePreviousOnes()
		{
			this.Station("A", "X");
			// StampaModulo is left unset here while Station stored it as true, so reading back
			// false shows that the whole record was replaced.
			this.Dal.SaveConfig(new Setup { Enti = "", Eventi = "", Operatori = "", Ente = "B", Evento = "Y", Dicomac = true });

			Setup stored = this.Dal.LoadConfig();
			Assert.Equal("B Y", stored.Ente + " " + stored.Evento);
			Assert.True(stored.Dicomac);
			Assert.False(stored.StampaModulo);
		}

		[Fact]
		public void ABackupThatFailsSaysWhy()
		{
			string errMsg = "";
			// The "manca" folder is never created, so the copy cannot be written there.
			string copy = Path.Combine(this.Folder, "manca", "copia.s3db");

			// The result comes back as false with the reason in errMsg through ref, and no partial
			// file is left behind.
			Assert.False(this.Dal.BackupDatabase(copy, ref errMsg));
			Assert.NotEqual("", errMsg);
			Assert.False(File.Exists(copy));
		}
	}
}
