using System;
using System.Windows.Forms;

namespace Taltabex
{
	/// <summary>
	/// Avvio del programma
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new frmMain());
		}
	}
}
