/*
 * Dialog that collects a new password and returns its hash through
 * frmCheckPassword.GetPasswordHash. GetNewPasswordHash stores the current hash in a field that
 * btnOK_Click reads. The dialog closes with OK only after the current password and the repetition
 * both check out, while Annulla closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Taltabex
{
	/// <summary>
	/// Cambio della password
	/// </summary>
	public class frmChangePassword : Form
	{
		private const string TITOLO = "Cambio password";

		private string _currentHash;

		private System.Windows.Forms.Label lblPasswordAttuale;
		private System.Windows.Forms.TextBox txtPasswordAttuale;
		private System.Windows.Forms.Label lblNuovaPassword;
		private System.Windows.Forms.TextBox txtNuovaPassword;
		private System.Windows.Forms.Label lblRipetiPassword;
		private System.Windows.Forms.TextBox txtRipetiPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnnulla;

		public frmChangePassword()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hash della nuova password, "" se il cambio è annullato; la password attuale non è chiesta se currentHash è ""
		/// </summary>
		public string GetNewPasswordHash(string currentHash)
		{
			this._currentHash = currentHash;
			// With no password set, the current password box is disabled and its content is
			// ignored.
			this.txtPasswordAttuale.Enabled = (currentHash != "");
			if (this.ShowDialog() != DialogResult.OK)
			{
				return "";
			}
			// An empty new password still yields a non-empty hash, the hash of "", so only
			// cancelling returns "".
			return frmCheckPassword.GetPasswordHash(this.txtNuovaPassword.Text);
		}

		#region Gestori degli eventi
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this._currentHash != "" && frmCheckPassword.GetPasswordHash(this.txtPasswordAttuale.Text) != this._currentHash)
			{
				MessageBox.Show("La password attuale non è corretta.", TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (this.txtNuovaPassword.Text != this.txtRipetiPassword.Text)
			{
				MessageBox.Show("La nuova password e la sua ripetizione non coincidono.", TITOLO, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Setting DialogResult closes the modal dialog; the early returns above leave it open
			// for another try.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region Codice generato dal Designer di Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPasswordAttuale = new System.Windows.Forms.Label();
			this.txtPasswordAttuale = new System.Windows.Forms.TextBox();
			this.lblNuovaPassword = new System.Windows.Forms.Label();
			this.txtNuovaPassword = new System.Windows.Forms.TextBox();
			this.lblRipetiPassword = new System.Windows.Forms.Label();
			this.txtRipetiPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPasswordAttuale
			// 
			this.lblPasswordAttuale.AutoSize = true;
			this.lblPasswordAttuale.Location = new System.Drawing.Point(12, 15);
			this.lblPasswordAttuale.Name = "lblPasswordAttuale";
			this.lblPasswordAttuale.TabIndex = 0;
			this.lblPasswordAttuale.Text = "Password attuale:";
			// 
			// txtPasswordAttuale
			// 
			this.txtPasswordAttuale.Location = new System.Drawing.Point(120, 12);
			this.txtPasswordAttuale.Name = "txtPasswordAttuale";
			this.txtPasswordAttuale.PasswordChar = '*';
			this.txtPasswordAttuale.Size = new System.Drawing.Size(180, 21);
			this.txtPasswordAttuale.TabIndex = 1;
			// 
			// lblNuovaPassword
			// 
			this.lblNuovaPassword.AutoSize = true;
			this.lblNuovaPassword.Location = new System.Drawing.Point(12, 45);
			this.lblNuovaPassword.Name = "lblNuovaPassword";
			this.lblNuovaPassword.TabIndex = 2;
			this.lblNuovaPassword.Text = "Nuova password:";
			// 
			// txtNuovaPassword
			// 
			this.txtNuovaPassword.Location = new System.Drawing.Point(120, 42);
			this.txtNuovaPassword.Name = "txtNuovaPassword";
			this.txtNuovaPassword.PasswordChar = '*';
			this.txtNuovaPassword.Size = new System.Drawing.Size(180, 21);
			this.txtNuovaPassword.TabIndex = 3;
			// 
			// lblRipetiPassword
			// 
			this.lblRipetiPassword.AutoSize = true;
			this.lblRipetiPassword.Location = new System.Drawing.Point(12, 75);
			this.lblRipetiPassword.Name = "lblRipetiPassword";
			this.lblRipetiPassword.TabIndex = 4;
			this.lblRipetiPassword.Text = "Ripeti password:";
			// 
			// txtRipetiPassword
			// 
			this.txtRipetiPassword.Location = new System.Drawing.Point(120, 72);
			this.txtRipetiPassword.Name = "txtRipetiPassword";
			this.txtRipetiPassword.PasswordChar = '*';
			this.txtRipetiPassword.Size = new System.Drawing.Size(180, 21);
			this.txtRipetiPassword.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(144, 105);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnAnnulla
			// 
			this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnnulla.Location = new System.Drawing.Point(225, 105);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new System.Drawing.Size(75, 25);
			this.btnAnnulla.TabIndex = 7;
			this.btnAnnulla.Text = "Annulla";
			this.btnAnnulla.UseVisualStyleBackColor = true;
			// 
			// frmChangePassword
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAnnulla;
			this.ClientSize = new System.Drawing.Size(312, 142);
			this.Controls.Add(this.lblPasswordAttuale);
			this.Controls.Add(this.txtPasswordAttuale);
			this.Controls.Add(this.lblNuovaPassword);
			this.Controls.Add(this.txtNuovaPassword);
			this.Controls.Add(this.lblRipetiPassword);
			this.Controls.Add(this.txtRipetiPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnnulla);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangePassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = TITOLO;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
