/*
 * Lets the user pick fire records parsed from a DataFile, moving rows between an Available list
 * and a Selected list, and then build a data report or run a load check on the picked rows. The
 * constructor fills the Available list through InitializeSelectionLists. The Add and Remove
 * methods copy rows between the two lists by column index, and each button handler then reselects
 * a row and calls UpdateUiControls so the buttons match the list counts. The report path turns the
 * Selected rows into key strings and ORs the report result into applicationStatus, which decides
 * whether the viewer opens. LoadData reads a connection line from a file, pings the data source
 * named in it, checks a role string and validates the import file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace RalteNex
{
	/// <summary>
	/// Summary description for FireForm.
	/// </summary>
	public class FireForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnDataReport;
		private System.Windows.Forms.Button btnLoadData;
		/// <summary>
		/// Every row in both lists has five columns in a fixed order: ID, name, date, time,
		/// location. Add, Remove and GetUniqueFireIdList read them by SubItems index 1 to 4, so the
		/// column order and row shape must stay the same in both lists.
		/// </summary>
		private System.Windows.Forms.ListView lvwAvailableItems;
		private System.Windows.Forms.ListView lvwSelectedItems;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnAddAll;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnRemoveAll;
		private System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.Label lblSelected;
		private System.Windows.Forms.ToolTip lvwAvailableItemsTooltip;
		private System.Windows.Forms.ToolTip lvwSelectedItemsTooltip;
		private System.Windows.Forms.ColumnHeader colHdrFireID;
		private System.Windows.Forms.ColumnHeader colHdrDate;
		private System.Windows.Forms.ColumnHeader colHdrTime;
		private System.Windows.Forms.ColumnHeader colHdrLocation;
		private System.Windows.Forms.ColumnHeader colHdrFireIDSel;
		private System.Windows.Forms.ColumnHeader colHdrDateSel;
		private System.Windows.Forms.ColumnHeader colHdrTimeSel;
		private System.Windows.Forms.ColumnHeader colHdrLocationSel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		FileStream traceLog;
		/// <summary>
		/// Set at the end of InitializeComponent to the full path of the executing assembly's first
		/// module, whose file version is then read.
		/// </summary>
		string applicationFullyQualifiedName;
		string applicationName;
		string applicationVersion;
		string compatibleDatabaseVersion;

		private string mainFormCaption;
		
		private StreamWriter swIWebCredientials;
		string userRolePrivs;
		
		private string dbVersion;
		private string dataFileVersion;
		private string collectorVersion;
		private string loaderVersion;
		private string xsdVersion;
		private string dbLoaderFilesPath;
		private string loadReportPath;
		private string dataReportPath;
		private string errorReportPath;
		private string importLogPath;
		private string traceLogPath;
		private string importDataPath;
		private string importDataFileCreatedBy;
		private string defaultImportPdrDataPath;
		private string defaultImportXmlDataPath;

		/// <summary>
		/// Filled by GetTnsName with the text between "Data Source=" and ";User Id=" in
		/// dbConnectionString, and passed to CheckForNetworkAccess.
		/// </summary>
		public string tnsnameDbCnn;
		/// <summary>
		/// GetIwebConnection resets this to a placeholder template on every call and replaces it
		/// only when the first line of the connection file passes its format check.
		/// </summary>
		private string dbConnectionString;
		
		private bool hasOracleClient;
		/// <summary>
		/// Set true in InitializeComponent. LoadData sets it false after a failed ping, and nothing
		/// shown sets it back, so the role check is skipped on every later load for the form's
		/// lifetime.
		/// </summary>
		private bool networkIsAlive;
		private bool userPrivilegesOk;

		/// <summary>
		/// The parent's text box. Status and error messages from the load, ping, role and import
		/// checks are appended here.
		/// </summary>
		TextBox outputWnd;
		/// <summary>
		/// Error codes ORed together. 99 marks a failed check. btnLoadData_Click resets it to 0
		/// before a load, but CreateDataReport only ORs into it, so report errors build up until
		/// the next load.
		/// </summary>
		int    applicationStatus;
		private System.Windows.Forms.ColumnHeader colHdrFireName;
		private System.Windows.Forms.ColumnHeader colHdrFireNameSel;
		
		/// <summary>
		/// Created in InitializeSelectionLists and rebuilt from the Selected list by
		/// GetUniqueFireIdList before each report. GetUniqueFireIdList calls Clear on it, so it
		/// must exist before any report is made.
		/// </summary>
		ArrayList arlUniqueFireIdList;

		public FireForm(TextBox parentOutputWindow, DataFile dataFile, string importFilePath)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Kept for CheckImportDataPath and CreateDataReport, which both read the same
				// file.
				importDataPath = importFilePath;

				TextBox outputWindow = new TextBox();
				outputWnd = parentOutputWindow;

				// Must run after InitializeComponent, because it fills the list views that
				// InitializeComponent creates.
				InitializeSelectionLists(dataFile);
			}
			catch
			{
				// If building the form or parsing the data fails, the partly built form releases
				// its components, and the exception is rethrown so the caller sees it.
				this.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Designer layout, followed by version setup. The version step takes the first module's
		/// file version and keeps the text before its last dot. If the version has no dot,
		/// LastIndexOf returns -1 and Substring throws, and the constructor then disposes the form
		/// and rethrows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDataReport = new System.Windows.Forms.Button();
			this.btnLoadData = new System.Windows.Forms.Button();
			this.lvwAvailableItems = new System.Windows.Forms.ListView();
			this.colHdrFireID = new System.Windows.Forms.ColumnHeader();
			this.colHdrFireName = new System.Windows.Forms.ColumnHeader();
			this.colHdrDate = new System.Windows.Forms.ColumnHeader();
			this.colHdrTime = new System.Windows.Forms.ColumnHeader();
			this.colHdrLocation = new System.Windows.Forms.ColumnHeader();
			this.lvwSelectedItems = new System.Windows.Forms.ListView();
			this.colHdrFireIDSel = new System.Windows.Forms.ColumnHeader();
			this.colHdrFireNameSel = new System.Windows.Forms.ColumnHeader();
			this.colHdrDateSel = new System.Windows.Forms.ColumnHeader();
			this.colHdrTimeSel = new System.Windows.Forms.ColumnHeader();
			this.colHdrLocationSel = new System.Windows.Forms.ColumnHeader();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnAddAll = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnRemoveAll = new System.Windows.Forms.Button();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.lblSelected = new System.Windows.Forms.Label();
			this.lvwAvailableItemsTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.lvwSelectedItemsTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(949, 38);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnDataReport
			// 
			this.btnDataReport.Location = new System.Drawing.Point(949, 70);
			this.btnDataReport.Name = "btnDataReport";
			this.btnDataReport.Size = new System.Drawing.Size(75, 23);
			this.btnDataReport.TabIndex = 1;
			this.btnDataReport.Text = "Data Report";
			this.btnDataReport.UseVisualStyleBackColor = true;
			this.btnDataReport.Click += new System.EventHandler(this.btnDataReport_Click);
			// 
			// btnLoadData
			// 
			this.btnLoadData.Location = new System.Drawing.Point(949, 99);
			this.btnLoadData.Name = "btnLoadData";
			this.btnLoadData.Size = new System.Drawing.Size(75, 23);
			this.btnLoadData.TabIndex = 2;
			this.btnLoadData.Text = "Load Data";
			this.btnLoadData.UseVisualStyleBackColor = true;
			this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
			// 
			// lvwAvailableItems
			// 
			this.lvwAvailableItems.Alignment = System.Windows.Forms.ListViewAlignment.Default;
			this.lvwAvailableItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdrFireID,
            this.colHdrFireName,
            this.colHdrDate,
            this.colHdrTime,
            this.colHdrLocation});
			this.lvwAvailableItems.FullRowSelect = true;
			this.lvwAvailableItems.GridLines = true;
			this.lvwAvailableItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwAvailableItems.HideSelection = false;
			this.lvwAvailableItems.LabelWrap = false;
			this.lvwAvailableItems.Location = new System.Drawing.Point(12, 24);
			this.lvwAvailableItems.Name = "lvwAvailableItems";
			this.lvwAvailableItems.ShowItemToolTips = true;
			this.lvwAvailableItems.Size = new System.Drawing.Size(433, 153);
			this.lvwAvailableItems.TabIndex = 4;
			this.lvwAvailableItemsTooltip.SetToolTip(this.lvwAvailableItems, "Fire Data available for load");
			this.lvwAvailableItems.UseCompatibleStateImageBehavior = false;
			this.lvwAvailableItems.View = System.Windows.Forms.View.Details;
			this.lvwAvailableItems.VirtualListSize = 10;
			// 
			// colHdrFireID
			// 
			this.colHdrFireID.Text = "FireID";
			this.colHdrFireID.Width = 150;
			// 
			// colHdrFireName
			// 
			this.colHdrFireName.Text = "FireName";
			this.colHdrFireName.Width = 150;
			// 
			// colHdrDate
			// 
			this.colHdrDate.Text = "Date";
			this.colHdrDate.Width = 80;
			// 
			// colHdrTime
			// 
			this.colHdrTime.Text = "Time";
			this.colHdrTime.Width = 40;
			// 
			// colHdrLocation
			// 
			this.colHdrLocation.Text = "Location";
			this.colHdrLocation.Width = 300;
			// 
			// lvwSelectedItems
			// 
			this.lvwSelectedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdrFireIDSel,
            this.colHdrFireNameSel,
            this.colHdrDateSel,
            this.colHdrTimeSel,
            this.colHdrLocationSel});
			this.lvwSelectedItems.FullRowSelect = true;
			this.lvwSelectedItems.GridLines = true;
			this.lvwSelectedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwSelectedItems.LabelWrap = false;
			this.lvwSelectedItems.Location = new System.Drawing.Point(510, 27);
			this.lvwSelectedItems.Name = "lvwSelectedItems";
			this.lvwSelectedItems.ShowItemToolTips = true;
			this.lvwSelectedItems.Size = new System.Drawing.Size(433, 153);
			this.lvwSelectedItems.TabIndex = 5;
			this.lvwSelectedItemsTooltip.SetToolTip(this.lvwSelectedItems, "Fire Data selected to load");
			this.lvwSelectedItems.UseCompatibleStateImageBehavior = false;
			this.lvwSelectedItems.View = System.Windows.Forms.View.Details;
			// 
			// colHdrFireIDSel
			// 
			this.colHdrFireIDSel.Text = "FireID";
			this.colHdrFireIDSel.Width = 150;
			// 
			// colHdrFireNameSel
			// 
			this.colHdrFireNameSel.Text = "FireName";
			this.colHdrFireNameSel.Width = 150;
			// 
			// colHdrDateSel
			// 
			this.colHdrDateSel.Text = "Date";
			this.colHdrDateSel.Width = 80;
			// 
			// colHdrTimeSel
			// 
			this.colHdrTimeSel.Text = "Time";
			this.colHdrTimeSel.Width = 40;
			// 
			// colHdrLocationSel
			// 
			this.colHdrLocationSel.Text = "Location";
			this.colHdrLocationSel.Width = 300;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(454, 39);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(50, 25);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = ">";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnAddAll
			// 
			this.btnAddAll.Location = new System.Drawing.Point(454, 68);
			this.btnAddAll.Name = "btnAddAll";
			this.btnAddAll.Size = new System.Drawing.Size(50, 25);
			this.btnAddAll.TabIndex = 6;
			this.btnAddAll.Text = ">>";
			this.btnAddAll.UseVisualStyleBackColor = true;
			this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(454, 97);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(50, 25);
			this.btnRemove.TabIndex = 7;
			this.btnRemove.Text = "<";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Location = new System.Drawing.Point(454, 127);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(50, 25);
			this.btnRemoveAll.TabIndex = 8;
			this.btnRemoveAll.Text = "<<";
			this.btnRemoveAll.UseVisualStyleBackColor = true;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// lblAvailable
			// 
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new System.Drawing.Point(12, 8);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(50, 13);
			this.lblAvailable.TabIndex = 9;
			this.lblAvailable.Text = "Available";
			// 
			// lblSelected
			// 
			this.lblSelected.AutoSize = true;
			this.lblSelected.Location = new System.Drawing.Point(507, 8);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new System.Drawing.Size(49, 13);
			this.lblSelected.TabIndex = 10;
			this.lblSelected.Text = "Selected";
			// 
			// FireForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1029, 228);
			this.Controls.Add(this.lblSelected);
			this.Controls.Add(this.lblAvailable);
			this.Controls.Add(this.btnRemoveAll);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAddAll);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lvwSelectedItems);
			this.Controls.Add(this.lvwAvailableItems);
			this.Controls.Add(this.btnLoadData);
			this.Controls.Add(this.btnDataReport);
			this.Controls.Add(this.btnClose);
			this.Name = "FireForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			this.Text = "FireForm";
			this.ResumeLayout(false);
			this.PerformLayout();

			networkIsAlive = true;

			string fullyQualifiedName = Assembly.GetExecutingAssembly().GetModules(false)[0].FullyQualifiedName;
			applicationFullyQualifiedName = fullyQualifiedName;
			string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(fullyQualifiedName).FileVersion;
			applicationVersion = version;
			int start = applicationVersion.LastIndexOf(".");
			compatibleDatabaseVersion = applicationVersion.Substring(0, start);
		}

		/// <summary>
		/// Splits on commas and keeps every piece, empty ones included. For example, "a,,b" gives
		/// three entries, and an empty string gives one empty entry.
		/// </summary>
		static ArrayList ExtractCsvSubStrings(string csvString)
		{
			char[] csvDelimiter = { ',' };
			string[] csvSubStrings = csvString.Split(csvDelimiter);

			ArrayList arListCsvSubStrings = new ArrayList();
			for (int j = 0; j < csvSubStrings.Length; ++j)
				arListCsvSubStrings.Add(csvSubStrings[j]);

			return arListCsvSubStrings;
		}

		/// <summary>
		/// Spaces separate fields, and '+' stands for a space inside a field. The order of the two
		/// replacements matters: "12 Big+Fire" becomes "12,Big+Fire" and then "12,Big Fire".
		/// Swapping them would turn the restored spaces into commas.
		/// </summary>
		static string ConvertSsvToCsv(string strSsv)
		{
			string strCSV = strSsv.Replace(" ", ",");
			strCSV = strCSV.Replace("+"," ");

			return strCSV;
		}
		/// <summary>
		/// Scans every information record and compares its first field with fireID. It returns the
		/// second field of the last matching record, or null if nothing matches. Any record with
		/// fewer than two fields throws when indexed.
		/// </summary>
		string  getFireName(DataFile dataFile, string fireID)
		{
			string fireName = null;
			int i;
			string strRecord;
			ArrayList arlParsedSubStrings;

			ArrayList arlSsv = new ArrayList();

			int recordCount = dataFile.arlFireInformation.Count;
			for (int j = 0; j < recordCount; ++j)
			{
				strRecord = dataFile.arlFireInformation[j].ToString();
				strRecord=ConvertSsvToCsv(strRecord);
				arlParsedSubStrings = ExtractCsvSubStrings(strRecord);
				if (arlParsedSubStrings[0].ToString() == fireID)
					fireName = arlParsedSubStrings[1].ToString();
			}
			return fireName;
		}
		
		/// <summary>
		/// Clears both lists, then fills Available in two passes. Information records give ID, name
		/// and three blank columns. Observation records give ID, a name looked up by ID, then
		/// fields 1 to 3 as date, time and location. An observation record needs at least four
		/// fields, or indexing throws.
		/// </summary>
		void InitializeSelectionLists(DataFile dataFile)
		{
			ArrayList arlSsv;
			arlUniqueFireIdList = new ArrayList();

			string strRecord;
			StringBuilder sbRecord = new StringBuilder();
			int sbLength;

			ArrayList arlParsedSubStrings = new ArrayList();
			
			lvwAvailableItems.Items.Clear();
			lvwSelectedItems.Items.Clear();

			int recordCount = dataFile.arlFireInformation.Count;
			for (int j = 0; j < recordCount; ++j)
			{
				strRecord = dataFile.arlFireInformation[j].ToString();
				strRecord=ConvertSsvToCsv(strRecord);
				arlParsedSubStrings = ExtractCsvSubStrings(strRecord);
				
				lvwAvailableItems.Items.Add (arlParsedSubStrings[0].ToString());
				int index = lvwAvailableItems.Items.Count - 1;
				lvwAvailableItems.Items[index].SubItems.Add(arlParsedSubStrings[1].ToString()); // Fire Name
				// Blank date, time and location keep every row at five columns for the copy code.
				// An empty date is also what GetUniqueFireIdList uses to tell an information row
				// apart.
				lvwAvailableItems.Items[index].SubItems.Add("");
				lvwAvailableItems.Items[index].SubItems.Add("");
				lvwAvailableItems.Items[index].SubItems.Add("");

			}
			int obsCount = dataFile.arlFireObservation.Count;
			for (int j = 0; j < obsCount; ++j)
			{
				strRecord = dataFile.arlFireObservation[j].ToString();
				strRecord=ConvertSsvToCsv(strRecord);
				arlParsedSubStrings = ExtractCsvSubStrings(strRecord);
				
				lvwAvailableItems.Items.Add (arlParsedSubStrings[0].ToString());
				int index = lvwAvailableItems.Items.Count - 1;
				// Each observation row rescans all information records. With 100 of each, that is
				// 100 × 100 = 10,000 record parses.
				lvwAvailableItems.Items[index].SubItems.Add(getFireName(dataFile, arlParsedSubStrings[0].ToString()));
				lvwAvailableItems.Items[index].SubItems.Add(arlParsedSubStrings[1].ToString());
				lvwAvailableItems.Items[index].SubItems.Add(arlParsedSubStrings[2].ToString());
				lvwAvailableItems.Items[index].SubItems.Add(arlParsedSubStrings[3].ToString());
			}
			lvwAvailableItems.Focus ();
			// Preselects the first row, so the first Add moves it.
			if (lvwAvailableItems.Items.Count > 0)
				lvwAvailableItems.TopItem.Selected = true;
			UpdateUiControls();
		}
		/// <summary>
		/// Drives the buttons only from the two list counts. Remove, Remove All and Data Report
		/// need a non-empty Selected list, and Add and Add All need a non-empty Available list.
		/// btnLoadData is set hidden in both branches.
		/// </summary>
		void UpdateUiControls()
		{
			if (lvwSelectedItems.Items.Count <= 0)
			{
				btnDataReport.Enabled = false;
				btnLoadData.Visible   = false;
				btnRemove.Enabled = false;
				btnRemoveAll.Enabled = false;
			}
			else if (lvwSelectedItems.Items.Count > 0)
			{
				btnDataReport.Enabled = true;
				btnLoadData.Visible   = false;
				btnRemove.Enabled = true;
				btnRemoveAll.Enabled = true;
			}
			if (lvwAvailableItems.Items.Count <= 0)
			{
				btnAdd.Enabled = false;
				btnAddAll.Enabled = false;
			}
			else if (lvwAvailableItems.Items.Count > 0)
			{
				btnAdd.Enabled = true;
				btnAddAll.Enabled = true;
			}
		}
		/// <summary>
		/// Starts from a placeholder template. If the main connection file is missing but its
		/// backup copy exists, the backup is copied into place first. The first line is accepted
		/// only if it starts with "Data Source=" and contains both "User Id=" and "Password=".
		/// Otherwise the file is deleted, so the next call restores it from the backup. An empty
		/// file leaves the template in place.
		/// </summary>
		void GetIwebConnection()
		{
			string filePath = @"C:\exams\DbLoaderFiles\DbCnnString.txt";
			string backupFilePath = @"C:\exams\DbLoaderFiles\SaveCopyDbCnnString.txt";
			dbConnectionString = "Data Source=@tnsname;User Id=@username;Password=@password";

			Exception credentialsError = null;
			string strLine = string.Empty;
			
			// The copy happens only when the main file is absent, so an existing main file is
			// never overwritten from the backup.
			if ( !File.Exists(filePath) && File.Exists(backupFilePath) )
				File.Copy(backupFilePath, filePath);
			
			if ( File.Exists (filePath) )
			{
				StreamReader srCredentials = new StreamReader(filePath);
				using (srCredentials)
				{
					if (srCredentials.Peek() >= 0)
					{
						strLine = srCredentials.ReadLine();
						if ( ( strLine.StartsWith("Data Source=") ) &&
							( strLine.IndexOf("User Id=") > 0 ) &&
							( strLine.IndexOf("Password=") > 0 ) )
						{
							dbConnectionString = strLine;
							bool hasIwebCredentials = true;
						}
						else
							File.Delete(filePath);
					}
				}
			}
			try
			{
			}
			catch(Exception ce)
			{
				credentialsError = ce;
				outputWnd.AppendText("Database login failed: " + credentialsError.Message + "\r\n");
				System.Diagnostics.Trace.WriteLine("Database login failed: " + credentialsError.Message);
			}
		}
		/// <summary>
		/// Takes the text after the 12-character "Data Source=" up to ";User Id=". For "Data
		/// Source=ABC;User Id=u;Password=p", start is 12 and ";User Id=" sits at 15, giving length
		/// 3 and "ABC". If ";User Id=" is missing or comes before the start, length is negative and
		/// Substring throws.
		/// </summary>
		void GetTnsName()
		{
			string str = dbConnectionString;
			
			int start = str.IndexOf("Data Source=") + 12;
			int length = str.IndexOf(";User Id=") - start;
			tnsnameDbCnn = str.Substring(start, length);
		}
		
		/// <summary>
		/// Runs the external ping tool hidden and returns its exit code, where 0 means reachable.
		/// Any exception while starting or waiting gives 999999. Any non-zero result is written to
		/// the trace and the output window.
		/// </summary>
		int CheckForNetworkAccess(string tnsname)
		{
			Process process;
			int result = -1;
			string proc = "CheckForNetworkAccess";

			result = 0;
			Trace.WriteLine("Checking for Network Connectivity...");

			try
			{
				process = new Process();
				process.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;
				process.StartInfo.FileName = @"tnsping.exe";
				// Existing quotes are stripped, then the name is wrapped in quotes and followed by
				// a count of 5. For example, ABC becomes "ABC" 5.
				tnsname = "\"" + tnsname.Replace("\"", "") + "\" 5";
				process.StartInfo.Arguments = tnsname;
				process.Start();
				// Waits in one-second steps until the tool exits, with no upper limit, so the
				// click that started the load does not return until then.
				while (process.HasExited == false)
				{
					bool exited = process.WaitForExit(1000);
				}

				result = process.ExitCode;
			}
			catch (Exception err)
			{
				Trace.WriteLine(proc + ":" + err.Message,this.ToString());
				result = 999999;
			}

			if (result != 0)
			{
				Trace.WriteLine("FSVeg Database is not accessible (Cannot ping Oracle Instance).");
				outputWnd.AppendText("FSVeg Database is not accessible (Cannot ping Oracle Instance)!\r\n");
			}

			return result;
		}
		/// <summary>
		/// Accepts the role string only if it equals one of three exact role names, echoing it in
		/// lower case. Any other value sets err to 9 and userPrivilegesOk to false, and prints
		/// guidance. An exception, such as from a null role string, is shown in a message box, and
		/// err stays 0.
		/// </summary>
		int GetDbConnection()
		{
			string str;
			int err = 0;

			try
			{
				ApplicationUtility appUtil = new ApplicationUtility();

				if (userRolePrivs.Equals("JALVELIN_WIZARD") || userRolePrivs.Equals("JALVELIN_SUMMARY") || userRolePrivs.Equals("JALVELIN_DATA_COLLECTOR"))
				{
					str = null;
					str = "Your FSVeg Role: " + userRolePrivs.ToLower() + "\r\n";
					outputWnd.AppendText(str);
					Trace.WriteLine(str);
				}
				else
				{
					err = 9;
					userPrivilegesOk = false;
					string msg = "Data cannot be loaded into FSVeg. This could be caused because:\r\n" +
							"• your user id does not have Oracle privileges\r\n" +
							"• or you do not have Stand Examiner privileges in FSVeg.\r\n\r\n" +
							"See your system administrator to solve these problems.\r\n";
					outputWnd.AppendText(msg + "\r\n");
					Trace.WriteLine("Insufficient user privileges.");
					Trace.WriteLine(msg);
				}
			}
			catch (Exception err1)
			{
				MessageBox.Show(err1.Message);
				Trace.WriteLine("ERROR: " + err1.Message, this.ToString());
			}

			return err;
		}

		/// <summary>
		/// Returns 0 or 99. The checks run in order: empty path, missing file, file of 10,000 bytes
		/// or less, then extension. .pdr, .cse and .im files need "Exams" on their first line, .xml
		/// files need an XML 1.0 declaration on their first line, and any other extension fails.
		/// Extensions are compared case-sensitively, so ".PDR" fails. Any failure is shown in a
		/// message box and written to the output window.
		/// </summary>
		int CheckImportDataPath()
		{
			string str = null;
			int err = 0;
			str = null;

			if (importDataPath.Length == 0)
			{
				str = "The required PDR File specification has not been provided!";
				err = 99;
			}
			else if (!File.Exists(importDataPath))
			{
				str = "The conversion file requested,  \"" + importDataPath + "\",  could not be found!";

				Trace.WriteLine(str, this.ToString());
				err = 99;
			}
			else if (File.Exists(importDataPath) == true)
			{
				FileInfo fi = new FileInfo(importDataPath);
				if (fi.Length > 10000)
				{
					if (fi.Extension.Equals(".pdr") || fi.Extension.Equals(".cse")||fi.Extension.Equals(".im"))
					{
						StreamReader srIWebCredential = new StreamReader(importDataPath);
						using(srIWebCredential)
						{
							try
							{
								if (srIWebCredential.Peek() >= 0)
								{
									string strLine = srIWebCredential.ReadLine();
									if (strLine.IndexOf("Exams") < 0)
									{
										str = importDataPath + " is not a valid PDR File!";
										Trace.WriteLine(str, this.ToString());
										err = (int)99;
									}
								}
							}
							catch (Exception ce)
							{
								string str1 = ce.Message + this.ToString();
								Trace.WriteLine(str1);
								// With err still 0, OR-ing with 99 gives 99, the same code as the
								// other failures.
								err = err | 99;
							}
						}
					}
					else if(fi.Extension.Equals(".xml"))
					{
						StreamReader srIWebCredential = new StreamReader(importDataPath);
						using(srIWebCredential)
						{
							try
							{
								if (srIWebCredential.Peek() >= 0)
								{
									string strLine = srIWebCredential.ReadLine();
									if (strLine.IndexOf("<?xml version=\"1.0\"") < 0)
									{
										str = importDataPath + " is not a valid XML File!";
										Trace.WriteLine(str, this.ToString());
										err = (int)99;
									}
								}
							}
							catch (Exception ce)
							{
								string str1 = ce.Message + this.ToString();
								Trace.WriteLine(str1);
								err = err | 99;
							}
						}
					}
					else
					{
						str = importDataPath + " is not a valid PDR or XML File!";

						Trace.WriteLine(str, this.ToString());
						err = 99;
					}
				}
				else
				{
					str = importDataPath + " is not a valid PDR or XML File!";

					Trace.WriteLine(str, this.ToString());
					err = 99;
				}
			}

			if (err != 0)
			{
				MessageBox.Show(str + "\n\n" +
					"Please close this application and ensure the ExamsPC Application is installed and\n"+
					"setup properly with data entered and saved for at least one Setting.",
					"Data Upload",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				
				Trace.WriteLine(str, this.ToString());
				outputWnd.AppendText(str + "\r\n");
			}

			return err;
		}
		int CheckDatabaseVersion()
		{
			string reponseDbVersion = string.Empty;
			string reponseApplicationVersion = string.Empty;
			string response = string.Empty;

			return 0;
		}
		/// <summary>
		/// The order of the first steps matters: GetIwebConnection must set dbConnectionString
		/// before GetTnsName parses it. The ping runs next, and the role check runs only while
		/// networkIsAlive is true. These steps run even when nothing is selected. With a selection,
		/// the import file is checked, a pass or fail message is written, and both lists are
		/// cleared either way. Without a selection, a warning is shown and 0 is returned.
		/// </summary>
		int LoadData()
		{
			int err = 0;

			GetIwebConnection();
			GetTnsName();
			
			if (CheckForNetworkAccess(tnsnameDbCnn) != 0)
				networkIsAlive = false;

			if (networkIsAlive == true)
				GetDbConnection();

			if (lvwSelectedItems.Items.Count > 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				err = CheckImportDataPath();

				if (err != 0)
				{
					outputWnd.AppendText("\r\nLoading Fire forms into FSVeg Failed.\r\n");
					Trace.WriteLine("\r\nLoading into FSVeg Failed.");
					outputWnd.AppendText("Errors were encountered");
				}
				else
				{
					outputWnd.AppendText("\r\nLoading Fire forms into FSVeg Complete.\r\n");
					Trace.WriteLine("\r\nLoading Fire forms into FSVeg Complete.");
					outputWnd.AppendText("Successful");
				}
				lvwAvailableItems.Items.Clear();
				lvwSelectedItems.Items.Clear();
				UpdateUiControls ();
				Cursor.Current = Cursors.Default;
			}
			else
			{
				MessageBox.Show("No Settings have been selected for load.\n\n" +
					"Please select at least one Setting from the\n" +
					"Available list before attempting load.",
					"Load Data",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return err;
		}

		/// <summary>
		/// Appends rows to the end of Selected. With no selection it moves the first Available row,
		/// with one selection it moves that row, and with several it moves each selected row.
		/// </summary>
		void Add()
		{
			if ( lvwAvailableItems.Items.Count > 0 )
			{
				int time;
				int loc;
				int date;
				int id;
				int index;

				int itemsCount = lvwAvailableItems.SelectedIndices.Count;
				if (itemsCount == 0)
				{
					string itemID = lvwAvailableItems.Items[0].Text;
					string itemName = lvwAvailableItems.Items[0].SubItems[1].Text;
					string itemDate = lvwAvailableItems.Items[0].SubItems[2].Text;
					string itemTime = lvwAvailableItems.Items[0].SubItems[3].Text;
					string itemLoc = lvwAvailableItems.Items[0].SubItems[4].Text;

					lvwSelectedItems.Items.Add(itemID);
					index = lvwSelectedItems.Items.Count - 1;

					lvwSelectedItems.Items[index].SubItems.Add(itemName);
					lvwSelectedItems.Items[index].SubItems.Add(itemDate);
					lvwSelectedItems.Items[index].SubItems.Add(itemTime);
					lvwSelectedItems.Items[index].SubItems.Add(itemLoc);

					lvwAvailableItems.Items.RemoveAt(0);
				}
				else if (itemsCount == 1)
				{
					id = lvwAvailableItems.SelectedIndices[0];
					string itemID = lvwAvailableItems.Items[id].Text;
					string itemName = lvwAvailableItems.Items[id].SubItems[1].Text;
					string itemDate = lvwAvailableItems.Items[id].SubItems[2].Text;
					string itemTime = lvwAvailableItems.Items[id].SubItems[3].Text;
					string itemLoc = lvwAvailableItems.Items[id].SubItems[4].Text;

					lvwSelectedItems.Items.Add(itemID);
					index = lvwSelectedItems.Items.Count - 1;

					lvwSelectedItems.Items[index].SubItems.Add(itemName);
					lvwSelectedItems.Items[index].SubItems.Add(itemDate);
					lvwSelectedItems.Items[index].SubItems.Add(itemTime);
					lvwSelectedItems.Items[index].SubItems.Add(itemLoc);
					lvwAvailableItems.Items.RemoveAt(id);
				}
				else if (itemsCount > 1)
				{
					// Always takes the first remaining selected index. RemoveAt shifts the later
					// rows up and drops the moved row from SelectedIndices, so the loop ends once
					// every selected row has moved.
					while (lvwAvailableItems.SelectedIndices.Count > 0)
					{
						id = lvwAvailableItems.SelectedIndices[0];
						string itemID = lvwAvailableItems.Items[id].Text;
						string itemName = lvwAvailableItems.Items[id].SubItems[1].Text;
						string itemDate = lvwAvailableItems.Items[id].SubItems[2].Text;
						string itemTime = lvwAvailableItems.Items[id].SubItems[3].Text;
						string itemLoc = lvwAvailableItems.Items[id].SubItems[4].Text;

						lvwSelectedItems.Items.Add(itemID);
						index = lvwSelectedItems.Items.Count - 1;

						lvwSelectedItems.Items[index].SubItems.Add(itemName);
						lvwSelectedItems.Items[index].SubItems.Add(itemDate);
						lvwSelectedItems.Items[index].SubItems.Add(itemTime);
						lvwSelectedItems.Items[index].SubItems.Add(itemLoc);
						lvwAvailableItems.Items.RemoveAt(id);
					}
				}
			}
		}
		/// <summary>
		/// Moves row 0 until Available is empty, so Selected receives the rows in their original
		/// order.
		/// </summary>
		void AddAll()
		{
			if (( lvwAvailableItems.Items.Count > 0 ) && (lvwAvailableItems.Items.Count > 0))
			{
				while(lvwAvailableItems.Items.Count > 0)
				{
					int s;
					int id = 0;
					string itemID = lvwAvailableItems.Items[id].Text;
					string itemName = lvwAvailableItems.Items[id].SubItems[1].Text;
					string itemDate = lvwAvailableItems.Items[id].SubItems[2].Text;
					string itemTime = lvwAvailableItems.Items[id].SubItems[3].Text;
					string itemLoc = lvwAvailableItems.Items[id].SubItems[4].Text;

					lvwSelectedItems.Items.Add(itemID);
					s = lvwSelectedItems.Items.Count - 1;

					lvwSelectedItems.Items[s].SubItems.Add(itemName);
					lvwSelectedItems.Items[s].SubItems.Add(itemDate);
					lvwSelectedItems.Items[s].SubItems.Add(itemTime);
					lvwSelectedItems.Items[s].SubItems.Add(itemLoc);

					lvwAvailableItems.Items.RemoveAt(id);
				}
			}
		}
		/// <summary>
		/// Mirrors Add in the other direction. Rows go back to the end of Available, not to their
		/// former positions.
		/// </summary>
		void Remove()
		{
			if (lvwSelectedItems.Items.Count > 0)
			{
				int time;
				int loc;
				int date;
				int id;
				int index;

				int selectedCount = lvwSelectedItems.SelectedIndices.Count;

				if (selectedCount == 0)
				{
					lvwSelectedItems.Items[0].Selected = true;
					int i = 0;
					string itemID = lvwSelectedItems.Items[0].Text;
					string itemName = lvwSelectedItems.Items[0].SubItems[1].Text;
					string itemDate = lvwSelectedItems.Items[0].SubItems[2].Text;
					string itemTime = lvwSelectedItems.Items[0].SubItems[3].Text;
					string itemLoc = lvwSelectedItems.Items[0].SubItems[4].Text;

					lvwAvailableItems.Items.Add(itemID);
					index = lvwAvailableItems.Items.Count-1;
					lvwAvailableItems.Items[index].SubItems.Add(itemName);
					lvwAvailableItems.Items[index].SubItems.Add(itemDate);
					lvwAvailableItems.Items[index].SubItems.Add(itemTime);
					lvwAvailableItems.Items[index].SubItems.Add(itemLoc);

					lvwSelectedItems.Items.RemoveAt(0);
				}
				else if (selectedCount == 1)
				{
					id = lvwSelectedItems.SelectedIndices[0];
					string itemID = lvwSelectedItems.Items[id].Text;
					string itemName = lvwSelectedItems.Items[id].SubItems[1].Text;
					string itemDate = lvwSelectedItems.Items[id].SubItems[2].Text;
					string itemTime = lvwSelectedItems.Items[id].SubItems[3].Text;
					string itemLoc = lvwSelectedItems.Items[id].SubItems[4].Text;

					lvwAvailableItems.Items.Add(itemID);
					index = lvwAvailableItems.Items.Count-1;
					lvwAvailableItems.Items[index].SubItems.Add(itemName);
					lvwAvailableItems.Items[index].SubItems.Add(itemDate);
					lvwAvailableItems.Items[index].SubItems.Add(itemTime);
					lvwAvailableItems.Items[index].SubItems.Add(itemLoc);
					lvwSelectedItems.Items.RemoveAt(id);
				}
				else if (selectedCount > 1)
				{
					while (lvwSelectedItems.SelectedIndices.Count > 0)
					{
						id = lvwSelectedItems.SelectedIndices[0];
						string itemID = lvwSelectedItems.Items[id].Text;
						string itemName = lvwSelectedItems.Items[id].SubItems[1].Text;
						string itemDate = lvwSelectedItems.Items[id].SubItems[2].Text;
						string itemTime = lvwSelectedItems.Items[id].SubItems[3].Text;
						string itemLoc = lvwSelectedItems.Items[id].SubItems[4].Text;

						lvwAvailableItems.Items.Add(itemID);
						index = lvwAvailableItems.Items.Count-1;
						lvwAvailableItems.Items[index].SubItems.Add(itemName);
						lvwAvailableItems.Items[index].SubItems.Add(itemDate);
						lvwAvailableItems.Items[index].SubItems.Add(itemTime);
						lvwAvailableItems.Items[index].SubItems.Add(itemLoc);

						lvwSelectedItems.Items.RemoveAt(id);
					}
				}
			}
		}
		/// <summary>
		/// Moves Selected row 0 until that list is empty. The local names differ from Add's, but
		/// the columns copied are the same five positions.
		/// </summary>
		void RemoveAll()
		{
			if ((lvwSelectedItems.Items.Count > 0) && (lvwSelectedItems.Items.Count > 0))
			{
				while(lvwSelectedItems.Items.Count > 0)
				{
					int s;
					int id = 0;
					string itemID = lvwSelectedItems.Items[id].Text;
					string itemDescrip = lvwSelectedItems.Items[id].SubItems[1].Text;
					string itemCategory = lvwSelectedItems.Items[id].SubItems[2].Text;
					string itemVariant = lvwSelectedItems.Items[id].SubItems[3].Text;
					string itemGeoLoc = lvwSelectedItems.Items[id].SubItems[4].Text;

					lvwAvailableItems.Items.Add(itemID);
					s = lvwAvailableItems.Items.Count - 1;
					lvwAvailableItems.Items[s].SubItems.Add(itemDescrip);
					lvwAvailableItems.Items[s].SubItems.Add(itemCategory);
					lvwAvailableItems.Items[s].SubItems.Add(itemVariant);
					lvwAvailableItems.Items[s].SubItems.Add(itemGeoLoc);
					lvwSelectedItems.Items.RemoveAt(id);
				}
			}
		}

		/// <summary>
		/// Builds one key per Selected row. A row with an empty date column, as information rows
		/// have, gives just its ID. Any other row gives ID, date, time and location joined by
		/// underscores: "F7", "d1", "t1", "L" becomes "F7_d1_t1_L". Two identical rows give the
		/// same key twice.
		/// </summary>
		void GetUniqueFireIdList()
		{
			arlUniqueFireIdList.Clear();
			int id;
			if (lvwSelectedItems.Items.Count > 0)
			{
				for (int k = 0; k < lvwSelectedItems.Items.Count; ++k)
				{
					string uniqueFireId;
					if (lvwSelectedItems.Items[k].SubItems[2].Text == "")
					{
						uniqueFireId = String.Concat(lvwSelectedItems.Items[k].Text);
					}
					else
					{
						uniqueFireId = String.Concat
						(lvwSelectedItems.Items[k].Text, "_", 
						lvwSelectedItems.Items[k].SubItems[2].Text, "_",
						lvwSelectedItems.Items[k].SubItems[3].Text, "_",
						lvwSelectedItems.Items[k].SubItems[4].Text);
					}
					arlUniqueFireIdList.Add(uniqueFireId);
				}
			}
		}
		
		/// <summary>
		/// Builds the keys from the current Selection, then asks DataReportManager to write a fire
		/// report from the import file to a fixed report path. The manager writes to the same
		/// output window. The result is ORed into applicationStatus, which btnDataReport_Click then
		/// checks.
		/// </summary>
		int CreateDataReport()
		{
			int err;

			DisableControls();
			GetUniqueFireIdList();

			ExamsDataReport.DataReportManager dataReportManager = new ExamsDataReport.DataReportManager(outputWnd);
			string path = @"C:\exams\DbLoaderFiles\FireData_drpt.txt";
			dataReportPath = path;
			err = dataReportManager.CreateFireReport(importDataPath, path, arlUniqueFireIdList);
			applicationStatus = applicationStatus | err;
			EnableControls();
			return err;
		}
		
		void ResetControls()
		{
			btnDataReport.Text = "Load Report";
			btnDataReport.ForeColor = Color.Black;
			btnDataReport.BackColor = SystemColors.Control;
			btnDataReport.Focus();
		}
		/// <summary>
		/// Sets the report button's caption to "Load Report", restores its default colors and gives
		/// it focus. Both the report and load handlers call this first.
		/// </summary>
		void DisableControls()
		{
			btnDataReport.Text = "Load Report";
			btnDataReport.ForeColor = Color.Black;
			btnDataReport.BackColor = SystemColors.Control;
			btnDataReport.Focus();
		}
		/// <summary>
		/// Exceptions from focusing or relabeling are traced and not rethrown, so a failure here
		/// does not abort the report or load that called it.
		/// </summary>
		void EnableControls()
		{
			try
			{
				btnDataReport.Focus();
				btnDataReport.Text = "Load Report";
			}
			catch (Exception err1)
			{
				Trace.WriteLine("FireForm::EnableControls - " + err1.Message.ToString());
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Remembers the first selected index before moving rows, then selects the row now at that
		/// position, so repeated clicks walk down the list. If that index is past the end, the row
		/// before it is chosen. For example, with 5 rows and row 4 selected, 4 rows remain, 4 is
		/// not less than 4, so row 3 is selected. When Available becomes empty, focus moves to
		/// Selected's top row.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			int selIndex = 0;
			if (lvwAvailableItems.Items.Count > 0)
			{
				if (lvwAvailableItems.SelectedItems.Count > 0)
					selIndex = lvwAvailableItems.SelectedIndices[0];
				else
					selIndex = 0;
			}
			Add();
			int itemsCount = lvwAvailableItems.Items.Count;
			if (itemsCount > 0)
			{
				lvwAvailableItems.Focus();
				if (selIndex < itemsCount)
					lvwAvailableItems.Items[selIndex].Selected = true;
				else
					lvwAvailableItems.Items[(selIndex-1)].Selected = true;
			}
			else if (lvwSelectedItems.Items.Count > 0)
			{
				lvwSelectedItems.Focus ();
				lvwSelectedItems.TopItem.Selected = true;
			}
			UpdateUiControls();
		}
		
		/// <summary>
		/// After moving everything, focuses Selected and selects its top row.
		/// </summary>
		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			AddAll();
			if (lvwSelectedItems.Items.Count > 0)
			{
				lvwSelectedItems.Focus ();
				lvwSelectedItems.TopItem.Selected = true;
			}
			UpdateUiControls();
		}

		/// <summary>
		/// Mirrors btnAdd_Click for the Selected list. When Selected becomes empty, focus moves to
		/// Available's top row.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			int selIndex = 0;
			if (lvwSelectedItems.Items.Count > 0)
			{
				if (lvwSelectedItems.SelectedItems.Count > 0)
					selIndex = lvwSelectedItems.SelectedIndices[0];
				else
					selIndex = 0;
			}
			Remove();
			int itemsCount = lvwSelectedItems.Items.Count;
			if (itemsCount > 0)
			{
				lvwSelectedItems.Focus();
				if (selIndex < itemsCount)
					lvwSelectedItems.Items[selIndex].Selected = true;
				else
					lvwSelectedItems.Items[(selIndex-1)].Selected = true;
			}
			else if (lvwAvailableItems.Items.Count > 0)
			{
				lvwAvailableItems.Focus ();
				lvwAvailableItems.TopItem.Selected = true;
			}
			UpdateUiControls();
		}

		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			RemoveAll();
			if (lvwAvailableItems.Items.Count > 0)
			{
				lvwAvailableItems.Focus ();
				lvwAvailableItems.TopItem.Selected = true;
			}
			UpdateUiControls();
		}

		/// <summary>
		/// The viewer opens only when the report file exists and applicationStatus is not exactly
		/// 99. The path is made absolute first and stored back. With no file and any other status,
		/// an information box explains. With a status of exactly 99, neither the viewer nor the box
		/// is shown.
		/// </summary>
		private void btnDataReport_Click(object sender, System.EventArgs e)
		{
			CreateDataReport();

			if (File.Exists(dataReportPath) && applicationStatus != 99)
			{
				ReportView rptView = new ReportView();
				string path = Path.GetFullPath(dataReportPath);
				dataReportPath = path;
				rptView.DataReportFilePath = path;
				rptView.ShowDialog();
			}
			else if (applicationStatus != 99)
			{
				MessageBox.Show("The Data Report is not yet available for viewing!\n\n" +
					"The report will not be available if unexpected application\n"+
					"errors occurred during startup or data conversion.\n\n" +
					"Startup, data conversion, progress, and other application\n" +
					"information can be viewed in the application's event\n" +
					"display window.",
					"View Data Report",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The status is reset before the load, so errors from earlier reports do not carry into
		/// the load result.
		/// </summary>
		private void btnLoadData_Click(object sender, System.EventArgs e)
		{
			DisableControls();
			applicationStatus = 0;
			applicationStatus = applicationStatus | LoadData();
			EnableControls();
		}

		/// <summary>
		/// Disposes the designer container, which owns both tooltips. base.Dispose runs in the
		/// finally block, so it still runs if that step throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

	}
}
