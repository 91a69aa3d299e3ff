using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono is not thread-safe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelraNex.NecroShredder.Tests
{
	/// <summary>
	/// Answers the modal windows a test opens: the open-file dialog gets the next path and its
	/// Open button, a message box is closed and its text kept.
	/// </summary>
	class Answerer : IDisposable
	{
		public List<string> Messages = new List<string>();
		Queue<string> paths;
		HashSet<Form> seen = new HashSet<Form>();
		Timer timer = new Timer();

		public Answerer(params string[] paths)
		{
			this.paths = new Queue<string>(paths);
			timer.Interval = 100;
			timer.Tick += Tick;
			timer.Start();
		}

		void Tick(object sender, EventArgs e)
		{
			foreach(Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				// A window is answered from the tick after it is first seen, once it has settled.
				if(seen.Add(form))
					continue;
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				List<Control> all = All(form).ToList();
				ComboBox fileName = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				Button open = all.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
				if(text != null)
				{
					Messages.Add((string)text.GetValue(form));
					form.Close();
				}
				else if(fileName != null && open != null)
				{
					if(paths.Count == 0)
						form.Close();
					else
					{
						fileName.Text = paths.Dequeue();
						open.PerformClick();
					}
				}
			}
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach(Control c in parent.Controls)
			{
				yield return c;
				foreach(Control d in All(c))
					yield return d;
			}
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}

	public class MainFormTests : IDisposable
	{
		MainForm form = new MainForm();
		// Mono's file dialog deadlocks when it closes while making thumbnails of images in its
		// folder, so it opens in a folder of the test's own.
		string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

		public MainFormTests()
		{
			Get<OpenFileDialog>("openFileDialog").InitialDirectory = dir;
			form.Show();
		}

		public void Dispose()
		{
			form.Close();
			Directory.Delete(dir, true);
		}

		T Get<T>(string name)
		{
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		ListBox List { get { return Get<ListBox>("listBoxFilesToShred"); } }

		string TempFile(string content)
		{
			string path = Path.Combine(dir, Path.GetRandomFileName());
			File.WriteAllText(path, content);
			return path;
		}

		List<string> Click(string button, params string[] paths)
		{
			using(Answerer answerer = new Answerer(paths))
			{
				Get<Button>(button).PerformClick();
				return answerer.Messages;
			}
		}

		[Fact]
		public void AddListsChosenFileOnce()
		{
			string path = TempFile("a");
			Click("buttonAddFile", path);
			Assert.Equal(new object[] { path }, List.Items.Cast<object>());

			// The list's context menu adds through the same dialog.
			using(new Answerer(path))
				List.ContextMenu.MenuItems[0].PerformClick();
			Assert.Equal(new object[] { path }, List.Items.Cast<object>());
		}

		[Fact]
		public void RemoveTakesSelectedOrComplains()
		{
			List.Items.AddRange(new object[] { "/tmp/a", "/tmp/b" });
			List.SetSelected(0, true);
			Assert.Empty(Click("buttonRemoveFile"));
			Assert.Equal(new object[] { "/tmp/b" }, List.Items.Cast<object>());

			List.ClearSelected();
			Assert.Equal(new[] { "No files selected!" }, Click("buttonRemoveFile"));
			Assert.Equal(new object[] { "/tmp/b" }, List.Items.Cast<object>());
		}

		[Fact]
		public void ShredOverwritesThenDeletes()
		{
			string[] files = { TempFile("secret one"), TempFile("second secret text") };
			List.Items.AddRange(files);
			Get<RadioButton>("radioButton0s").Checked = true;
			Get<NumericUpDown>("numericUpDownTimes").Value = 3;
			Assert.Equal(new[] { "Shredding complete" }, Click("buttonShred"));
			Assert.Equal("0000000000", File.ReadAllText(files[0]));
			Assert.Equal(new string('0', 18), File.ReadAllText(files[1]));

			Get<RadioButton>("radioButtonRandom").Checked = true;
			Get<CheckBox>("checkBoxDeleteFile").Checked = true;
			Assert.Equal(new[] { "Shredding complete" }, Click("buttonShred"));
			Assert.False(File.Exists(files[0]) || File.Exists(files[1]));

			List.Items.Clear();
			Assert.Equal(new[] { "No files to shred" }, Click("buttonShred"));
		}

		[Fact]
		public void ShredFileRules()
		{
			string path = TempFile(new string('x', 1000));
			ProgressBar bar = new ProgressBar();
			using(Answerer answerer = new Answerer())
			{
				Methods.ShredFile(path, 2, true, false, false, bar);
				long length = new FileInfo(path).Length;
				Assert.InRange(length, 500, 1499);
				Assert.Empty(answerer.Messages);
				Assert.Equal(2, bar.Value);

				// A length past 2 GB no longer fits an int; a sparse file and no pass keep it quick.
				string big = TempFile("");
				using(FileStream fs = File.OpenWrite(big))
					fs.SetLength(3L << 30);
				Methods.ShredFile(big, 0, true, false, false, bar);

				Methods.ShredFile(path + ".missing", 3, true, true, false, bar);
				// A file held open by another stream cannot be opened for writing.
				using(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
					Methods.ShredFile(path, 4, true, true, false, bar);
				Assert.Equal(new[] { "File does not exist: " + path + ".missing", "I/O Exception in file: " + path }, answerer.Messages);
				Assert.Equal(9, bar.Value);
				Assert.Equal(length, new FileInfo(path).Length);
			}
		}
	}
}
