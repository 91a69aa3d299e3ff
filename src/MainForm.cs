/*
 * Collects file paths in a sorted list, through an open-file dialog or the list's context menu,
 * along with options for the fill method, pass count, size and deletion. The Shred click sizes the
 * two bars of a ProgressForm, then passes each path, the options and both bars to
 * Methods.ShredFile. All shredding runs inside that click handler on the UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraNex.NecroShredder
{
	/// <summary>
	/// Form of Necro Shredder
	/// </summary>
	public class MainForm : Form
	{		
		private System.Windows.Forms.Panel panelOperations;
		private System.Windows.Forms.Panel panelFiles;
		private System.Windows.Forms.Label labelFilesToShred;
		private System.Windows.Forms.ListBox listBoxFilesToShred;
		private System.Windows.Forms.Button buttonAddFile;
		private System.Windows.Forms.Button buttonRemoveFile;
		private System.Windows.Forms.GroupBox groupBoxShredMethod;
		private System.Windows.Forms.RadioButton radioButtonRandom;
		private System.Windows.Forms.RadioButton radioButton0s;
		private System.Windows.Forms.GroupBox groupBoxAdditionalOptions;
		private System.Windows.Forms.CheckBox checkBoxDeleteFile;
		private System.Windows.Forms.CheckBox checkBoxKeepSize;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Pass count: the minimum is 1 and the default is 5, and ReadOnly blocks typing, so the
		/// value changes only through the arrows.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownTimes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonShred;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ContextMenu contextMenuListBox;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItemRemove;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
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
			this.panelOperations = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownTimes = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxAdditionalOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxKeepSize = new System.Windows.Forms.CheckBox();
			this.checkBoxDeleteFile = new System.Windows.Forms.CheckBox();
			this.groupBoxShredMethod = new System.Windows.Forms.GroupBox();
			this.radioButton0s = new System.Windows.Forms.RadioButton();
			this.radioButtonRandom = new System.Windows.Forms.RadioButton();
			this.panelFiles = new System.Windows.Forms.Panel();
			this.buttonShred = new System.Windows.Forms.Button();
			this.buttonRemoveFile = new System.Windows.Forms.Button();
			this.buttonAddFile = new System.Windows.Forms.Button();
			this.listBoxFilesToShred = new System.Windows.Forms.ListBox();
			this.labelFilesToShred = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.contextMenuListBox = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemRemove = new System.Windows.Forms.MenuItem();
			this.panelOperations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimes)).BeginInit();
			this.groupBoxAdditionalOptions.SuspendLayout();
			this.groupBoxShredMethod.SuspendLayout();
			this.panelFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOperations
			// 
			this.panelOperations.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelOperations.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.label2,   
                                                                                          this.numericUpDownTimes,
                                                                                          this.label1,
                                                                                          this.groupBoxAdditionalOptions,
                                                                                          this.groupBoxShredMethod});
			this.panelOperations.Location = new System.Drawing.Point(384, 8);
			this.panelOperations.Name = "panelOperations";
			this.panelOperations.Size = new System.Drawing.Size(320, 232);
			this.panelOperations.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(128, 202);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "time(s)";
			// 
			// numericUpDownTimes
			// 
			this.numericUpDownTimes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.numericUpDownTimes.Location = new System.Drawing.Point(80, 200);
			this.numericUpDownTimes.Minimum = new System.Decimal(new int[] {
                                                                               1,
                                                                               0,
                                                                               0,
                                                                               0});
			this.numericUpDownTimes.Name = "numericUpDownTimes";
			this.numericUpDownTimes.ReadOnly = true;
			this.numericUpDownTimes.Size = new System.Drawing.Size(40, 20);
			this.numericUpDownTimes.TabIndex = 3;
			this.numericUpDownTimes.Value = new System.Decimal(new int[] {
                                                                             5,
                                                                             0,
                                                                             0,
                                                                             0});
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 202);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "Overwite ";
			// 
			// groupBoxAdditionalOptions
			// 
			this.groupBoxAdditionalOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                    this.checkBoxKeepSize,
                                                                                                    this.checkBoxDeleteFile});
			this.groupBoxAdditionalOptions.Location = new System.Drawing.Point(16, 112);
			this.groupBoxAdditionalOptions.Name = "groupBoxAdditionalOptions";
			this.groupBoxAdditionalOptions.Size = new System.Drawing.Size(288, 80);
			this.groupBoxAdditionalOptions.TabIndex = 1;
			this.groupBoxAdditionalOptions.TabStop = false;
			this.groupBoxAdditionalOptions.Text = "Additional Options";
			// 
			// checkBoxKeepSize
			// 
			this.checkBoxKeepSize.Checked = true;
			this.checkBoxKeepSize.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxKeepSize.Location = new System.Drawing.Point(24, 48);
			this.checkBoxKeepSize.Name = "checkBoxKeepSize";
			this.checkBoxKeepSize.Size = new System.Drawing.Size(208, 24);
			this.checkBoxKeepSize.TabIndex = 1;
			this.checkBoxKeepSize.Text = "&Keep current file size";
			// 
			// checkBoxDeleteFile
			// 
			this.checkBoxDeleteFile.Location = new System.Drawing.Point(24, 24);
			this.checkBoxDeleteFile.Name = "checkBoxDeleteFile";
			this.checkBoxDeleteFile.Size = new System.Drawing.Size(208, 24);
			this.checkBoxDeleteFile.TabIndex = 0;
			this.checkBoxDeleteFile.Text = "&Delete file after overwriting";
			// 
			// groupBoxShredMethod
			// 
			this.groupBoxShredMethod.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.radioButton0s,
                                                                                              this.radioButtonRandom});
			this.groupBoxShredMethod.Location = new System.Drawing.Point(16, 16);
			this.groupBoxShredMethod.Name = "groupBoxShredMethod";
			this.groupBoxShredMethod.Size = new System.Drawing.Size(288, 80);
			this.groupBoxShredMethod.TabIndex = 0;
			this.groupBoxShredMethod.TabStop = false;
			this.groupBoxShredMethod.Text = "Shred Method";
			// 
			// radioButton0s
			// 
			this.radioButton0s.Checked = true;
			this.radioButton0s.Location = new System.Drawing.Point(24, 48);
			this.radioButton0s.Name = "radioButton0s";
			this.radioButton0s.Size = new System.Drawing.Size(168, 24);
			this.radioButton0s.TabIndex = 1;
			this.radioButton0s.TabStop = true;
			this.radioButton0s.Text = "Overwrite with &0's (faster)";
			// 
			// radioButtonRandom
			// 
			this.radioButtonRandom.Location = new System.Drawing.Point(24, 24);
			this.radioButtonRandom.Name = "radioButtonRandom";
			this.radioButtonRandom.Size = new System.Drawing.Size(208, 24);
			this.radioButtonRandom.TabIndex = 0;
			this.radioButtonRandom.Text = "Overwrite with random &characters";
			// 
			// panelFiles
			// 
			this.panelFiles.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelFiles.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.buttonShred,
                                                                                     this.buttonRemoveFile,
                                                                                     this.buttonAddFile,
                                                                                     this.listBoxFilesToShred,
                                                                                     this.labelFilesToShred});
			this.panelFiles.Location = new System.Drawing.Point(8, 8);
			this.panelFiles.Name = "panelFiles";
			this.panelFiles.Size = new System.Drawing.Size(360, 232);
			this.panelFiles.TabIndex = 1;
			// 
			// buttonShred
			// 
			this.buttonShred.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonShred.Location = new System.Drawing.Point(8, 192);
			this.buttonShred.Name = "buttonShred";
			this.buttonShred.Size = new System.Drawing.Size(88, 23);
			this.buttonShred.TabIndex = 4;
			this.buttonShred.Text = "&Shred!";
			this.buttonShred.Click += new System.EventHandler(this.buttonShred_Click);
			// 
			// buttonRemoveFile
			// 
			this.buttonRemoveFile.Location = new System.Drawing.Point(8, 88);
			this.buttonRemoveFile.Name = "buttonRemoveFile";
			this.buttonRemoveFile.Size = new System.Drawing.Size(88, 23);
			this.buttonRemoveFile.TabIndex = 3;
			this.buttonRemoveFile.Text = "&Remove Files";
			this.buttonRemoveFile.Click += new System.EventHandler(this.buttonRemoveFile_Click);
			// 
			// buttonAddFile
			// 
			this.buttonAddFile.Location = new System.Drawing.Point(8, 48);
			this.buttonAddFile.Name = "buttonAddFile";
			this.buttonAddFile.Size = new System.Drawing.Size(88, 23);
			this.buttonAddFile.TabIndex = 2;
			this.buttonAddFile.Text = "&Add Files";
			this.buttonAddFile.Click += new System.EventHandler(this.buttonAddFile_Click);
			// 
			// listBoxFilesToShred
			// 
			this.listBoxFilesToShred.ContextMenu = this.contextMenuListBox;
			this.listBoxFilesToShred.HorizontalScrollbar = true;
			this.listBoxFilesToShred.Location = new System.Drawing.Point(104, 8);
			this.listBoxFilesToShred.Name = "listBoxFilesToShred";
			this.listBoxFilesToShred.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxFilesToShred.Size = new System.Drawing.Size(248, 212);
			this.listBoxFilesToShred.Sorted = true;
			this.listBoxFilesToShred.TabIndex = 1;
			// 
			// labelFilesToShred
			// 
			this.labelFilesToShred.Location = new System.Drawing.Point(16, 8);
			this.labelFilesToShred.Name = "labelFilesToShred";
			this.labelFilesToShred.Size = new System.Drawing.Size(80, 16);
			this.labelFilesToShred.TabIndex = 0;
			this.labelFilesToShred.Text = "Files to Shred:";
			// 
			// openFileDialog
			// 
			this.openFileDialog.AddExtension = false;
			this.openFileDialog.Filter = "All files|*.*";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = "Choose files to shred";
			// 
			// contextMenuListBox
			// 
			this.contextMenuListBox.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                               this.menuItemAdd,
                                                                                               this.menuItemRemove});
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.menuItemAdd.Text = "&Add files";
			this.menuItemAdd.Click += new System.EventHandler(this.buttonAddFile_Click);
			// 
			// menuItemRemove
			// 
			this.menuItemRemove.Index = 1;
			this.menuItemRemove.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.menuItemRemove.Text = "&Remove files";
			this.menuItemRemove.Click += new System.EventHandler(this.buttonRemoveFile_Click);
			// 
			// MainForm
			// 
			this.AcceptButton = this.buttonShred;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(720, 246);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelFiles,
                                                                          this.panelOperations});
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "NecroShredder";
			this.panelOperations.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimes)).EndInit();
			this.groupBoxAdditionalOptions.ResumeLayout(false);
			this.groupBoxShredMethod.ResumeLayout(false);
			this.panelFiles.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// [STAThread] above is needed for WinForms common dialogs such as the open-file
			// dialog.
			Application.Run(new MainForm());
		}

		// Event Handlers
		private void buttonAddFile_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Paths already in the list are skipped, so picking the same file twice adds it
				// once, and the sorted list does not keep the dialog's order.
				for(int i = 0; i < openFileDialog.FileNames.Length; i++)
					if(!listBoxFilesToShred.Items.Contains(openFileDialog.FileNames[i]))
						listBoxFilesToShred.Items.Add(openFileDialog.FileNames[i]);
			}
		}

		private void buttonRemoveFile_Click(object sender, System.EventArgs e)
		{
			// Removing an item also drops it from SelectedItems, so the loop keeps taking the
			// first selected entry until none remain.
			if(listBoxFilesToShred.SelectedItems.Count == 0)
				Methods.ShowError("No files selected!");
			else
				while(listBoxFilesToShred.SelectedItems.Count != 0)
					listBoxFilesToShred.Items.Remove(listBoxFilesToShred.SelectedItems[0]);
		}

		private void buttonShred_Click(object sender, System.EventArgs e)
		{
			if(listBoxFilesToShred.Items.Count == 0)
				Methods.ShowError("No files to shred");
			else
			{
				// Opening Progress form
				ProgressForm progressForm = new ProgressForm();
				progressForm.progressBarFile.Minimum = 0;
				// The per-file bar counts passes and the master bar counts every pass of every
				// file, so 5 passes over 3 files gives a maximum of 15.
				progressForm.progressBarFile.Maximum = (int)numericUpDownTimes.Value;
				progressForm.progressBarMaster.Minimum = 0;
				progressForm.progressBarMaster.Maximum = (int)numericUpDownTimes.Value * listBoxFilesToShred.Items.Count;
				
				progressForm.Show();

				foreach(object obj in listBoxFilesToShred.Items)
				{
					// Labels.																	 
					progressForm.labelCurrentFile.Text = "Current file: " + (string) obj;
					// The loop holds the message pump, so the labels are repainted by hand to show
					// the new file name.
					progressForm.labelCurrentFile.Update();
					progressForm.label2.Update();

					// Reset for each file, because ShredFile adds one per pass to both bars, or
					// the whole pass count at once when a file fails.
					progressForm.progressBarFile.Value = 0;

					Methods.ShredFile((string)obj, (int)numericUpDownTimes.Value, radioButtonRandom.Checked, 
						              checkBoxKeepSize.Checked, checkBoxDeleteFile.Checked, 
									  progressForm.progressBarFile, progressForm.progressBarMaster);
				}
				MessageBox.Show("Shredding complete", "NecroShredder Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
				progressForm.Close();
			}
		}
	}	
}
