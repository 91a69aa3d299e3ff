/*
 * Overwrites one file in place a chosen number of times with random bytes or '0' characters, can
 * change its length, and can delete it afterwards. ShredFile first opens the file for writing only
 * to test access, and reports failures through ShowError. Each reported failure advances the given
 * bars by the full pass count and each finished pass by one, so the caller's master bar stays in
 * step.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace WelraNex.NecroShredder
{
	/// <summary>
	/// Methods class with all the overwriting methods
	/// </summary>
	public class Methods
	{
		public static void ShowError(string message)
		{
			MessageBox.Show(Form.ActiveForm, message, "NecroShredder Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShredFile(string path, int times, bool randomChars, bool keepSize, bool deleteFile, params ProgressBar[] progress)
		{
			// A missing file is reported and its passes are counted as done, so the batch goes on.
			if(File.Exists(path) == false)
			{
				ShowError("File does not exist: " + path);
				UpdateProgressBars(times, progress);
			}
			else
			{
				FileStream fileStream;

				try
				{fileStream = File.Open(path, FileMode.Append, FileAccess.Write);}
				catch(SecurityException)
				{
					ShowError("The program does not have the required permission to open the file: " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(ArgumentException)
				{
					ShowError("Invalid path: " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(PathTooLongException)
				{
					ShowError("Path is too long: " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(DirectoryNotFoundException)
				{
					ShowError("Directory not found for file " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(UnauthorizedAccessException)
				{
					ShowError("File is read-only or path specifies a directory: " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(FileNotFoundException)
				{
					ShowError("File not found: " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(NotSupportedException)
				{
					ShowError("Path contains a colon (:) in the middle of the string: " + path);
					UpdateProgressBars(times, progress);
					return;
				}
				catch(IOException)
				{
					ShowError("I/O Exception in file: " + path);
					UpdateProgressBars(times, progress);
					return;
				}

				// The stream only checked write access, so it is closed before the length is read
				// and before the passes reopen the file.
				fileStream.Close();

				// Getting current file length
				FileInfo fileInfo = new FileInfo(path);
				
				long currentFileLength = fileInfo.Length;

				if(keepSize == false)
				{
					// Increasing/Decreasing file length randomly by up to 50%
					Random r = new Random();
					// NextDouble is in [0,1), so the change runs from -L/2 to just under +L/2:
					// with L=1000, 0.8 gives 800-500=+300, a length of 1300, and 0.2 gives 700.
					currentFileLength += (long)(r.NextDouble() * currentFileLength) - currentFileLength / 2;
				}
				// A shrunk file is still overwritten over its old length before it is cut.
				long overwriteLength = Math.Max(fileInfo.Length, currentFileLength);

				// Overwriting!!
				Random chars = new Random();
				if(randomChars == true)
				{
					for(int i = 0; i < times; i++)
					{
						// Every pass writes in place from offset zero, then sets the chosen length.
						using(FileStream fs = fileInfo.Open(FileMode.Open, FileAccess.Write))
						{
							for(long j = 0; j < overwriteLength; j++)
								fs.WriteByte((byte)chars.Next(256));
							fs.SetLength(currentFileLength);
						}
						// Advances both the per-file bar and the master bar by one for each pass.
						UpdateProgressBars(1, progress);
					}
				}
				else
				{
					for(int i = 0; i < times; i++)
					{
						using(FileStream fs = fileInfo.Open(FileMode.Open, FileAccess.Write))
						{
							// Writes the digit character '0', not a zero byte.
							for(long j = 0; j < overwriteLength; j++)
								fs.WriteByte((byte)'0');
							fs.SetLength(currentFileLength);
						}
						UpdateProgressBars(1, progress);
					}
				}
				// Deletion happens only after all passes have run.
				if(deleteFile == true)
					File.Delete(path);
			}
		}

		private static void UpdateProgressBars(int val, ProgressBar[] progress)
		{
			// Adds the same amount to every bar passed in, here the per-file bar and the master
			// bar.
			for(int i = 0; i < progress.Length; i++)
				progress[i].Value += val;
		}
	}
}
