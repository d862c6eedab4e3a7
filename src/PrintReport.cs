/*
 * Renders a report to a PNG image and prints it on the default printer as one page stretched to
 * the full page bounds. Print keeps the image in a field so the PrintPage handler can draw it,
 * then disposes it once printing returns.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace Taltabex
{
	/// <summary>
	/// Stampa di un report sulla stampante predefinita
	/// </summary>
	public class PrintReport
	{
		private Image _pagina;

		public void Print(LocalReport report)
		{
			this._pagina = Image.FromStream(new MemoryStream(report.Render("Image", "<DeviceInfo><OutputFormat>PNG</OutputFormat></DeviceInfo>")));
			using (PrintDocument document = new PrintDocument())
			{
				document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
				document.Print();
				this._pagina.Dispose();
			}
		}

		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			e.Graphics.DrawImage(this._pagina, e.PageBounds);
			e.HasMorePages = false;
		}
	}
}
