/*
 * Event handlers for the result list's context menu, the tray icon and two timers. Menu items take
 * each selected row's path column, find the matching entry in result_list and pass its source or
 * destination path, or that path's folder, to exec_proc, or open the comparison form. Minimizing
 * swaps the window for a tray icon, and the tray handlers swap it back. One timer keeps the system
 * awake; the other repaints the status label and progress bar only when their update flags are
 * set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FileCompBackup
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Differs from ToolStripMenuItem_5_Click only in the false flag passed to all_chenge_proc.
		/// </summary>
		private void ToolStripMenuItem_4_Click(object sender, EventArgs e)
		{
			this.all_chenge_proc(BackupDefinitions.proc_kind.select_back, false);
		}

		private void ToolStripMenuItem_5_Click(object sender, EventArgs e)
		{
			this.all_chenge_proc(BackupDefinitions.proc_kind.select_back, true);
		}

		private void exec_proc(string cmd, string param)
		{
			JALSAZO_Common.common_file.command_exec(cmd, param);
		}

		/// <summary>
		/// Rows are matched to result_list by exact string equality between the path column and
		/// source_path, and only the first match is used. A missing path shows a message and moves
		/// on to the next row. An exception stops the whole loop, and path then holds the path
		/// being tried.
		/// </summary>
		private void ToolStripMenuItem_2_Click(object sender, EventArgs e)
		{
			string path = string.Empty;
			try
			{
				for (int i = 0; i < this.listView1.SelectedItems.Count; i++)
				{
					for (int j = 0; j < this.result_list.Count; j++)
					{
						if (this.result_list[j].source_path.Equals(this.listView1.SelectedItems[i].SubItems[(int)BackupDefinitions.column_index.path].Text))
						{
							path = this.result_list[j].source_path;
							if (Directory.Exists(path) || File.Exists(path))
							{
								this.exec_proc(path, string.Empty);
							}
							else
							{
								MessageBox.Show("「" + path + "」が見つかりませんでした。すでに削除させている可能性があります。", "実行エラー", MessageBoxButtons.OK);
							}
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("「" + path + "」にアクセスできません。すでに削除させている可能性があります。" + ex.Message, "実行エラー", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Opens the folder containing each selected row's source path, for example C:\a\b.txt
		/// gives C:\a. The row is looked up through match_result, and there is no existence check,
		/// so any failure goes to the catch.
		/// </summary>
		private void ToolStripMenuItem_3_Click(object sender, EventArgs e)
		{
			string path = string.Empty;
			try
			{
				for (int i = 0; i < this.listView1.SelectedItems.Count; i++)
				{
					path = this.result_list[this.match_result(this.listView1.SelectedItems[i].SubItems[(int)BackupDefinitions.column_index.path].Text)].source_path;
					path = Path.GetDirectoryName(path);
					this.exec_proc(path, string.Empty);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("「" + path + "」にアクセスできません。すでに削除させている可能性があります。" + ex.Message, "実行エラー", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Same as ToolStripMenuItem_2_Click except it opens dest_path. The row is still matched on
		/// source_path, because that is what the path column holds.
		/// </summary>
		private void ToolStripMenuItem_6_Click(object sender, EventArgs e)
		{
			string path = string.Empty;
			try
			{
				for (int i = 0; i < this.listView1.SelectedItems.Count; i++)
				{
					for (int j = 0; j < this.result_list.Count; j++)
					{
						if (this.result_list[j].source_path.Equals(this.listView1.SelectedItems[i].SubItems[(int)BackupDefinitions.column_index.path].Text))
						{
							path = this.result_list[j].dest_path;
							if (Directory.Exists(path) || File.Exists(path))
							{
								this.exec_proc(path, string.Empty);
							}
							else
							{
								MessageBox.Show("「" + path + "」が見つかりませんでした。すでに削除させている可能性があります。", "実行エラー", MessageBoxButtons.OK);
							}
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("「" + path + "」にアクセスできません。すでに削除させている可能性があります。" + ex.Message, "実行エラー", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Opens the folder of each selected row's destination path. As in
		/// ToolStripMenuItem_3_Click, the lookup goes through match_result and nothing checks that
		/// the folder exists first.
		/// </summary>
		private void ToolStripMenuItem_7_Click(object sender, EventArgs e)
		{
			string path = string.Empty;
			try
			{
				for (int i = 0; i < this.listView1.SelectedItems.Count; i++)
				{
					path = this.result_list[this.match_result(this.listView1.SelectedItems[i].SubItems[(int)BackupDefinitions.column_index.path].Text)].dest_path;
					path = Path.GetDirectoryName(path);
					this.exec_proc(path, string.Empty);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("「" + path + "」にアクセスできません。すでに削除させている可能性があります。" + ex.Message, "実行エラー", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Only the first selected row whose disp_kind is chengeFile or verifyFile is compared;
		/// other selected rows are ignored. The message appears only when no selected row
		/// qualifies.
		/// </summary>
		private void CompDispToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool comp_opened = false;
			foreach (ListViewItem listViewItem in this.listView1.SelectedItems)
			{
				int index = this.match_result(listViewItem.SubItems[(int)BackupDefinitions.column_index.path].Text);
				if (this.result_list[index].disp_kind == BackupDefinitions.disp_kind.chengeFile || this.result_list[index].disp_kind == BackupDefinitions.disp_kind.verifyFile)
				{
					this.FormFileCompOpenObj.Show();
					this.FormFileCompOpenObj.Activate();
					this.FormFileCompOpenObj.comp_disp(this.result_list[index].source_path, null, this.result_list[index].dest_path, null, false);
					comp_opened = true;
					break;
				}
			}
			if (!comp_opened)
			{
				MessageBox.Show("比較可能なファイルがありませんでした。", "比較実行エラー", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Brings up the comparison form without loading any paths into it.
		/// </summary>
		private void CompDesignationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.FormFileCompOpenObj.Show();
			this.FormFileCompOpenObj.Activate();
		}

		/// <summary>
		/// Double-click and the Enter key both route to the open-source-path handler, and only when
		/// something is selected.
		/// </summary>
		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			if (this.listView1.SelectedItems.Count == 0)
			{
				return;
			}
			this.ToolStripMenuItem_2_Click(sender, e);
		}

		private void listView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (Keys.Return != e.KeyCode)
			{
				return;
			}
			if (this.listView1.SelectedItems.Count == 0)
			{
				return;
			}
			this.ToolStripMenuItem_2_Click(sender, e);
		}

		private void Form1_Resize(object sender, EventArgs e)
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				// Minimizing hides the form and shows the tray icon; the resource name must match
				// the embedded icon or the stream load fails. The icon is loaded on the first
				// minimize only.
				base.Visible = false;
				if (this.notifyIcon1.Icon == null)
				{
					using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("FileCompBackup.Icon1.ico"))
					{
						this.notifyIcon1.Icon = new Icon(stream);
					}
				}
				this.notifyIcon1.Visible = true;
				return;
			}
			// Any state other than minimized restores the taskbar button and removes the tray
			// icon.
			base.ShowInTaskbar = true;
			this.notifyIcon1.Visible = false;
		}

		/// <summary>
		/// The tooltip is rebuilt on every mouse move, so while execute_flg is set it names the
		/// current operation, indexed by exec_kind into proc_kind_str.
		/// </summary>
		private void notifyIcon1_MouseMove(object sender, MouseEventArgs e)
		{
			string state_text = string.Empty;
			if (this.execute_flg)
			{
				state_text = "（" + BackupDefinitions.proc_kind_str[(int)Form1.exec_kind] + "中）";
			}
			this.notifyIcon1.Text = this.title_name + state_text;
		}

		private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
		{
			this.tasktray_for_disp();
		}

		private void DispToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.tasktray_for_disp();
		}

		private void tasktray_for_disp()
		{
			// Restoring only happens from minimized; otherwise the form is just made visible. The
			// state is set back before the form is shown: under Mono, showing a minimized form
			// raises Resize while it is still minimized, and Form1_Resize would hide it again.
			if (base.WindowState == FormWindowState.Minimized)
			{
				base.WindowState = FormWindowState.Normal;
				base.Visible = true;
				base.Activate();
				this.notifyIcon1.Visible = false;
			}
			// Reached in both branches, so a hidden form that is not minimized is simply shown and
			// the tray icon is left as it is.
			base.Visible = true;
		}

		private void EndToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The icon is taken out of the tray first: Mono's NotifyIcon stays marked visible when
			// disposed, and its finalizer then fails on the closed display at exit.
			this.notifyIcon1.Visible = false;
			base.Close();
		}

		/// <summary>
		/// Each tick asks Windows to reset the system idle timer, so the machine stays awake only
		/// while this timer is running.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			Form1.SetExecutionState(Form1.EXECUTION_STATE.ES_SYSTEM_REQUIRED);
		}

		/// <summary>
		/// Label and progress-bar changes made elsewhere set these flags, and repaints are then
		/// forced at most once per tick. Each flag is cleared after its repaint, so an unchanged
		/// control is not repainted.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (this.label4_update_flg)
			{
				this.label4.Update();
				this.label4_update_flg = false;
			}
			if (this.progress_update_flg)
			{
				this.progressBar1.Update();
				this.progress_update_flg = false;
			}
		}

		/// <summary>
		/// Disposes the designer's component container, which holds the form's timers and the tray
		/// icon.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
