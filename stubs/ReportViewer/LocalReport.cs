// Stand-in for Microsoft's LocalReport, whose package is not served here. It reads an RDLC
// definition and draws its one page: each Textbox and external Image at its Top and Left, with
// literal values, =Fields!Name.Value (from the first item of the data source) and
// =Parameters!Name.Value; Hidden may be such a value or =Not one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
	public class LocalReport
	{
		// Pixels of the rendered page per inch
		private const float DPI = 100f;

		// Taltabex names an external image as this prefix followed by the file's path, unescaped
		// (Mono's Uri reads file:////tmp/... as a file on the host "tmp")
		private const string FILE_ADDRESS = "file:///";

		private string _reportEmbeddedResource;
		private XElement _definition;
		private Dictionary<string, string> _parameters = new Dictionary<string, string>();

		public LocalReport()
		{
			this.DataSources = new Collection<ReportDataSource>();
		}

		/// <summary>
		/// The definition, read from this resource of the assembly that sets the name
		/// </summary>
		public string ReportEmbeddedResource
		{
			get { return this._reportEmbeddedResource; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._reportEmbeddedResource = value;
				using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(value))
				{
					this._definition = XElement.Load(stream);
				}
			}
		}

		public bool EnableExternalImages { get; set; }

		public Collection<ReportDataSource> DataSources { get; private set; }

		private XNamespace Ns
		{
			get { return this._definition.Name.Namespace; }
		}

		public void SetParameters(IEnumerable<ReportParameter> parameters)
		{
			foreach (ReportParameter parameter in parameters)
			{
				if (!this._definition.Descendants(this.Ns + "ReportParameter").Any(p => (string)p.Attribute("Name") == parameter.Name))
				{
					throw new ArgumentException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
				}
				this._parameters[parameter.Name] = parameter.Value;
			}
		}

		/// <summary>
		/// The page as a PNG image; "Image" is the only format, and deviceInfo is not read
		/// </summary>
		public byte[] Render(string format, string deviceInfo)
		{
			if (format != "Image")
			{
				throw new NotSupportedException("The stand-in renders only the Image format.");
			}
			foreach (XElement dataSet in this._definition.Descendants(this.Ns + "DataSet"))
			{
				if (!this.DataSources.Any(d => d.Name == (string)dataSet.Attribute("Name")))
				{
					throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + (string)dataSet.Attribute("Name") + "'.");
				}
			}

			using (Bitmap page = new Bitmap((int)this.Length(this._definition, "PageWidth"), (int)this.Length(this._definition, "PageHeight")))
			using (Graphics graphics = Graphics.FromImage(page))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
			using (MemoryStream stream = new MemoryStream())
			{
				graphics.Clear(Color.White);
				foreach (XElement item in this._definition.Descendants(this.Ns + "ReportItems").Elements())
				{
					XElement hidden = item.Descendants(this.Ns + "Hidden").FirstOrDefault();
					if (hidden != null && this.IsTrue(hidden.Value))
					{
						continue;
					}
					RectangleF area = new RectangleF(this.Length(item, "Left"), this.Length(item, "Top"), this.Length(item, "Width"), this.Length(item, "Height"));
					string value = this.Evaluate(item.Element(this.Ns + "Value").Value);
					if (item.Name.LocalName == "Textbox")
					{
						graphics.DrawString(value, font, Brushes.Black, area);
					}
					else if (item.Name.LocalName == "Image" && this.EnableExternalImages && File.Exists(value.Substring(FILE_ADDRESS.Length)))
					{
						// As the real one, an image that cannot be found is left out
						using (Image image = Image.FromFile(value.Substring(FILE_ADDRESS.Length)))
						{
							graphics.DrawImage(image, area);
						}
					}
				}
				page.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}

		private bool IsTrue(string expression)
		{
			if (expression.StartsWith("=Not "))
			{
				return !this.IsTrue("=" + expression.Substring(5));
			}
			return Boolean.Parse(this.Evaluate(expression));
		}

		private string Evaluate(string expression)
		{
			if (!expression.StartsWith("="))
			{
				return expression;
			}
			Match match = Regex.Match(expression, @"^=(Fields|Parameters)!(\w+)\.Value$");
			if (!match.Success)
			{
				throw new NotSupportedException("The stand-in does not evaluate " + expression);
			}
			string name = match.Groups[2].Value;
			if (match.Groups[1].Value == "Parameters")
			{
				return this._parameters[name];
			}
			object item = this.DataSources[0].Value;
			IEnumerable items = item as IEnumerable;
			if (items != null)
			{
				item = items.Cast<object>().First();
			}
			return Convert.ToString(item.GetType().GetProperty(name).GetValue(item));
		}

		// A size such as 2.5cm, 10mm, 1in or 12pt, in pixels
		private float Length(XElement element, string name)
		{
			string text = element.Element(this.Ns + name).Value.Trim();
			float number = Single.Parse(text.Substring(0, text.Length - 2), CultureInfo.InvariantCulture);
			switch (text.Substring(text.Length - 2))
			{
				case "cm": return number / 2.54f * DPI;
				case "mm": return number / 25.4f * DPI;
				case "in": return number * DPI;
				case "pt": return number / 72f * DPI;
				default: throw new FormatException("Unknown size " + text);
			}
		}
	}
}
