/*
 * Lists fire records parsed from a DataFile in an Available list view, lets the user move rows to
 * a Selected list, and on Load Data connects to Oracle and hands the selected fire keys to
 * DbLoadManager. The load path runs in a fixed order: GetIwebConnection builds dbConnectionString
 * from a cached file or an NRMClient login, GetTnsName cuts the data source out of it,
 * CheckForNetworkAccess pings that name with tnsping, GetDbConnection opens the connection and
 * checks the user's role, then CheckImportDataPath and CheckDatabaseVersion run before the load.
 * The report path builds the same key list with GetUniqueFireIdList and has DataReportManager
 * write a text file that ReportView displays. The fields dbConnectionString, dbConnection,
 * tnsnameDbCnn, arlUniqueFireIdList and applicationStatus carry state between these steps.
 * Defining TRACE here keeps this file's Trace.WriteLine calls compiled in whatever the build
 * settings are.
 */
#define TRACE

using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Oracle.DataAccess.Client;
using System.Collections.Generic;
using ExamsDataReport;
using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;

namespace RalteNex
{
	/// <summary>
	/// Class: FireForm.
	/// Handles loading Plot data selections from the selected Settings file.
	/// User selected criteria are used to limit selection of Plot records to 
	/// be loaded from the selected Settings file.  This class also gets the 
	/// database connection to the Iweb 'ofile' database.
	/// </summary>
	public class FireForm : System.Windows.Forms.Form
	{
		#region Class FirmForm Declarations

		FileStream traceLog;

		string applicationFullyQualifiedName = "";
		string fullyQualifiedName = "";
		string applicationName = "";

		string applicationVersion = "";
		string compatibleDatabaseVersion = "";

		string mainFormCaption = "";
		string userRolePrivs = "";
		string dbVersion;
		string dataFileVersion;
		string collectorVersion = "";
		string loaderVersion;
		string xsdVersion = "";

		string dbLoaderFilesPath = "";
		string loadReportPath = "";
		string dataReportPath = "";
		string errorReportPath = "";
		string importLogPath = "";
		string traceLogPath = "";
		string importDataPath;
		string importDataFileCreatedBy;
		string defaultImportPdrDataPath = "";
		string defaultImportXmlDataPath = "";

		/// <summary>
		/// Data source name taken from dbConnectionString by GetTnsName; it is the argument that
		/// CheckForNetworkAccess passes to tnsping.
		/// </summary>
		public string tnsnameDbCnn;

		string dbConnectionString;
		
		/// <summary>
		/// Created in GetIwebConnection, opened in GetDbConnection; LoadData and
		/// CheckDatabaseVersion go by its State rather than by return codes.
		/// </summary>
		OracleConnection dbConnection;

		bool hasOracleClient = false;
		/// <summary>
		/// Set true in the constructor and only cleared by a failed tnsping in LoadData; while it
		/// is false, GetDbConnection is skipped and the load ends with error 9 because the
		/// connection stays closed.
		/// </summary>
		bool networkIsAlive = false;
		bool userPrivilegesOk = false;

		/// <summary>
		/// Writer used once per login to save the protected connection string to the cache file; it
		/// is closed right after the single line is written.
		/// </summary>
		StreamWriter swIWebCredientials;

		private System.Windows.Forms.TextBox outputWnd;

		/// <summary>
		/// Error codes are ORed into this; btnDataReport_Click compares it with 99 to decide
		/// whether to show the report.
		/// </summary>
		int applicationStatus = 0;

		#endregion

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Keys of the rows in the Selected list, rebuilt by GetUniqueFireIdList before each load
		/// or report and passed to the load and report managers.
		/// </summary>
		ArrayList arlUniqueFireIdList;

		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnDataReport;
		private System.Windows.Forms.Button btnLoadData;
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
		private System.Windows.Forms.ColumnHeader colHdrFireName;
		private System.Windows.Forms.ColumnHeader colHdrFireNameSel;
		private System.ComponentModel.IContainer components;

		public FireForm(TextBox parentOutputWindow, DataFile dataFile, string importFilePath)
		{
			// Any failure while building the form disposes it and rethrows, so the caller gets the
			// exception and never a half-initialized form.
			try
			{
				//
				// in Windows Form Designer structure
				//
				InitializeComponent();
				this.networkIsAlive = true;
				//
				// Initialize version and connection values.
				// Get application version and connections strings
				// imitated from WinLoader.cs version information cod initializer
				//
				string moduleFQName = (System.Reflection.Assembly.GetExecutingAssembly().GetModules())[0].FullyQualifiedName;
				this.applicationFullyQualifiedName = moduleFQName;
				string myApplicationVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(moduleFQName).FileVersion;
				this.applicationVersion = myApplicationVersion;
				this.compatibleDatabaseVersion = applicationVersion.Substring(0, myApplicationVersion.LastIndexOf("."));
				this.importDataPath = importFilePath;

				TextBox outputWindow = new System.Windows.Forms.TextBox();
				// The parent's text box is shared, not copied: every status and error message from
				// this form and from the load and report managers is appended there.
				outputWnd = parentOutputWindow;

				//
				// Initialize lvwSelections ListViews with Available and Selected items
				//
				InitializeSelectionLists(dataFile);
			}
			catch
			{
				//
				// Perform Cleanup as necessary
				//
				this.Dispose(true);
				throw;
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the two tooltips, so disposing it releases them together with the
			// form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.btnDataReport.Location = new System.Drawing.Point(949, 99);
			this.btnDataReport.Name = "btnDataReport";
			this.btnDataReport.Size = new System.Drawing.Size(75, 23);
			this.btnDataReport.TabIndex = 1;
			this.btnDataReport.Text = "Data Report";
			this.btnDataReport.UseVisualStyleBackColor = true;
			this.btnDataReport.Click += new System.EventHandler(this.btnDataReport_Click);
			this.btnDataReport.Visible = false;
			// 
			// btnLoadData
			// 
			this.btnLoadData.Location = new System.Drawing.Point(949, 70);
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
			this.Text = "FireForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region FireForm Methods (comma-delimited string parsing and conversions)

		/// <summary>
		/// Extract delimited sub strings from comma-delimited string.
		/// </summary>
		/// <param name="csvString">Input delimited string</param>
		/// <returns>arrayList[n - 1]:  Output sub strings</returns>
		static ArrayList ExtractCsvSubStrings(string csvString)
		{
			// Split keeps empty fields and does no trimming, so "a,,b" yields three entries "a",
			// "" and "b"; callers index fields by position and rely on this.
			string[] substrings = csvString.Split(new char[] { ',' });
			ArrayList returnArrayList = new ArrayList();
			int j = 0;
			// Copies each piece in order into an ArrayList, the type the rest of the form indexes
			// into.
			while (j < substrings.Length)
			{
				returnArrayList.Add(substrings[j]);
				++j;
			}

			return returnArrayList;
		}
		/// <summary>
		///  Change the space delimited string to a comma delimited one.
		///  Note: If a space exists within a comma delimited sring make 
		///	 sure that you change the space to something other than a comma
		///	 before you change the space delimiter to a comma delimiter (il, cook -> il<CM> cook -> il,<CM>cook).
		///	'CM'.  Then change the 'CM's back to comma after the space delimiters are changed to commas.
		///	 i.e., il<CM> cook -> il<CM>,<CM>cook -> il, cook).
		/// </summary>
		/// <param name="strSsv">Input space delimited string</param>
		/// <returns>Output comma delimited string</returns>
		private static String ConvertSsvToCsv(String strSsv)
		{
			// Every space becomes a field separator first; a "+" inside a value stands for a real
			// space and is only restored at the end.
			String strTemp = strSsv.Replace(" ", ",");
			if (strSsv.IndexOf(", ,") != -1)
			{
				strSsv.Replace(", ,", ",,");				
			}
			// Worked through: "F12 Big+Creek" becomes "F12,Big+Creek" and then "F12,Big Creek",
			// which ExtractCsvSubStrings splits into "F12" and "Big Creek".
			return strTemp.Replace("+", " ");
		}
		/// <summary>
		/// Extracts fireName from DataFile.arlFireInformation (list of FireInformation records)
		/// </summary>
		/// <param name="dataFile">parsed data file</param>
		/// <param name="fireID">FireID associated with fireName</param>
		/// <returns>fireName</returns>
		private string getFireName(DataFile dataFile, string fireID)
		{
			//-- Special dataStructures
			String recDataSsv;
			String recDataCsv;
			ArrayList fieldArrayList = new ArrayList();

			String fireName = null;

			int nFireInfo;
			string delimitedData;
			ArrayList dataValues;
			int i;

			// Re-parses every fire information record on each call; field 0 is the fire ID and
			// field 1 the name.
			nFireInfo = dataFile.arlFireInformation.Count;
			for (i = 0; i < nFireInfo; ++i)
			{
				delimitedData = dataFile.arlFireInformation[i].ToString();
				delimitedData = ConvertSsvToCsv(delimitedData);
				dataValues = ExtractCsvSubStrings(delimitedData);
				// Exact, case-sensitive match on the ID; if several records match the last one
				// wins, and if none match the result stays null.
				if (dataValues[0].ToString() == fireID)
				{
					fireName = dataValues[1].ToString();
				}
			}

			return fireName;
		}
		#endregion

		#region FormFire Methods

		/// <summary>
		/// Initialize the lvwSelections list views with the available fire records.
		/// </summary>
		private void InitializeSelectionLists(DataFile dataFile)
		{
			// A fresh key list for each DataFile; GetUniqueFireIdList later clears and refills it.
			arlUniqueFireIdList = new ArrayList();

			StringBuilder sBuilder = new StringBuilder();

			//-- Special dataStructures
			ArrayList recDataArray = new ArrayList();

			// Both lists start empty, so every row shown comes from this DataFile.
			this.lvwAvailableItems.Items.Clear();
			this.lvwSelectedItems.Items.Clear();
			
			//-- Fire Record (2001)
			int nFireRecs;
			string recDataSsv;
			string recDataCsv;

			ArrayList dataValues;
			ArrayList fieldArrayList;

			int i;
			int j;
			int k;

			string fireID;
			string fireName;
			string dataDate;
			string dataTime;
			string dataLocation;

			//-- Fire Info record (2002)
			nFireRecs = dataFile.arlFireInformation.Count;
			// Each fire information record gives one row holding only ID and name; the date, time
			// and location columns are left blank.
			for (i = 0; i < nFireRecs; ++i)
			{
				recDataSsv = dataFile.arlFireInformation[i].ToString();
				recDataCsv = ConvertSsvToCsv(recDataSsv);
				dataValues = ExtractCsvSubStrings(recDataCsv);

				fireID = dataValues[0].ToString();		// fire ID
				fireName = dataValues[1].ToString();	// fire Name

				lvwAvailableItems.Items.Add(fireID);
				k = lvwAvailableItems.Items.Count - 1;
				lvwAvailableItems.Items[k].SubItems.Add(fireName);
				// The blank subitems keep every row at five columns, which Add, Remove and
				// GetUniqueFireIdList need because they read SubItems[1] through [4]
				// unconditionally.
				lvwAvailableItems.Items[k].SubItems.Add("");
				lvwAvailableItems.Items[k].SubItems.Add("");
				lvwAvailableItems.Items[k].SubItems.Add("");
			}

			//-- Fire Observation record (2005)
			nFireRecs = dataFile.arlFireObservation.Count;
			// Each fire observation record gives a row with its ID, the name found by getFireName,
			// and its date, time and location from fields 1 to 3.
			for (i = 0; i < nFireRecs; ++i)
			{
				recDataSsv = dataFile.arlFireObservation[i].ToString();
				recDataCsv = ConvertSsvToCsv(recDataSsv);
				dataValues = ExtractCsvSubStrings(recDataCsv);

				fireID = dataValues[0].ToString();
				dataDate = dataValues[1].ToString();
				dataTime = dataValues[2].ToString();
				dataLocation = dataValues[3].ToString();

				// Add with no name field
				lvwAvailableItems.Items.Add(dataValues[0].ToString());
				j = lvwAvailableItems.Items.Count - 1;
				// The name is not in the observation record, so it is looked up by ID among the
				// information records and comes back null when there is no match.
				lvwAvailableItems.Items[j].SubItems.Add(getFireName(dataFile, dataValues[0].ToString()));
				lvwAvailableItems.Items[j].SubItems.Add(dataValues[1].ToString());
				lvwAvailableItems.Items[j].SubItems.Add(dataValues[2].ToString());
				lvwAvailableItems.Items[j].SubItems.Add(dataValues[3].ToString());
			}

			lvwAvailableItems.Focus();
			// Pre-selects the top row so the first ">" click has a row to move.
			lvwAvailableItems.TopItem.Selected = true;

			// Sets the arrow and load buttons to match the freshly filled lists.
			UpdateUiControls();
		}
		/// <summary>
		/// Each list's count drives its own buttons: a non-empty Selected list enables load, report
		/// and both remove buttons, and a non-empty Available list enables both add buttons.
		/// </summary>
		private void UpdateUiControls()
		{
			//
			// Item can be removed if 1 or more items are selected
			//
			if (lvwSelectedItems.Items.Count <= 0)
			{
				btnDataReport.Enabled = false;
				btnLoadData.Enabled = false;
				btnRemove.Enabled = false;
				btnRemoveAll.Enabled = false;
			}
			if (lvwSelectedItems.Items.Count > 0)
			{
				btnDataReport.Enabled = true;
				btnLoadData.Enabled = true;
				btnRemove.Enabled = true;
				btnRemoveAll.Enabled = true;
			}

			//
			// Item can be added if 1 or more items are available to select
			//
			if (lvwAvailableItems.Items.Count <= 0)
			{
				btnAdd.Enabled = false;
				btnAddAll.Enabled = false;
			}
			if (lvwAvailableItems.Items.Count > 0)
			{
				btnAdd.Enabled = true;
				btnAddAll.Enabled = true;
			}
		}
		private void GetIwebConnection()
		{
			string textOut;
			NRMClient.Login login = null;
			string dbConnectionFilePath;
			string copyOfDbConnectionFilePath;
			string lastDbConnectionCredentials;
			StreamReader reader;
			String formattedMessage;
			Exception exception = null;
			string authenticationMethod = null;

			// Built with whatever dbConnectionString holds on entry; its ConnectionString is set
			// again from the finished string before it is opened.
			dbConnection = new OracleConnection(dbConnectionString);
			// The cache file holds one line: the last working connection string, protected by
			// ApplicationUtility.
			dbConnectionFilePath = @"C:\exams\DbLoaderFiles\DbCnnString.txt";
			copyOfDbConnectionFilePath = @"C:\exams\DbLoaderFiles\SaveCopyDbCnnString.txt";
			dbConnectionString = @"Data Source=@tnsname;User Id=@username;Password=@password";
			String uid = string.Empty;
			String pwd = string.Empty;
			bool ftnsnames = false;
			string strDbCnn = null;

			// If the cache is missing but the saved copy exists, the copy is restored so the
			// cached credentials can still be used.
			if (!File.Exists(dbConnectionFilePath) && File.Exists(copyOfDbConnectionFilePath)) { File.Copy(copyOfDbConnectionFilePath, dbConnectionFilePath); }
			if (File.Exists(dbConnectionFilePath))
			{
				using (reader = new StreamReader(dbConnectionFilePath))
				{
					if (reader.Peek() >= 0)
					{
						// Only the first line is read and unprotected.
						lastDbConnectionCredentials = ApplicationUtility.UnprotectConnectionString(reader.ReadLine());
						// The cached string is accepted only if it starts with "Data Source=" and
						// also contains "User Id=" and "Password="; then ftnsnames is set and no
						// login is done.
						if (lastDbConnectionCredentials.StartsWith(@"Data Source=") &&
							lastDbConnectionCredentials.IndexOf(@"User Id=") > 0 &&
							lastDbConnectionCredentials.IndexOf(@"Password=") > 0)
						{
							dbConnectionString = lastDbConnectionCredentials;
							ftnsnames = true;
						}
						else
						{
							// A first line that fails the check makes the cache file be deleted,
							// so the next call goes through the login instead; the reader is
							// closed first because the file is still open.
							reader.Close();
							File.Delete(dbConnectionFilePath);
						}
					}
				}
			}

			try
			{
				// Interactive login only happens when no valid cached string was found.
				if (!ftnsnames)
				{
					//
					// LOGIN
					//
					login = new NRMClient.Login();
					// A login that does not authenticate becomes an exception, so the catch below
					// reports it like any other login failure.
					login.Authenticate("00000000-0000-0000-0000-000000000000", true); // For local debug keep this to Production App ID
					if (!login.Authenticated)
					{
						throw new Exception();
					}
					//
					// Use [AuthenticationMethod] to select specific login method for the user.
					// Username/Credential option must be used until Oracle can ping the SQL DW thru the Data Lake database links.
					//
					authenticationMethod = login.AuthenticationMethod;
					// For the "eAuth" method the login supplies the user name, password and data
					// source name that fill the template.
					if (authenticationMethod == "eAuth")
					{
						dbConnectionString = dbConnectionString.Replace(@"@username", login.UserName);
						dbConnectionString = dbConnectionString.Replace(@"@password", login.PassWord);
						dbConnectionString = dbConnectionString.Replace(@"@tnsname", login.TnsName);
					}
					else if (authenticationMethod != @"eAuth")
					{
						// For any other method the user becomes "/" with an empty password,
						// Oracle's form for an externally authenticated login, giving e.g. "Data
						// Source=X;User Id=/;Password=".
						dbConnectionString = dbConnectionString.Replace(@"@username", "/"); 
						dbConnectionString = dbConnectionString.Replace(@"@password", "");
						dbConnectionString = dbConnectionString.Replace(@"@tnsname", login.TnsName);
					}
					//
					// Set Oracle connection
					//
					dbConnection.ConnectionString = dbConnectionString;
					// The old cache file is replaced by the new protected string, so the next call
					// skips the login.
					if (File.Exists(dbConnectionFilePath))
					{
						File.Delete(dbConnectionFilePath);
					}
					swIWebCredientials = File.CreateText(dbConnectionFilePath);
					swIWebCredientials.WriteLine(ApplicationUtility.ProtectConnectionString(dbConnection.ConnectionString));
					swIWebCredientials.AutoFlush = true;
					swIWebCredientials.Close();
				}
			}
			catch (Exception ex)
			{
				// The failure is only written to the output window and trace; nothing is returned,
				// and LoadData carries on with whatever dbConnectionString holds.
				exception = ex;
				outputWnd.AppendText("Database login failed: " + exception.Message + "\r\n");
				Trace.WriteLine("Database login failed: " + exception.Message);
				textOut = exception.Message;
            }
        }
		private void GetTnsName()
		{
			string connectionString = dbConnectionString;
			// 12 is the length of "Data Source=", so startIndx points at the first character of
			// the name.
			int startIndx = connectionString.IndexOf("Data Source=") + 12;
			// This is a length, not an end index: for "Data Source=PROD;User Id=u;Password=p"
			// startIndx is 12, ";User Id=" is at 16, and Substring(12, 4) gives "PROD". Both
			// markers must be present in that order.
			int stopIndx = connectionString.IndexOf(";User Id=") - startIndx;
			tnsnameDbCnn = connectionString.Substring(startIndx, stopIndx);
		}
		private int CheckForNetworkAccess(string tnsname)
		{
			System.Diagnostics.Process tnsPing;

			string methodName;
			int errorCode, netCode;

			methodName = "CheckForNetworkAccess";
			errorCode = 0;

			Trace.WriteLine("Checking for Network Connectivity...");
			try
			{
				tnsPing = new System.Diagnostics.Process();
				// tnsping runs with a hidden window so no console pops up over the form.
				tnsPing.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
				tnsPing.StartInfo.FileName = "tnsping.exe";
				// Existing quotes are stripped and the name is re-quoted, followed by a count of 5
				// ping attempts, e.g. PROD becomes "PROD" 5.
				tnsname = "\"" + tnsname.Replace("\"", "") + "\"" + " 5";
				tnsPing.StartInfo.Arguments = tnsname;
				tnsPing.Start();
				// Waits in one-second slices until the process has exited, so the UI thread is
				// blocked for the whole ping.
				while (!tnsPing.HasExited)
				{
					tnsPing.WaitForExit(1000);
				}
				// A zero exit code means the data source answered; any other value is treated as
				// unreachable.
				errorCode = tnsPing.ExitCode;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(methodName + ":" + ex.Message, this.ToString());
				// If tnsping cannot be started, the code becomes 999999 so the caller still sees a
				// nonzero result.
				errorCode = 999999;
			}

			//
			// error reporting
			//
			if (errorCode != 0)
			{
				// The caller only compares the result with zero; the specific code is not
				// reported.
				Trace.WriteLine("FSVeg Database is not accessible (Cannot ping Oracle Instance).");
				outputWnd.AppendText("FSVeg Database is not accessible (Cannot ping Oracle Instance)!\r\n");
			}

			return errorCode;
		}
		private int GetDbConnection()
		{
			string message, errMessage;

			int errorCode = 0;
			
			try
			{
				//
				// Make network connection for database connection
				//
				this.dbConnection.ConnectionString = dbConnectionString;
				dbConnection.Open();

				ApplicationUtility appUtility;
				appUtility = new ApplicationUtility();
				// The role name returned by ApplicationUtility decides whether the user may load.
				string userRole = appUtility.CheckUserPrivileges(dbConnection);
				userRolePrivs = userRole;
				//
				// Test for insufficient user privileges
				//
				if (!userRolePrivs.Equals("JALVELIN_WIZARD") &&
					!userRolePrivs.Equals("JALVELIN_SUMMARY") &&
					!userRolePrivs.Equals("JALVELIN_DATA_COLLECTOR"))
				{
					errorCode = 9;
					userPrivilegesOk = false;
					dbConnection.Close();

					errMessage = "Data cannot be loaded into FSVeg. This could be caused because:" + "\r\n"
						+ "• your user id does not have the appropriate Oracle privileges" + "\r\n"
						+ "• OR you do not have the appropriate privileges in FSVeg." + "\r\n\r\n"
						+ "See your system administrator to solve these problems." + "\r\n"
						;
					outputWnd.AppendText(errMessage + "\r\n");
					Trace.WriteLine("Insufficient user privileges.");
					Trace.WriteLine(errMessage);
				}
				else
				{
					message = null;
					// The role is lowercased only for display.
					message = "Your FSVeg Role: " + userRolePrivs.ToLower() + "\r\n";
					outputWnd.AppendText(message);
					Trace.WriteLine(message);
				}
			}
			catch (Exception ex)
			{
				// An open or privilege-query failure is shown in a message box and returns 0;
				// LoadData ignores this return anyway and goes by dbConnection.State.
				MessageBox.Show(ex.Message);
				Trace.WriteLine("ERROR: " + ex.Message, this.ToString());
			}

			return errorCode;
		}
		private int CheckImportDataPath()
		{
			string errorText;
			int errorCode = 0;

			errorText = null;

			// The checks run in order, each leading to 99 on failure: empty path, missing file,
			// file of 10000 bytes or less, unknown extension, wrong first line.
			if (importDataPath.Length == 0)
			{
				errorText = "The required PDR File specification has not been provided!";
				errorCode = 99; // fatal error
			}
			//
			// Check for existence
			//
			else if (!File.Exists(importDataPath))
			{
				errorText = "The conversion file requested,  \"" + importDataPath
					+ "\",  could not be found!";

				Trace.WriteLine(errorText, this.ToString());
				errorCode = 99; // fatal error
			}
			//
			// Check if file is a legite conversion file
			//
			else if (File.Exists(importDataPath))
			{
				FileInfo fInfo = new FileInfo(importDataPath);
				// Files of 10000 bytes or less are rejected without being opened.
				if (fInfo.Length > 10000)  // convert file should be at least 10K
				{
					
					// Extension comparison is case-sensitive, so ".PDR" falls through to the "not
					// a valid PDR or XML File" branch.
					if (fInfo.Extension.Equals(".pdr")
						|| fInfo.Extension.Equals(".cse") || fInfo.Extension.Equals(".im"))
					{
						using (StreamReader checkFile = new StreamReader(importDataPath))
						{
							try
							{
								if (checkFile.Peek() >= 0)
								{
									string firstLine = checkFile.ReadLine();
									// A PDR-type file passes only if its first line contains
									// "Exams".
									if (firstLine.IndexOf("Exams") < 0)
									{
										errorText = importDataPath + " is not a valid PDR File!";
										Trace.WriteLine(errorText, this.ToString());
										errorCode = 99; // fatal error
									}
								}
							}
							catch (Exception ex)
							{
								Trace.WriteLine(ex.Message + this.ToString());
								// errorCode can only be 0 or 99 here, so the OR always leaves 99.
								errorCode = errorCode | 99;
							}
						}
					}
					else if (fInfo.Extension.Equals(".xml"))
					{
						using (StreamReader checkFile = new StreamReader(importDataPath))
						{
							try
							{
								if (checkFile.Peek() >= 0)
								{
									string firstLine = checkFile.ReadLine();
									// An XML file passes only if its first line contains the
									// declaration with version "1.0" in double quotes.
									if (firstLine.IndexOf("<?xml version=\"1.0\"") < 0)
									{
										errorText = importDataPath + " is not a valid XML File!";
										Trace.WriteLine(errorText, this.ToString());
										errorCode = 99; // fatal error
									}
								}
							}
							catch (Exception ex)
							{
								Trace.WriteLine(ex.Message + this.ToString());
								errorCode = errorCode | 99;
							}
						}
					}
					else
					{
						errorText = importDataPath + " is not a valid PDR or XML File!";
						Trace.WriteLine(errorText, this.ToString());
						errorCode = 99; // fatal error
					}
				}
				else
				{
					errorText = importDataPath + " is not a valid PDR or XML File!";
					Trace.WriteLine(errorText, this.ToString());
					errorCode = 99; // fatal error
				}
			}

			// Every failure is reported three ways: message box, trace and output window.
			if (errorCode != 0)
			{
				MessageBox.Show(errorText
					+ "\n\nPlease close this application and ensure the ExamsPC Application is installed and"
					+ "\nsetup properly with data entered and saved for at least one Setting."
					, "Data Upload"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error);

				Trace.WriteLine(errorText, this.ToString());
				outputWnd.AppendText(errorText + "\r\n");
			}

			return errorCode;
        }
		/// <summary>
		/// Display FSVeg database version
		/// </summary>
		private int CheckDatabaseVersion()
		{
			string message = string.Empty;
			string dbVer = string.Empty;
			string fcsDbVer = string.Empty;
			// The version is queried only on an open connection; otherwise nothing is shown.
			if (dbConnection.State == ConnectionState.Open)
			{
				ApplicationUtility appUtil = new ApplicationUtility();
				String strDbVersion = appUtil.CheckDatabaseVersion(dbConnection);
				dbVersion = strDbVersion;
				String verOut = "FSVeg Version: " + strDbVersion;
				outputWnd.AppendText(verOut + "\r\n");
				Trace.WriteLine(verOut);

				if (strDbVersion.StartsWith(compatibleDatabaseVersion))
				{
				}
			}
			// Returns 0 on every path.
			return 0;
		}

		/// <summary>
		/// Initiate processing of the data to load into FSVeg.
		/// </summary>
		private int LoadData()
		{
			int errorCode = 0;

			//
			// Get User Oracle connect account
			//
			GetIwebConnection();
			// Needs dbConnectionString to contain "Data Source=" followed by ";User Id=", which
			// both the cached and the template-built strings do.
			GetTnsName();
			//
			// Check for network connectivity
			//
			if (CheckForNetworkAccess(tnsnameDbCnn) != 0)
			{
				networkIsAlive = false;
			}

			//
			// Get database connection
			//
			if (networkIsAlive)
			{
				// The connection and role checks run before the selection is checked, so they
				// happen even when nothing is selected.
				GetDbConnection();
			}
			//
			// Data processing
			//
			if (lvwSelectedItems.Items.Count > 0)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// The import file is validated before any data is sent to the database.
				errorCode = CheckImportDataPath();
				if (errorCode == 0)
				{
					//
					// Get database connection
					//
					if (dbConnection.State == ConnectionState.Open)
					{
						//
						// Check database version
						//
						if (CheckDatabaseVersion() != 0)
						{
							this.outputWnd.AppendText("Incorrect Database Version!" + "\r\n\r\n");
							//
							// Terminate process if not open
							//
							Trace.WriteLine("Incorrect Database Version!");
							System.Windows.Forms.Cursor.Current = Cursors.Default;
							return 9;
						}
						//
						// Get selected fires in 'arlUniqueFireIdList'
						//
						GetUniqueFireIdList();

                        DbLoadManager dblManager;
                        dblManager = new DbLoadManager(outputWnd);
						// The loader gets the import path, the open connection and the keys; its
						// return code becomes the result of the whole load.
						errorCode = dblManager.LoadFireData(importDataPath, dbConnection, arlUniqueFireIdList);

						if (errorCode == 0) { btnDataReport.Enabled = true; this.btnClose.Focus(); }
						//
						// Update btnDataReview.Enabled status monitor
						//
						if (File.Exists(loadReportPath)) { btnDataReport.Enabled = true; }
						else if (File.Exists(errorReportPath)) { btnDataReport.Enabled = true; }
					}
					else
					{
						errorCode = 9;
					}
				}
				//
				// Finalize results
				//
				if (errorCode != 0)
				{
					outputWnd.AppendText("\r\n" + "Loading Fire forms into FSVeg Failed." + "\r\n");
					Trace.WriteLine("\r\nLoading into FSVeg Failed.");
					outputWnd.AppendText("Errors were encountered");
				}
				else
				{
					outputWnd.AppendText("\r\n" + "Loading Fire forms into FSVeg Complete." + "\r\n");
					Trace.WriteLine("\r\nLoading Fire forms into FSVeg Complete.");
					outputWnd.AppendText("Successful");
				}
				//
				// Clear Load Data Lists
				//
				lvwAvailableItems.Items.Clear();
				lvwSelectedItems.Items.Clear();

				UpdateUiControls();
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			else
			{
				MessageBox.Show("No Settings have been selected for load.\n\n"
					+ "Please select at least one Setting from the\n"
					+ "Available list before attempting load."
					, "Load Data"
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning);
			}

			return errorCode;
		}
		/// <summary>
		/// Select loadData records (selected records) for processing.
		/// </summary>
		private void Add()
		{
			int selectedItemIndex0;
			int selectedItemIndex1;
			int insertItemIndex;

			string[] selectedItems0;
			string[] selectedItems1;

			string groupId;
			string prgName;
			string memberId;
			string memberAcronym;
			string memberName;

			string pseudoclass;
			string cultureCd;

			// Three cases: with no row selected the first row is moved, with one row that row is
			// moved, and with several rows each selected row is moved. Moved rows are appended to
			// the end of the Selected list.
			if (lvwAvailableItems.Items.Count > 0)
			{
				int selCount = lvwAvailableItems.SelectedIndices.Count;
				if (selCount == 0)
				{
					selectedItemIndex0 = 0;

					groupId = lvwAvailableItems.Items[0].Text;
					cultureCd = lvwAvailableItems.Items[0].SubItems[1].Text;
					pseudoclass = lvwAvailableItems.Items[0].SubItems[2].Text;
					prgName = lvwAvailableItems.Items[0].SubItems[3].Text;
					memberId = lvwAvailableItems.Items[0].SubItems[4].Text;

					lvwSelectedItems.Items.Add(groupId);
					insertItemIndex = lvwSelectedItems.Items.Count - 1;
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(cultureCd);
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(pseudoclass);
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(prgName);
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(memberId);

					lvwAvailableItems.Items.RemoveAt(selectedItemIndex0);
				}
				else if (selCount == 1)
				{
					selectedItemIndex0 = lvwAvailableItems.SelectedIndices[0];

					groupId = lvwAvailableItems.Items[selectedItemIndex0].Text;
					cultureCd = lvwAvailableItems.Items[selectedItemIndex0].SubItems[1].Text;
					pseudoclass = lvwAvailableItems.Items[selectedItemIndex0].SubItems[2].Text;
					prgName = lvwAvailableItems.Items[selectedItemIndex0].SubItems[3].Text;
					memberId = lvwAvailableItems.Items[selectedItemIndex0].SubItems[4].Text;

					lvwSelectedItems.Items.Add(groupId);
					insertItemIndex = lvwSelectedItems.Items.Count - 1;
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(cultureCd);
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(pseudoclass);
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(prgName);
					lvwSelectedItems.Items[insertItemIndex].SubItems.Add(memberId);

					lvwAvailableItems.Items.RemoveAt(selectedItemIndex0);
				}
				else if (selCount > 1)
				{
					// Always takes SelectedIndices[0]; each RemoveAt drops that row from the
					// selection, so the loop visits every selected row and ends when none are
					// left.
					while (lvwAvailableItems.SelectedIndices.Count > 0)
					{
						selectedItemIndex1 = lvwAvailableItems.SelectedIndices[0];

						groupId = lvwAvailableItems.Items[selectedItemIndex1].Text;
						cultureCd = lvwAvailableItems.Items[selectedItemIndex1].SubItems[1].Text;
						pseudoclass = lvwAvailableItems.Items[selectedItemIndex1].SubItems[2].Text;
						prgName = lvwAvailableItems.Items[selectedItemIndex1].SubItems[3].Text;
						memberId = lvwAvailableItems.Items[selectedItemIndex1].SubItems[4].Text;

						lvwSelectedItems.Items.Add(groupId);
						insertItemIndex = lvwSelectedItems.Items.Count - 1;
						lvwSelectedItems.Items[insertItemIndex].SubItems.Add(cultureCd);
						lvwSelectedItems.Items[insertItemIndex].SubItems.Add(pseudoclass);
						lvwSelectedItems.Items[insertItemIndex].SubItems.Add(prgName);
						lvwSelectedItems.Items[insertItemIndex].SubItems.Add(memberId);

						lvwAvailableItems.Items.RemoveAt(selectedItemIndex1);
					}
				}
			}
		}
		/// <summary>
		/// Selects all Available load data records to process.
		/// </summary>
		private void AddAll()
		{
			string[] substrings;
			string recSetting;
			string recType;
			string recID;
			string recCulture;
			string recPopulation;

			// Moves row 0 until the Available list is empty, so rows keep their order at the end
			// of the Selected list.
			if (lvwAvailableItems.Items.Count > 0 && lvwAvailableItems.Items.Count > 0)
			{
				do
				{
					int n;

					recID = lvwAvailableItems.Items[0].Text;
					recCulture = lvwAvailableItems.Items[0].SubItems[1].Text;
					recPopulation = lvwAvailableItems.Items[0].SubItems[2].Text;
					recType = lvwAvailableItems.Items[0].SubItems[3].Text;
					recSetting = lvwAvailableItems.Items[0].SubItems[4].Text;

					lvwSelectedItems.Items.Add(recID);
					n = lvwSelectedItems.Items.Count - 1;
					lvwSelectedItems.Items[n].SubItems.Add(recCulture);
					lvwSelectedItems.Items[n].SubItems.Add(recPopulation);
					lvwSelectedItems.Items[n].SubItems.Add(recType);
					lvwSelectedItems.Items[n].SubItems.Add(recSetting);

					lvwAvailableItems.Items.RemoveAt(0);
				} while (lvwAvailableItems.Items.Count > 0);
			}
		}
		/// <summary>
		/// Unselect selected plot record as to be processed in load data.
		/// </summary>
		private void Remove()
		{
			int selectedItemIndex0;
			int selectedItemIndex1;
			int insertItemIndex;

			string[] selectedItems0;
			string[] selectedItems1;

			string groupId;
			string prgName;
			string memberId;
			string memberAcronym;
			string memberName;

			string GroupId;
			string cultureCd;
			string pseudoclass;

			// Mirrors Add in the other direction, moving rows from Selected back to the end of
			// Available with the same three selection cases.
			if (lvwSelectedItems.Items.Count > 0)
			{
				int selCount = lvwSelectedItems.SelectedIndices.Count;
				if (selCount == 0)
				{
					lvwSelectedItems.Items[0].Selected = true;

					groupId = lvwSelectedItems.Items[0].Text;
					cultureCd = lvwSelectedItems.Items[0].SubItems[1].Text;
					pseudoclass = lvwSelectedItems.Items[0].SubItems[2].Text;
					prgName = lvwSelectedItems.Items[0].SubItems[3].Text;
					memberId = lvwSelectedItems.Items[0].SubItems[4].Text;

					lvwAvailableItems.Items.Add(groupId);
					insertItemIndex = lvwAvailableItems.Items.Count - 1;
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(cultureCd);
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(pseudoclass);
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(prgName);
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(memberId);

					lvwSelectedItems.Items.RemoveAt(0);
				}
				else if (selCount == 1)
				{
					selectedItemIndex0 = lvwSelectedItems.SelectedIndices[0];

					groupId = lvwSelectedItems.Items[selectedItemIndex0].Text;
					cultureCd = lvwSelectedItems.Items[selectedItemIndex0].SubItems[1].Text;
					pseudoclass = lvwSelectedItems.Items[selectedItemIndex0].SubItems[2].Text;
					prgName = lvwSelectedItems.Items[selectedItemIndex0].SubItems[3].Text;
					memberId = lvwSelectedItems.Items[selectedItemIndex0].SubItems[4].Text;

					lvwAvailableItems.Items.Add(groupId);
					insertItemIndex = lvwAvailableItems.Items.Count - 1;
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(cultureCd);
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(pseudoclass);
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(prgName);
					lvwAvailableItems.Items[insertItemIndex].SubItems.Add(memberId);

					lvwSelectedItems.Items.RemoveAt(selectedItemIndex0);
				}
				else if (selCount > 1)
				{
					// Same pattern as in Add: each RemoveAt removes the row from the selection, so
					// index 0 always points at the next selected row.
					while (lvwSelectedItems.SelectedIndices.Count > 0)
					{
						selectedItemIndex1 = lvwSelectedItems.SelectedIndices[0];

						groupId = lvwSelectedItems.Items[selectedItemIndex1].Text;
						cultureCd = lvwSelectedItems.Items[selectedItemIndex1].SubItems[1].Text;
						pseudoclass = lvwSelectedItems.Items[selectedItemIndex1].SubItems[2].Text;
						prgName = lvwSelectedItems.Items[selectedItemIndex1].SubItems[3].Text;
						memberId = lvwSelectedItems.Items[selectedItemIndex1].SubItems[4].Text;

						lvwAvailableItems.Items.Add(groupId);
						insertItemIndex = lvwAvailableItems.Items.Count - 1;
						lvwAvailableItems.Items[insertItemIndex].SubItems.Add(cultureCd);
						lvwAvailableItems.Items[insertItemIndex].SubItems.Add(pseudoclass);
						lvwAvailableItems.Items[insertItemIndex].SubItems.Add(prgName);
						lvwAvailableItems.Items[insertItemIndex].SubItems.Add(memberId);

						lvwSelectedItems.Items.RemoveAt(selectedItemIndex1);
					}
				}
			}
		}
		/// <summary>
		/// Unselects all Available load data records to process.
		/// </summary>
		private void RemoveAll()
		{
			// Moves row 0 back to Available until Selected is empty, keeping row order.
			if (lvwSelectedItems.Items.Count > 0 && lvwSelectedItems.Items.Count > 0)
			{
				do
				{
					int n;
					string recID;
					string recCulture;
					string recPopulation;
					string recType;
					string recSetting;

					recID = lvwSelectedItems.Items[0].Text;
					recCulture = lvwSelectedItems.Items[0].SubItems[1].Text;
					recPopulation = lvwSelectedItems.Items[0].SubItems[2].Text;
					recType = lvwSelectedItems.Items[0].SubItems[3].Text;
					recSetting = lvwSelectedItems.Items[0].SubItems[4].Text;

					lvwAvailableItems.Items.Add(recID);
					n = lvwAvailableItems.Items.Count - 1;
					lvwAvailableItems.Items[n].SubItems.Add(recCulture);
					lvwAvailableItems.Items[n].SubItems.Add(recPopulation);
					lvwAvailableItems.Items[n].SubItems.Add(recType);
					lvwAvailableItems.Items[n].SubItems.Add(recSetting);

					lvwSelectedItems.Items.RemoveAt(0);
				} while (lvwSelectedItems.Items.Count > 0);
			}
		}
		/// <summary>
		/// Selects unique fireID for current PDR file for processing.
		/// Clears current value of 'arlUniqueFireIdList'.
		/// </summary>
		private void GetUniqueFireIdList()
		{
			// Cleared first so keys from an earlier load or report do not carry over.
			arlUniqueFireIdList.Clear();

			if (0 < lvwSelectedItems.Items.Count)
			{
				int i = 0;
				for (; i < lvwSelectedItems.Items.Count; ++i)
				{
					string selFireId;
					// A blank date column marks a row that came from a fire information record;
					// its key is the fire ID alone.
					if ((lvwSelectedItems.Items[i].SubItems[2].Text) == "")
					{
						selFireId = lvwSelectedItems.Items[i].Text;
					}
					else
					{
						// Observation rows are keyed by ID, date, time and location joined with
						// "_", e.g. "F12", "d", "t", "loc" gives "F12_d_t_loc".
						selFireId = lvwSelectedItems.Items[i].Text + "_" + lvwSelectedItems.Items[i].SubItems[2].Text + "_" + lvwSelectedItems.Items[i].SubItems[3].Text + "_" + lvwSelectedItems.Items[i].SubItems[4].Text;
					}
					arlUniqueFireIdList.Add(selFireId);
                }
			}
		}
		private int CreateDataReport()
		{

			DisableControls();

			//
			// Get selected plots in 'arlUniqueFireIdList'
			//
			GetUniqueFireIdList();

			DataReportManager dataReportMngr;

			int errorCode;
			string reportFile;

			dataReportMngr = new DataReportManager(outputWnd);

			// The report is always written to this fixed path, which btnDataReport_Click checks
			// for afterwards.
			reportFile = @"C:\exams\DbLoaderFiles\FireData_drpt.txt";
			dataReportPath = reportFile;

			errorCode = dataReportMngr.CreateFireReport(importDataPath, reportFile, arlUniqueFireIdList);

			//
			// Program error handleing
			//
			applicationStatus = applicationStatus | errorCode;

			EnableControls();

			return errorCode;
		}
		private void ResetControls()
		{
			// Gives the report button its plain label and colors and moves the focus to it.
			btnDataReport.Text = "Load Report";
			btnDataReport.BackColor = SystemColors.Control;
			btnDataReport.ForeColor = Color.Black;
			btnDataReport.BackColor = SystemColors.Control;
			btnDataReport.Focus();
		}
		/// <summary>
		/// Same body as ResetControls: relabels and recolors the report button and focuses it.
		/// </summary>
		private void DisableControls()
		{
			btnDataReport.Text = "Load Report";
			btnDataReport.BackColor = SystemColors.Control;
			btnDataReport.ForeColor = Color.Black;
			btnDataReport.BackColor = SystemColors.Control;
			btnDataReport.Focus();
		}
		private void EnableControls()
		{
			// Focus can throw once the button's handle is gone; the error is only traced so the
			// caller keeps running.
			try
			{
				btnDataReport.Focus();
				btnDataReport.Text = "Load Report";
			}
			catch (Exception ex)
			{
				Trace.WriteLine("FireForm::EnableControls - " + ex.Message.ToString());
			}
		}

		#endregion

		#region FireForm Control Events

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Remembers the first selected row's index so the selection can stay near that spot
			// after the move.
			int lastSelectedAvailableIndex = 0;

			if (lvwAvailableItems.Items.Count > 0)
			{
				if (lvwAvailableItems.SelectedItems.Count > 0)
				{
					lastSelectedAvailableIndex = lvwAvailableItems.SelectedIndices[0];
				}
				else
				{
					lastSelectedAvailableIndex = 0;
				}
			}

			Add();

			int lvwCount = lvwAvailableItems.Items.Count;
			if (lvwCount > 0)
			{
				lvwAvailableItems.Focus();
				// If the list shrank past the remembered index, the row before it is selected
				// instead: with 3 rows and index 2 selected, 2 rows remain and index 1 is
				// selected.
				if (lastSelectedAvailableIndex < lvwCount)
				{
					lvwAvailableItems.Items[lastSelectedAvailableIndex].Selected = true;
				}
				else
				{
					lvwAvailableItems.Items[lastSelectedAvailableIndex-1].Selected = true;
				}
			}
			else if (lvwSelectedItems.Items.Count > 0)
			{
				lvwSelectedItems.Focus();
				lvwSelectedItems.TopItem.Selected = true;
			}

			UpdateUiControls();
		}
		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			AddAll();

			// After all rows are moved, the top Selected row gets focus and selection.
			if (lvwSelectedItems.Items.Count > 0)
			{
				lvwSelectedItems.Focus();
				lvwSelectedItems.TopItem.Selected = true;
			}
			UpdateUiControls();
		}
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Same selection-keeping steps as btnAdd_Click, applied to the Selected list.
			int lastSelectedAvailableIndex = 0;

			if (lvwSelectedItems.Items.Count > 0)
			{
				if (lvwSelectedItems.SelectedItems.Count > 0)
				{
					lastSelectedAvailableIndex = lvwSelectedItems.SelectedIndices[0];
				}
				else
				{
					lastSelectedAvailableIndex = 0;
				}
			}

			Remove();

			int lvwCount = lvwSelectedItems.Items.Count;
			if (lvwCount > 0)
			{
				lvwSelectedItems.Focus();
				if (lastSelectedAvailableIndex < lvwCount)
				{
					lvwSelectedItems.Items[lastSelectedAvailableIndex].Selected = true;
				}
				else
				{
					lvwSelectedItems.Items[lastSelectedAvailableIndex-1].Selected = true;
				}
			}
			else if (lvwAvailableItems.Items.Count > 0)
			{
				lvwAvailableItems.Focus();
				lvwAvailableItems.TopItem.Selected = true;
			}

			UpdateUiControls();
		}
		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			RemoveAll();

			// After all rows are moved back, the top Available row gets focus and selection.
			if (lvwAvailableItems.Items.Count > 0)
			{
				lvwAvailableItems.Focus();
				lvwAvailableItems.TopItem.Selected = true;
			}
			UpdateUiControls();
		}
		private void btnDataReport_Click(object sender, System.EventArgs e)
		{
			// A new report is written on every click, so it reflects the current selection.
			CreateDataReport();

			// The viewer opens only when the report file exists and the status is not 99; it is
			// given the file's full path.
			if (File.Exists(dataReportPath) && applicationStatus != 99)
			{
				ReportView reportView = new ReportView();
				string fileName;

				fileName = System.IO.Path.GetFullPath(dataReportPath);
				dataReportPath = fileName;

				reportView.set_DataReportFilePath(fileName);
				reportView.ShowDialog();
			}
			else
			{
				// With a status of 99 nothing is shown here; otherwise the user is told the report
				// is not yet available.
				if (applicationStatus != 99)
				{
					MessageBox.Show("The Data Report is not yet available for viewing!\n\n"
						+ "The report will not be available if unexpected application\n"
						+ "errors occurred during startup or data conversion.\n\n"
						+ "Startup, data conversion, progress, and other application\n"
						+ "information can be viewed in the application's event\n"
						+ "display window.", "View Data Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		private void btnLoadData_Click(object sender, System.EventArgs e)
		{
			DisableControls();
			// The status is reset before each load so errors from an earlier run do not affect the
			// report button check.
			applicationStatus = 0;
			applicationStatus = LoadData() | applicationStatus;
			EnableControls();
		}
		#endregion
	}
}
