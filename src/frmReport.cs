/*
 * Shows one message as a modal print preview. ShowReport binds the message as the report's data
 * source, passes the print options as text parameters, renders, and then blocks in ShowDialog
 * until the user closes the window. The viewer and its report definition, an embedded resource
 * with external images enabled, are set up in InitializeComponent, so ShowReport needs the
 * constructor to have run first.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Taltabex
{
	/// <summary>
	/// Anteprima del modulo di un messaggio
	/// </summary>
	public class frmReport : Form
	{
		/// <summary>
		/// Created and docked in InitializeComponent; ShowReport fills it again on each call.
		/// </summary>
		private Microsoft.Reporting.WinForms.ReportViewer rvMessaggio;

		public frmReport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Mostra il messaggio nel modulo, con le modalità di stampa indicate
		/// </summary>
		public void ShowReport(Messaggio messaggio, bool stampaModulo, bool stampaDati, string filenameLogoDx, bool usaLoghiEsterni, bool dicomac)
		{
			BindingSource bsMessaggio = new BindingSource();
			bsMessaggio.DataSource = messaggio;
			// The old sources are cleared before adding, so a second ShowReport on the same form
			// does not keep the previous message. The name has to match the data set that the
			// report definition declares.
			this.rvMessaggio.LocalReport.DataSources.Clear();
			this.rvMessaggio.LocalReport.DataSources.Add(new ReportDataSource("Taltabex_Messaggio", bsMessaggio));

			// bool.ToString gives "True" or "False", the text the report reads back as a Boolean.
			ReportParameter rpPrintModule = new ReportParameter("PrintModule", stampaModulo.ToString());
			ReportParameter rpPrintData = new ReportParameter("PrintData", stampaDati.ToString());
			ReportParameter rpRightLogo = new ReportParameter("RightLogoImageFilename", "file:///" + filenameLogoDx);
			ReportParameter rpUseExternalLogo = new ReportParameter("UseExternalLogos", usaLoghiEsterni.ToString());
			ReportParameter rpDicomac = new ReportParameter("Dicomac", dicomac.ToString());
			this.rvMessaggio.LocalReport.SetParameters(new ReportParameter[] { rpPrintModule, rpPrintData, rpRightLogo, rpUseExternalLogo, rpDicomac });

			// Runs after SetParameters, because rendering reads the parameters stored there.
			this.rvMessaggio.RefreshReport();
			this.ShowDialog();
		}

		#region Codice generato dal Designer di Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rvMessaggio = new Microsoft.Reporting.WinForms.ReportViewer();
			this.SuspendLayout();
			// 
			// rvMessaggio
			// 
			this.rvMessaggio.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rvMessaggio.LocalReport.EnableExternalImages = true;
			this.rvMessaggio.LocalReport.ReportEmbeddedResource = "Taltabex.ModuloMessaggi.rdlc";
			this.rvMessaggio.Location = new System.Drawing.Point(0, 0);
			this.rvMessaggio.Name = "rvMessaggio";
			this.rvMessaggio.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;
			this.rvMessaggio.Size = new System.Drawing.Size(880, 700);
			this.rvMessaggio.TabIndex = 0;
			// 
			// frmReport
			// 
			this.ClientSize = new System.Drawing.Size(880, 700);
			this.Controls.Add(this.rvMessaggio);
			this.Name = "frmReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Anteprima messaggio";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
