/*
 * Tests the preview and print buttons of the message form. Preview opens the preview form, counts
 * dark pixels on the rendered page and closes it. The test compares these counts while the print
 * modes in the settings change, the text is filled in and an external logo is turned on. Printing
 * is checked by waiting for a fresh PDF in the HOME/PDF folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Taltabex.Tests
{
	/// <summary>
	/// Anteprima and Stampa of the message form
	/// </summary>
	public class ReportTests : TestBase
	{
		// Dark pixels of the page that Anteprima shows
		private int Preview()
		{
			// Stays -1 if no preview form was answered.
			int dark = -1;
			Answering(() => this.Click("btnPreview"), f =>
			{
				// The rendered page is the Image of the form's only PictureBox.
				Bitmap page = (Bitmap)All(f).OfType<PictureBox>().Single().Image;
				dark = 0;
				// Only every second pixel in each direction is sampled, a quarter of the page;
				// brightness under 0.5 counts as dark.
				for (int x = 0; x < page.Width; x += 2)
				{
					for (int y = 0; y < page.Height; y += 2)
					{
						dark += (page.GetPixel(x, y).GetBrightness() < 0.5f) ? 1 : 0;
					}
				}
				// Closing the form ends the preview's ShowDialog.
				f.Close();
			});
			return dark;
		}

		private void SaveModes(bool stampaModulo, bool stampaDati)
		{
			this.Tab(1);
			this.Field<CheckBox>("chkStampaModulo").Checked = stampaModulo;
			this.Field<CheckBox>("chkStampaDati").Checked = stampaDati;
			this.Click("btnSaveConfig");
		}

		[Fact]
		public void AnteprimaShowsTheMessageInTheModesOfTheSettings()
		{
			// The station starts with StampaModulo off and StampaDati on.
			this.Station("A", "X", "", false, true);
			this.Start();
			int fields = this.Preview();
			this.MessageField<TextBox>("txtTesto").Text = "MESSAGGIO DI PROVA DALLA SALA OPERATIVA";
			Assert.True(this.Preview() > fields);
			Assert.True(fields > 0);

			this.SaveModes(false, false);
			// With both modes off, the page is expected to be blank.
			Assert.Equal(0, this.Preview());
			this.SaveModes(true, false);
			int labels = this.Preview();
			Assert.True(labels > 0);

			// The right logo shows only with Usa loghi esterni
			string logo = Path.Combine(this.Folder, "logo.png");
			using (Bitmap image = new Bitmap(40, 40))
			{
				// An all-black 40 by 40 logo, so drawing it adds dark pixels.
				Graphics.FromImage(image).Clear(Color.Black);
				image.Save(logo, ImageFormat.Png);
			}
			this.Field<TextBox>("txtFilenameLogoDx").Text = logo;
			this.Field<CheckBox>("chkUsaLoghiEsterni").Checked = true;
			this.SaveModes(true, false);
			Assert.True(this.Preview() > labels);
		}

		[Fact]
		public void StampaLeavesThePageAsAPdf()
		{
			string pdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			Directory.CreateDirectory(pdfFolder);
			this.Station("A", "X");
			this.Start();
			this.MessageField<TextBox>("txtTesto").Text = "Da stampare";
			// cups-pdf names the file after the job, so a new page may write over an older one
			DateTime start = DateTime.Now.AddSeconds(-1);
			// Counts any PDF written since start, which allows one second of slack.
			Func<bool> printed = () => new DirectoryInfo(pdfFolder).GetFiles("*.pdf").Any(f => f.LastWriteTime >= start);

			this.Click("btnPrint");

			// Polls every half second, for up to 60 seconds from start.
			while (!printed() && DateTime.Now < start.AddSeconds(60))
			{
				Thread.Sleep(500);
			}
			Assert.True(printed());
		}
	}
}
