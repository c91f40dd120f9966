/*
 * Loads a plain-text report file into a read-only text box and prints or previews it in landscape,
 * split into pages by line count. The path must be passed to set_DataReportFilePath before the
 * form loads, because the Load handler reads it. Print and Preview both call SelectAndSetupPrinter
 * first, which picks the text for the chosen range and resets the page counters. Each PrintPage
 * call then draws one page and removes that page's lines from bodyText, using GetBodyCharCount to
 * find where the page ends. After a print that returns without an exception, the report file is
 * deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using RalteNex;

namespace RalteNex
{
	/// <summary>
	/// Summary description for ReportView.
	/// </summary>
	public class ReportView : System.Windows.Forms.Form
	{
		public ReportView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The preview dialog shares printDocument, so a preview is drawn by the same PrintPage
			// handler and uses the same page state as a real print.
			printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();

			printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			printPreviewDialog.Document = this.printDocument;
			printPreviewDialog.Enabled = true;
			printPreviewDialog.Location = new System.Drawing.Point(247, 17);
			printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
			printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
			printPreviewDialog.Visible = false;

			// Printed text uses 6 point, smaller than the 8.25 point screen font, and PrintPage
			// takes its line height from this font.
			documentFont = new Font("Lucida Console", 6);
		
			// Set up a nice StringFormat object that specifies text trimming and
			// avoids setting text a character at a time.
			bodyFmt = new StringFormat();
			// With NoWrap, a line wider than the body is cut with an ellipsis rather than wrapped,
			// so each text line fills exactly one printed line. That matches how GetBodyCharCount
			// counts lines.
			bodyFmt.Trimming = StringTrimming.EllipsisCharacter;
			bodyFmt.FormatFlags = StringFormatFlags.NoWrap;
			
			headerFmt = new StringFormat();
			headerFmt.Alignment = StringAlignment.Near;
			headerFmt.LineAlignment = StringAlignment.Near;

			footerFmt = new StringFormat();
			footerFmt.Alignment = StringAlignment.Near;
			// Far line alignment puts the footer at the bottom of the same rectangle the header
			// uses.
			footerFmt.LineAlignment = StringAlignment.Far;

			printDialog.AllowSomePages = true;
			printDialog.AllowSelection = true;
			printDialog.PrintToFile = false;
			printDialog.ShowNetwork = true;
			printDialog.PrinterSettings.FromPage = 1;
			printDialog.PrinterSettings.ToPage = 99;

			// Margin values are in hundredths of an inch: 0.3 inch left and right, 0.5 inch top
			// and bottom.
			printDocument.DefaultPageSettings.Margins =  new System.Drawing.Printing.Margins(30,30,50,50);
			printDocument.DefaultPageSettings.Landscape = true;
		
			richTextBox.WordWrap = false;
			printPreview = false;

			formTitle = this.Text;
			footerText = "Page";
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
			this.pnlReportViewControl = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnPreviewReport = new System.Windows.Forms.Button();
			this.btnPrintReport = new System.Windows.Forms.Button();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.pnlReportViewControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlReportViewControl
			// 
			this.pnlReportViewControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pnlReportViewControl.Controls.Add(this.btnClose);
			this.pnlReportViewControl.Controls.Add(this.btnPreviewReport);
			this.pnlReportViewControl.Controls.Add(this.btnPrintReport);
			this.pnlReportViewControl.Location = new System.Drawing.Point(310, 4);
			this.pnlReportViewControl.Name = "pnlReportViewControl";
			this.pnlReportViewControl.Size = new System.Drawing.Size(272, 32);
			this.pnlReportViewControl.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(189, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPreviewReport
			// 
			this.btnPreviewReport.Location = new System.Drawing.Point(99, 4);
			this.btnPreviewReport.Name = "btnPreviewReport";
			this.btnPreviewReport.TabIndex = 1;
			this.btnPreviewReport.Text = "Preview";
			this.btnPreviewReport.Click += new System.EventHandler(this.btnPreviewReport_Click);
			// 
			// btnPrintReport
			// 
			this.btnPrintReport.Location = new System.Drawing.Point(9, 4);
			this.btnPrintReport.Name = "btnPrintReport";
			this.btnPrintReport.TabIndex = 0;
			this.btnPrintReport.Text = "Print";
			this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);
			// 
			// richTextBox
			// 
			this.richTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox.AutoWordSelection = true;
			this.richTextBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox.HideSelection = false;
			this.richTextBox.Location = new System.Drawing.Point(4, 36);
			this.richTextBox.MaxLength = 4194304;
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.ReadOnly = true;
			this.richTextBox.ShowSelectionMargin = true;
			this.richTextBox.Size = new System.Drawing.Size(884, 632);
			this.richTextBox.TabIndex = 1;
			this.richTextBox.Text = "";
			this.richTextBox.WordWrap = false;
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "Exams Data Report";
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.AllowSelection = true;
			this.printDialog.AllowSomePages = true;
			this.printDialog.Document = this.printDocument;
			// 
			// ReportView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(892, 673);
			this.Controls.Add(this.richTextBox);
			this.Controls.Add(this.pnlReportViewControl);
			this.Name = "ReportView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Exams Data Report";
			this.Load += new System.EventHandler(this.ReportView_Load);
			this.pnlReportViewControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		
		private void ReportView_Load(object sender, System.EventArgs e)
		{
				// Clear the richtextbox.
				this.richTextBox.Clear();

				// Load the file into the richtextbox.
				if (File.Exists(localDataReportFilePath))
				{
					this.richTextBox.LoadFile(localDataReportFilePath, RichTextBoxStreamType.PlainText);
					// formTitle is taken from the designer text before the path is appended, so
					// the header never contains the path.
					formTitle = this.Text;
					headerText = formTitle;
					this.Text = formTitle + " - " + localDataReportFilePath;
				}
				else
				{
					string sTemp;
					
					sTemp = this.Text;
					formTitle = sTemp;
					headerText = sTemp;
					this.Text = sTemp + " - " + "ERROR";

					// The error message becomes the report text, so printing now would print this
					// message.
					this.richTextBox.Text = "Exams Data Report File, " + localDataReportFilePath + " does not exist!";
				}
		}
		
		public void set_DataReportFilePath(string dataReportFilePath)
		{
			localDataReportFilePath = dataReportFilePath;
		}
		
		#region Event handling methods

		private void btnPrintReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Let user select the printer and page range
				if (SelectAndSetupPrinter() == DialogResult.OK)
				{
					// Print raises PrintPage repeatedly and returns when done. The file is only
					// deleted if no exception was thrown; any exception goes to the message box
					// instead.
					printDocument.Print();
					if (File.Exists(localDataReportFilePath))
						File.Delete(localDataReportFilePath);	// Delete the expiring file (after printing)
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnPreviewReport_Click(object sender, System.EventArgs e)
		{
			printPreview = true;
			if (SelectAndSetupPrinter() == DialogResult.OK)
			{
				try
				{
					printPreviewDialog.Text = headerText + " (Preview) - " + localDataReportFilePath;
					printPreviewDialog.Size = this.Size;
					printPreviewDialog.StartPosition = FormStartPosition.CenterParent;

					if (printPreviewDialog.ShowDialog(this) == DialogResult.OK)
					{
						printDocument.Print();
						if (File.Exists(localDataReportFilePath))
							File.Delete(localDataReportFilePath);	// Delete the expiring file (after printing)
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			// The flag is cleared whether the dialogs were accepted or cancelled.
			printPreview = false;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		private DialogResult SelectAndSetupPrinter()
		{
			DialogResult result;

			result = printDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				// For example, From 3 To 5 gives startPage 3 and pageCount 3. On cancel, bodyText
				// and the range keep their previous values.
				switch (printDialog.PrinterSettings.PrintRange)
				{
					case PrintRange.AllPages:
						bodyText = richTextBox.Text;
						startPage = 1;
						pageCount = printDialog.PrinterSettings.MaximumPage;
						break;
					case PrintRange.SomePages:
						bodyText = richTextBox.Text;
						startPage = printDialog.PrinterSettings.FromPage;
						pageCount = printDialog.PrinterSettings.ToPage + 1 - startPage;
						break;
					case PrintRange.Selection:
						bodyText = richTextBox.SelectedText;
						startPage = 1;
						pageCount = printDialog.PrinterSettings.MaximumPage;
						break;
				}
			}
			// The counters are reset even when the dialog is cancelled.
			pageCounter = 1;
			pageNumber = 1;
			printDocument.PrinterSettings = printDialog.PrinterSettings;

			return result;
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			int charCount;

			// Compute single line height.
			float lineHeight = documentFont.GetHeight(e.Graphics);

			// Adjust internal margins from standard margins.
			RectangleF headerLayoutRectangle = new RectangleF(0, 0, 0, 0);

			// When the clip starts left of zero, the margins are used as they are. Otherwise they
			// are shifted by half the unprintable border, for example (1100 - 1050) * 0.5 = 25 to
			// the left.
			if (e.Graphics.VisibleClipBounds.X < 0)
			{
				// Printing to fax using Microsoft Fax driver fails when using PageBounds.
				headerLayoutRectangle = new RectangleF((float)e.MarginBounds.Left, (float)e.MarginBounds.Top,
									(float)e.MarginBounds.Width, (float)e.MarginBounds.Height);
			}
			else
			{
				headerLayoutRectangle = new RectangleF((float)e.MarginBounds.Left - 
									   (e.PageBounds.Width - e.Graphics.VisibleClipBounds.Width) * 0.5f,
									   (float)e.MarginBounds.Top - 
									   (e.PageBounds.Height - e.Graphics.VisibleClipBounds.Height) * 0.5f,
									   (float)e.MarginBounds.Width, (float)e.MarginBounds.Height);
			}
			// A negative inflate removes two lines at the top and two at the bottom. With height
			// 750 and line height 10 this leaves 710, or 71 body lines.
			RectangleF bodyLayoutRectangle = RectangleF.Inflate(headerLayoutRectangle, 0, -2 * lineHeight);
			int linesPerPage = (int)Math.Floor(bodyLayoutRectangle.Height/lineHeight);
			// Snapping the height to whole lines stops a partial line from being drawn at the
			// bottom.
			bodyLayoutRectangle.Height = ((float)linesPerPage) * lineHeight;

			// Move ahead to start page.
			if (pageCounter < startPage)
			{
				// Skipped pages are removed without drawing. pageNumber stays at 1, so the first
				// printed page shows "Page 1".
				while (bodyText.Length > 0)
				{
					charCount = GetBodyCharCount(bodyText, linesPerPage);
					bodyText = bodyText.Substring(charCount);
					if (++pageCounter >= startPage) break;
				}
			}

			// An empty selection, or a start page past the end of the text, leaves nothing to
			// print, so the job is cancelled.
			if (bodyText.Length <= 0)
				e.Cancel = true;
			else
			{
				// Print the body.
				e.Graphics.DrawString(bodyText, documentFont, System.Drawing.Brushes.Black, 
					bodyLayoutRectangle, bodyFmt);

				// Print the header.
				e.Graphics.DrawString(headerText, documentFont, System.Drawing.Brushes.Black, 
					headerLayoutRectangle, headerFmt);

				// Print the footer.
				e.Graphics.DrawString(footerText + " " + pageNumber.ToString(), documentFont, 
						System.Drawing.Brushes.Black, headerLayoutRectangle, footerFmt);

				// Note that we assume the 1st line of bodyText is a header line that would ideally be rejoined with
				// its page on reprint.
				charCount = GetBodyCharCount(bodyText, linesPerPage);
				bodyText = bodyText.Substring(charCount);
				pageCounter++;
				pageNumber++;

				// For startPage 3 and pageCount 3, after page 5 pageCounter is 6, which is not
				// below 6, so printing stops.
				e.HasMorePages = (bodyText.Length > 0 && pageCounter < pageCount + startPage);

				// If this is a 1-page print preview, reset bodyText to start
				// over at the next preview print.
				if (!e.HasMorePages && printPreview)
				{
					// startPage and pageCount are kept, so the next preview or print repeats the
					// same range.
					switch (printDialog.PrinterSettings.PrintRange)
					{
						case PrintRange.AllPages:
							bodyText = richTextBox.Text;
							break;
						case PrintRange.SomePages:
							bodyText = richTextBox.Text;
							break;
						case PrintRange.Selection:
							bodyText = richTextBox.SelectedText;
							break;
					}
					pageCounter = 1;
					pageNumber = 1;
				}
			}
		}

		// Returns the number of characters making up the given number of lines,
		// or the whole text if it has fewer lines.
		private static int GetBodyCharCount(string bodyText, int lineCount)
		{
			// Each loop moves just past the next newline. For "a\nb\nc" with 2 lines, the count
			// goes 2 and then 4, leaving "c" for the next page.
			int charCount = 0;
			for (int line = 0; line < lineCount; line++)
			{
				charCount = bodyText.IndexOf('\n', charCount) + 1;
				// IndexOf returns -1 when no newline remains, and adding 1 gives 0, so the rest of
				// the text fits on this page.
				if (charCount == 0)
					return bodyText.Length;
			}
			return charCount;
		}

		private Font documentFont;
		private StringFormat bodyFmt, headerFmt, footerFmt;
		private String localDataReportFilePath;
		/// <summary>
		/// bodyText is consumed as pages print and is refilled from the text box by
		/// SelectAndSetupPrinter or by the preview reset.
		/// </summary>
		private String formTitle, headerText, bodyText, footerText;
		private bool printPreview;
		/// <summary>
		/// startPage and pageCount are set when the range is chosen. pageCounter counts pages
		/// including skipped ones, while pageNumber counts only printed pages.
		/// </summary>
		private int startPage, pageCount, pageCounter, pageNumber;

		private PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.Panel pnlReportViewControl;
		private System.Windows.Forms.Button btnPrintReport;
		private System.Windows.Forms.Button btnPreviewReport;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PrintDialog printDialog;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	}
}
