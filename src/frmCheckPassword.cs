/*
 * Modal password prompt that compares the hash of the typed text with a stored hash. The static
 * GetPasswordHash is also used by frmChangePassword, so stored and checked hashes are built the
 * same way. OK and Annulla close the dialog through their DialogResult.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Taltabex
{
	/// <summary>
	/// Richiesta della password per le operazioni protette
	/// </summary>
	public class frmCheckPassword : Form
	{
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnulla;

		public frmCheckPassword()
		{
			InitializeComponent();
		}

		/// <summary>
		/// MD5 della password, come 32 cifre esadecimali minuscole
		/// </summary>
		public static string GetPasswordHash(string password)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
				// BitConverter gives pairs such as AB-CD; removing the dashes and lowering the
				// case turns the 16 bytes into 32 characters.
				return BitConverter.ToString(hash).Replace("-", "").ToLower();
			}
		}

		/// <summary>
		/// Chiede la password e la confronta con l'hash; senza password configurata (hash "") non chiede nulla
		/// </summary>
		public bool CheckPassword(string hash)
		{
			if (hash == "")
			{
				return true;
			}
			if (this.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			// The comparison is case-sensitive, so a stored hash must be in the lowercase form
			// produced by GetPasswordHash.
			return (GetPasswordHash(this.txtPassword.Text) == hash);
		}

		#region Codice generato dal Designer di Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 15);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.TabIndex = 0;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(84, 12);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(180, 21);
			this.txtPassword.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(108, 45);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnAnnulla
			// 
			this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnulla.Location = new System.Drawing.Point(189, 45);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new System.Drawing.Size(75, 25);
			this.btnAnnulla.TabIndex = 3;
			this.btnAnnulla.Text = "Annulla";
			this.btnAnnulla.UseVisualStyleBackColor = true;
			// 
			// frmCheckPassword
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAnnulla;
			this.ClientSize = new System.Drawing.Size(276, 82);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnulla);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCheckPassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
