// Stand-in for Microsoft's ReportViewer control (local mode), whose package is not served here.
// It holds only the members that Taltabex calls; LocalReport.cs draws the report's one page.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	public enum ProcessingMode
	{
		Local
	}

	public class ReportDataSource
	{
		public ReportDataSource(string name, object value)
		{
			this.Name = name;
			this.Value = value;
		}

		internal string Name { get; private set; }

		internal object Value { get; private set; }
	}

	public class ReportParameter
	{
		public ReportParameter(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}

		internal string Name { get; private set; }

		internal string Value { get; private set; }
	}

	/// <summary>
	/// Shows the page of its LocalReport, scrolling
	/// </summary>
	public class ReportViewer : UserControl
	{
		private PictureBox page = new PictureBox();

		public ReportViewer()
		{
			this.LocalReport = new LocalReport();
			this.AutoScroll = true;
			this.page.SizeMode = PictureBoxSizeMode.AutoSize;
			this.Controls.Add(this.page);
		}

		public ProcessingMode ProcessingMode { get; set; }

		public LocalReport LocalReport { get; private set; }

		public void RefreshReport()
		{
			this.page.Image = Image.FromStream(new MemoryStream(this.LocalReport.Render("Image", null)));
		}
	}
}
