/*
 * Dialog that downloads a server file to a chosen local path on a BackgroundWorker while showing
 * progress in KB. Window_Loaded wires the worker's handlers and starts it. DoWork copies the
 * server stream into a new local file in 32 KB reads and reports the running byte count;
 * ProgressChanged turns that count into the bar and label, and RunWorkerCompleted ends the run.
 * One button serves both phases: it asks the worker to cancel while the download runs and closes
 * the window once blnFinished is set.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.ServiceModel;
using Model;
using System.Diagnostics;

namespace Client.SystemSetting
{
	/// <summary>
	/// 下载文件
	/// </summary>
	public partial class VDownloadFile : Window
	{
		string _strSaveFileName;
		ViewFileInfo _objViewFileInfo;
		private BackgroundWorker objBackgroundWorker;
		/// <summary>
		/// Set only by RunWorkerCompleted; before that the button cancels, and after it the button
		/// closes.
		/// </summary>
		bool blnFinished = false;
		public VDownloadFile(string strSaveFileName, ViewFileInfo objViewFileInfo)
		{
			InitializeComponent();
			_strSaveFileName = strSaveFileName;
			_objViewFileInfo = objViewFileInfo;
			tbPath.Text = strSaveFileName;
			// intFileSize is in bytes, and progress values are bytes / 1024, so the bar and the labels
			// count in KB.
			tbTotalFileSize.Text = (objViewFileInfo.intFileSize / 1024.0).ToString("N");
			objProgressBar.Maximum = objViewFileInfo.intFileSize / 1024.0;
			objBackgroundWorker = new BackgroundWorker();

		}

		/// <summary>
		/// Running byte count, written by DoWork on the worker thread and read by
		/// RunWorkerCompleted for the final label.
		/// </summary>
		long lngTotalDownloadedByte = 0;
		void objBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			using Stream s = Gloabal.ApartmentServer.FileManage_GetStream(_objViewFileInfo.strFileName);
			// File.Create overwrites any existing file at the chosen path.
			using (FileStream fileWriter = File.Create(_strSaveFileName))
			{
				Byte[] buffer = new Byte[32768];
				lngTotalDownloadedByte = 0;
				int bytesRead;
				int intCount = 0;
				while ((bytesRead = s.Read(buffer, 0, buffer.Length)) > 0)
				{
					// Cancellation is checked after a read and before the write, so the chunk just
					// read is neither counted nor written.
					if (objBackgroundWorker.CancellationPending)
					{
						e.Cancel = true;
						break;
					}
					intCount++;
					lngTotalDownloadedByte += bytesRead;
					// Progress is reported every 100 reads; with full 32768-byte reads that is
					// every 3,276,800 bytes (3200 KB), so the UI updates far less often than the
					// loop runs.
					if (intCount % 100 == 0)
					{
						objBackgroundWorker.ReportProgress((int)lngTotalDownloadedByte);
					}
					fileWriter.Write(buffer, 0, bytesRead);
				}
			}
		}

		void objBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// ProgressPercentage here carries the byte count passed to ReportProgress, not a
			// percentage: 3,276,800 / 1024 = 3200 KB.
			double value = e.ProgressPercentage / 1024.0;
			objProgressBar.Value = value;
			tbDownloaded.Text = value.ToString("N");
		}

		/// <summary>
		/// Runs on completion and on cancel alike. Both fill the bar and switch the button to
		/// closing the window; a cancelled or failed download says so on the button instead.
		/// </summary>
		void objBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			objProgressBar.Value = objProgressBar.Maximum;
			blnFinished = true;
			// The label shows the bytes actually counted, which after a cancel can be less than
			// the full bar.
			double value = lngTotalDownloadedByte / 1024.0;
			tbDownloaded.Text = value.ToString("N");
			btnCancel.Content = e.Error != null ? "下载失败：" + e.Error.Message : e.Cancelled ? "下载已取消，关闭对话框" : "下载完成，关闭对话框";
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			if (blnFinished == false)
			{
				objBackgroundWorker.CancelAsync();
			}
			else
			{
				this.Close();
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Reporting and cancellation must be enabled before RunWorkerAsync; otherwise
			// ReportProgress and CancelAsync throw InvalidOperationException.
			objBackgroundWorker.WorkerReportsProgress = true;
			objBackgroundWorker.WorkerSupportsCancellation = true;
			objBackgroundWorker.DoWork += new DoWorkEventHandler(objBackgroundWorker_DoWork);
			objBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(objBackgroundWorker_ProgressChanged);
			objBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBackgroundWorker_RunWorkerCompleted);

			objBackgroundWorker.RunWorkerAsync();
		}

		private void linkOpenPath_Click(object sender, RoutedEventArgs e)
		{
			// On .NET a folder opens only through the shell (UseShellExecute).
			Process.Start(new ProcessStartInfo(System.IO.Path.GetDirectoryName(tbPath.Text)) { UseShellExecute = true });
		}

	}

}
