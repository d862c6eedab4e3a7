using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

// frmMain keeps its database in the current folder, which is the process's own: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Taltabex.Tests
{
	/// <summary>
	/// Each test runs in a new folder of its own, where frmMain keeps Taltabex.db
	/// </summary>
	public abstract class TestBase : IDisposable
	{
		protected static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;

		private readonly string _previousFolder = Directory.GetCurrentDirectory();
		protected readonly string Folder = Path.Combine(Path.GetTempPath(), "taltabex-" + Guid.NewGuid().ToString("N"));
		protected readonly DataAccessLayer Dal;
		protected frmMain Main;

		protected TestBase()
		{
			Directory.CreateDirectory(this.Folder);
			Directory.SetCurrentDirectory(this.Folder);
			this.Dal = new DataAccessLayer("Taltabex.db");
		}

		public void Dispose()
		{
			if (this.Main != null)
			{
				this.Main.Dispose();
			}
			Directory.SetCurrentDirectory(this._previousFolder);
		}

		protected static string Md5(string text)
		{
			return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
		}

		/// <summary>
		/// Stores the settings of a station before frmMain starts
		/// </summary>
		protected void Station(string ente, string evento, string passwordHash = "", bool stampaModulo = true, bool stampaDati = true)
		{
			this.Dal.CheckConfig();
			this.Dal.SaveConfig(new Setup { Enti = "A\r\nB", Eventi = "X\r\nY", Operatori = "Rossi\r\nBianchi", Ente = ente, Evento = evento, SezioneARI = "",
				PercorsoExportXML = this.Folder, PercorsoImportXML = this.Folder, FilenameLogoDx = "", PasswordHash = passwordHash, StampaModulo = stampaModulo, StampaDati = stampaDati });
		}

		protected int Seed(string ente, string evento, string testo)
		{
			Messaggio msg = new Messaggio { Ente = ente, Evento = evento, Testo = testo, DataOraInserimento = DateTime.Now };
			this.Dal.PersistMessage(msg);
			return msg.Id;
		}

		protected void Start()
		{
			this.Main = new frmMain();
			this.Main.Show();
		}

		protected static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		protected T Field<T>(string field)
		{
			return Get<T>(this.Main, field);
		}

		protected T MessageField<T>(string field)
		{
			return Get<T>(this.Field<ctlMessaggio>("msgMain"), field);
		}

		protected void Click(string button)
		{
			this.Field<Button>(button).PerformClick();
		}

		protected void Tab(int index)
		{
			this.Field<TabControl>("tabMain").SelectedIndex = index;
		}

		protected string RecordNo
		{
			get { return this.Field<Label>("lblRecordNo").Text; }
		}

		protected static IEnumerable<Control> All(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		protected static Action<Form> Password(string password)
		{
			return f =>
			{
				Get<TextBox>(f, "txtPassword").Text = password;
				Get<Button>(f, "btnOK").PerformClick();
			};
		}

		/// <summary>
		/// Mono's file dialogs are forms: the path goes into the file name box
		/// </summary>
		protected static Action<Form> ChooseFile(string path, string button)
		{
			return f =>
			{
				All(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
				All(f).OfType<Button>().First(b => b.Text == button).PerformClick();
			};
		}

		/// <summary>
		/// Runs the action; each modal form that it opens is handed, in order, to the next answer.
		/// Returns the text of each message box (the caption of other forms) in that order.
		/// </summary>
		protected static List<string> Answering(Action action, params Action<Form>[] answers)
		{
			Queue<Action<Form>> pending = new Queue<Action<Form>>(answers);
			List<string> shown = new List<string>();
			Form last = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (modal == null || modal == last)
				{
					return;
				}
				last = modal;
				FieldInfo text = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				shown.Add(text == null ? modal.Text : (string)text.GetValue(modal));
				// One form too many is closed, so that the test fails instead of waiting
				modal.BeginInvoke(pending.Count > 0 ? pending.Dequeue() : f => f.DialogResult = DialogResult.Cancel, modal);
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			Assert.Empty(pending);
			Assert.Equal(answers.Length, shown.Count);
			return shown;
		}
	}
}
