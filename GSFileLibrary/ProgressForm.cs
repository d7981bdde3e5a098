/*
 * Shows two progress bars, each with a label under it, for a long task running on the UI thread.
 * MainInit and SubInit store each bar's maximum and message. MainProgress and SubProgress turn a
 * count into a percentage of that maximum and set the bar and text. They then repaint and pump
 * messages so the window stays drawn while the caller keeps working. Call the matching Init first:
 * with a maximum of 0, the percentage conversion throws.
 */
using System;
using System.Windows.Forms;

namespace GSFileLibrary
{
	/// <summary>
	/// Uses two progress bars to show the progess of a long running event.
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form, ProgressHandlerInf
	{
		private System.Windows.Forms.ProgressBar progressBarMain;
		private System.Windows.Forms.ProgressBar progressBarSub;
		private System.Windows.Forms.Label labelMainMessage;
		private System.Windows.Forms.Label labelSubMessage;
		private System.ComponentModel.IContainer components = null;

		private int maxMainProgress;
		private int maxSubProgress;

		//=========================================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned, so only base.Dispose releases the bars and labels.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		//=========================================================================================
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBarMain = new System.Windows.Forms.ProgressBar();
			this.progressBarSub = new System.Windows.Forms.ProgressBar();
			this.labelMainMessage = new System.Windows.Forms.Label();
			this.labelSubMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.progressBarMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarMain.Location = new System.Drawing.Point(12, 12);
			this.progressBarMain.Name = "progressBarMain";
			this.progressBarMain.Size = new System.Drawing.Size(391, 23);
			this.progressBarMain.Step = 1;
			this.progressBarMain.TabIndex = 0;
			this.progressBarMain.UseWaitCursor = true;
			this.progressBarSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarSub.Location = new System.Drawing.Point(12, 59);
			this.progressBarSub.Name = "progressBarSub";
			this.progressBarSub.Size = new System.Drawing.Size(391, 23);
			this.progressBarSub.Step = 1;
			this.progressBarSub.TabIndex = 1;
			this.progressBarSub.UseWaitCursor = true;
			this.labelMainMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelMainMessage.Location = new System.Drawing.Point(12, 38);
			this.labelMainMessage.Name = "labelMainMessage";
			this.labelMainMessage.Size = new System.Drawing.Size(391, 18);
			this.labelMainMessage.TabIndex = 2;
			this.labelMainMessage.Text = "MainMessage";
			this.labelMainMessage.UseWaitCursor = true;
			this.labelSubMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelSubMessage.Location = new System.Drawing.Point(12, 85);
			this.labelSubMessage.Name = "labelSubMessage";
			this.labelSubMessage.Size = new System.Drawing.Size(391, 18);
			this.labelSubMessage.TabIndex = 3;
			this.labelSubMessage.Text = "SubMessage";
			this.labelSubMessage.UseWaitCursor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(415, 109);
			this.Controls.Add(this.labelSubMessage);
			this.Controls.Add(this.labelMainMessage);
			this.Controls.Add(this.progressBarSub);
			this.Controls.Add(this.progressBarMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress...";
			this.UseWaitCursor = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressForm_FormClosing);
			this.Load += new System.EventHandler(this.ProgressForm_Load);
			this.ResumeLayout(false);
			ldr.ResourceLoader.load_resources(this);
		}
		#endregion

		//=========================================================================================
		/// <summary>
		/// Constructor
		/// </summary>
		public ProgressForm()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
		}

		//=========================================================================================
		private void ProgressForm_Load(object sender, System.EventArgs e)
		{
		}

		//=========================================================================================
		private int CalculatePercentage( int maxValue, int progressValue )
		{
			// Rounds to the nearest integer, with halves going to even: 1 of 3 gives 33, and 1 of
			// 8 gives 12 (from 12.5).
			return( Convert.ToInt32( ( ((double) progressValue) / ((double) maxValue) ) * 100.0 ) );
		}

		//=========================================================================================
		public void MainInit( int maxMainProgress, string message )
		{
			this.maxMainProgress = maxMainProgress;
			labelMainMessage.Text = message;
			this.Refresh();
			// DoEvents runs pending messages, so other handlers in the application can run before
			// this call returns.
			Application.DoEvents();
		}

		//=========================================================================================
		public void SubInit( long maxSubProgress, string message )
		{
			// Convert.ToInt32 throws for maxima above int.MaxValue.
			this.maxSubProgress = Convert.ToInt32( maxSubProgress );
			labelSubMessage.Text = message;
			this.Refresh();
			Application.DoEvents();
		}

		//=========================================================================================
		public void MainProgress( int mainProgress, string message )
		{
			// The bar keeps its default range of 0 to 100, so a progress value above the maximum
			// or below zero makes this assignment throw.
			progressBarMain.Value = CalculatePercentage( maxMainProgress, mainProgress );
			labelMainMessage.Text = message;
			this.Invalidate();
			this.Refresh();
			Application.DoEvents();
		}

		//=========================================================================================
		public void SubProgress( int subProgress, string message )
		{
			progressBarSub.Value = CalculatePercentage( maxSubProgress, subProgress );
			labelSubMessage.Text = message;
			this.Invalidate();
			this.Refresh();
			Application.DoEvents();
		}

		//=========================================================================================
		private void ProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Refuses closes reported as user closing, such as the title-bar button; other
			// reasons, such as Windows shutting down, pass through.
			if( e.CloseReason == CloseReason.UserClosing ) e.Cancel = true;
		}

	}
}
