/*
 * Show builds a private instance, fills in the prompt, title and default text, and runs it
 * modally. It copies out whether OK closed it and the final text before the form is disposed. OK,
 * also reached by Enter, runs the optional validator and closes only if the validator does not
 * cancel.
 */
using System;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// What InputBox.Show gives back: whether OK closed it, and the text typed.
	/// </summary>
	public class InputBoxResult
	{
		public bool OK;
		public string Text;
	}

	/// <summary>
	/// A dialog asking for one text; OK passes it to the validating handler, which may keep the
	/// dialog open with its message.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label labelPrompt;
		private FlatControls.FlatTextBox textInput;
		private FlatControls.FlatButton fcmdOK;
		private FlatControls.FlatButton fcmdStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Null means OK accepts any text.
		/// </summary>
		private InputBoxValidatingHandler _validating;

		private InputBox()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPrompt = new System.Windows.Forms.Label();
			this.textInput = new FlatControls.FlatTextBox();
			this.fcmdOK = new FlatControls.FlatButton();
			this.fcmdStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(8, 8);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(320, 16);
			this.labelPrompt.TabIndex = 0;
			// 
			// textInput
			// 
			this.textInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textInput.Location = new System.Drawing.Point(8, 28);
			this.textInput.Name = "textInput";
			this.textInput.Size = new System.Drawing.Size(320, 20);
			this.textInput.TabIndex = 1;
			// 
			// fcmdOK
			// 
			this.fcmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdOK.Location = new System.Drawing.Point(172, 56);
			this.fcmdOK.Name = "fcmdOK";
			this.fcmdOK.Size = new System.Drawing.Size(75, 24);
			this.fcmdOK.TabIndex = 2;
			this.fcmdOK.Text = "&OK";
			this.fcmdOK.Click += new System.EventHandler(this.fcmdOK_Click);
			// 
			// fcmdStorno
			// 
			this.fcmdStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fcmdStorno.Location = new System.Drawing.Point(253, 56);
			this.fcmdStorno.Name = "fcmdStorno";
			this.fcmdStorno.Size = new System.Drawing.Size(75, 24);
			this.fcmdStorno.TabIndex = 3;
			this.fcmdStorno.Text = "&Storno";
			this.fcmdStorno.Click += new System.EventHandler(this.fcmdStorno_Click);
			// 
			// InputBox
			// 
			this.AcceptButton = this.fcmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 88);
			this.Controls.Add(this.fcmdStorno);
			this.Controls.Add(this.fcmdOK);
			this.Controls.Add(this.textInput);
			this.Controls.Add(this.labelPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>Asks for a text under the prompt and title given, starting with the default text.</summary>
		public static InputBoxResult Show(string prompt, string title, string defaultText, InputBoxValidatingHandler validating)
		{
			InputBoxResult result = new InputBoxResult();
			using (InputBox box = new InputBox())
			{
				box.labelPrompt.Text = prompt;
				box.Text = title;
				box.textInput.Text = defaultText;
				box._validating = validating;
				// Closing by Storno or by the window's close box gives a result other than OK, yet
				// the text typed is still returned.
				result.OK = box.ShowDialog() == DialogResult.OK;
				result.Text = box.textInput.Text;
			}
			return result;
		}

		private void fcmdOK_Click(object sender, System.EventArgs e)
		{
			if (_validating != null)
			{
				InputBoxValidatingArgs args = new InputBoxValidatingArgs();
				args.Text = textInput.Text;
				_validating(this, args);
				if (args.Cancel)
				{
					// The validator's message is shown and the dialog stays open with the text as
					// typed.
					MessageBox.Show(args.Message, Text);
					return;
				}
			}
			// DialogResult is set before Close so that ShowDialog returns OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void fcmdStorno_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
