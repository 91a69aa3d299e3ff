/*
 * Defines the progress window that MainForm fills and shows while shredding: a label for the
 * current file and two bars, one for each file and one for the whole batch. The controls are
 * public fields so the caller sets their ranges, text and values directly.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraNex.NecroShredder
{
	/// <summary>
	/// Form for progress bars
	/// </summary>
	public class ProgressForm : Form
	{
		public System.Windows.Forms.Label labelCurrentFile;
		public System.Windows.Forms.ProgressBar progressBarFile;
		public System.Windows.Forms.ProgressBar progressBarMaster;
		/// <summary>
		/// Caption above the master bar, which MainForm repaints with Update during the loop.
		/// </summary>
		public System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProgressForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCurrentFile = new System.Windows.Forms.Label();
			this.progressBarFile = new System.Windows.Forms.ProgressBar();
			this.progressBarMaster = new System.Windows.Forms.ProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelCurrentFile
			// 
			this.labelCurrentFile.Location = new System.Drawing.Point(8, 16);
			this.labelCurrentFile.Name = "labelCurrentFile";
			this.labelCurrentFile.Size = new System.Drawing.Size(416, 40);
			this.labelCurrentFile.TabIndex = 0;
			this.labelCurrentFile.Text = "Current file:";
			this.labelCurrentFile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelCurrentFile.UseMnemonic = false;
			// 
			// progressBarFile
			// 
			this.progressBarFile.Location = new System.Drawing.Point(8, 64);
			this.progressBarFile.Name = "progressBarFile";
			this.progressBarFile.Size = new System.Drawing.Size(416, 23);
			this.progressBarFile.TabIndex = 1;
			// 
			// progressBarMaster
			// 
			this.progressBarMaster.Location = new System.Drawing.Point(8, 144);
			this.progressBarMaster.Name = "progressBarMaster";
			this.progressBarMaster.Size = new System.Drawing.Size(416, 23);
			this.progressBarMaster.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(416, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Master progress:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 176);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.label2,
                                                                          this.progressBarMaster,
                                                                          this.progressBarFile,
                                                                          this.labelCurrentFile});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Shredding in progress...";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
