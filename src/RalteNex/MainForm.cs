///***********************************************************************************
/// MainForm.cs - Contains logic for main form for the application
///***********************************************************************************

using ExamsDataReport;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Globalization;


namespace RalteNex
{
	/// <summary>
	/// ****************************************************************
	///  Description:   Main form of the Exams Data Report application
	/// ****************************************************************
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Trace output stream opened by InitializeTraceLog with FileMode.Create, so each run
        /// replaces the previous trace file. CloseApplication flushes and closes it. It stays null
        /// if opening the file threw.
        /// </summary>
        private FileStream traceLog = null;
        /// <summary>
        /// Full path of the executing module, read once in InitializeVariables. Its file version
        /// resource supplies applicationVersion and the product name used in the caption.
        /// </summary>
        private string applicationFullyQualifiedName;
        /// <summary>
        /// Used only as the first piece of the trace log header line built in InitializeTraceLog.
        /// </summary>
        private string applicationName;
        /// <summary>
        /// File version string of the executable. It feeds xsdVersion, loaderVersion, the window
        /// caption and compatibleDatabaseVersion, and CompareVersions checks it against
        /// dataFileVersion.
        /// </summary>
        private string applicationVersion;
        /// <summary>
        /// applicationVersion with its last dot-separated part removed. For example, "3.2.1"
        /// becomes "3.2". CheckDatabaseVersion requires the database version string to begin with
        /// this prefix.
        /// </summary>
        private string compatibleDatabaseVersion;
        private string mainFormCaption;
        /// <summary>
        /// Role name returned by the privilege check in GetDbConnection. It is an empty string
        /// until a connection has been opened.
        /// </summary>
        private string userRolePrivs;
        /// <summary>
        /// Set by CheckDatabaseVersion from the open connection. The report manager in
        /// CreateDataReport is given the text "Report Only" instead of this value.
        /// </summary>
        private string dbVersion;
        /// <summary>
        /// Text before the first space of the opened file's first version entry. It stays null or
        /// empty until InitializeSelectionLists reads a file that has version information.
        /// </summary>
        private string dataFileVersion;
        /// <summary>
        /// "PDR_" followed by dataFileVersion, set after the version check in
        /// InitializeSelectionLists. It is an empty string before any file is read.
        /// </summary>
        private string collectorVersion;
        /// <summary>
        /// "PDR_" followed by the application file version. It is handed to the report manager as
        /// its loader version.
        /// </summary>
        private string loaderVersion;
        private string xsdVersion;
        /// <summary>
        /// Folder that receives the generated data report. The value ends in a backslash, so a file
        /// name can be appended directly.
        /// </summary>
        private string dbLoaderFilesPath;
        /// <summary>
        /// Load report path. It is deleted at startup by InitializeApplication and opened in
        /// Notepad when applicationStatus is not the error code.
        /// </summary>
        private string loadReportPath;
        private string dataReportPath;
        /// <summary>
        /// Error report path. It is deleted at startup and opened instead of the load report when
        /// applicationStatus equals the error code.
        /// </summary>
        private string errorReportPath;
        private string importLogPath;
        private string traceLogPath;
        /// <summary>
        /// The input file every report, import and load works on. The command line, the file
        /// dialogs, the radio buttons and the dialog-cancel fallback all set it, and most of them
        /// lowercase it. It starts as an empty string, which CheckImportDataPath rejects.
        /// </summary>
        private string importDataPath;
        /// <summary>
        /// The full text of the first version entry of the opened file. dataFileVersion is cut from
        /// it.
        /// </summary>
        private string importDataFileCreatedBy;
        private string defaultImportPdrDataPath;
        private string defaultImportXmlDataPath;
        /// <summary>
        /// Connection template with placeholder tokens. GetIwebConnection resets dbConnectionString
        /// to it on every call, so the tokens are filled in fresh each time.
        /// </summary>
        private string defaultDbConnectionString;
        /// <summary>
        /// TNS name parsed from dbConnectionString by GetTnsName and passed to tnsping by LoadData.
        /// </summary>
        public  string tnsnameDbCnn;
        /// <summary>
        /// Working connection string. It holds either the template, a string read back from the
        /// saved file, or the template after the sign-in values replace its tokens.
        /// </summary>
        private string dbConnectionString;
        /// <summary>
        /// Set to true in both the constructor and InitializeVariables. No shown code sets it to
        /// false.
        /// </summary>
        private bool hasOracleClient;
        /// <summary>
        /// Starts false in InitializeVariables. LoadData needs it true before it calls
        /// GetDbConnection, and InitializeThisForm hides Load Data while it is false.
        /// </summary>
        private bool networkIsAlive;
        /// <summary>
        /// Gates btnLoadData_Click. It starts true, and GetDbConnection clears it when the returned
        /// role is not one of the three accepted names.
        /// </summary>
        private bool userPrivilegesOk;
        /// <summary>
        /// Writer for the saved connection file. It is created, written and closed within one
        /// sign-in in GetIwebConnection.
        /// </summary>
        private StreamWriter swIWebCredientials;
        /// <summary>
        /// Keys of the selected settings in "name_date" form. InitializeApplication creates it, and
        /// GetUniqueSettingIdList refills it before each manager call. It is null until
        /// InitializeApplication runs.
        /// </summary>
        private ArrayList arlUniqueSettingIdList;
        /// <summary>
        /// Result of the most recent operation. The load and import handlers reset it to cmd_OK and
        /// then OR in their result. EnableControls and the view handlers compare it with cmd_Error.
        /// </summary>
        private int applicationStatus;
        
        /// <summary>
        /// XML viewer dialog created once in the constructor. btnViewXmlData_Click shows this same
        /// instance every time.
        /// </summary>
        private XmlView xmlView;
        //
        //  Form Controls
        //
       	private StatusBar statusBar;
        private System.Windows.Forms.Button btnViewImportLog;
        private System.Windows.Forms.Button btnCheckDbAccess;
        private System.Windows.Forms.Button btnOpenImportFile;
        private System.Windows.Forms.Button btnImportData;
        private System.Windows.Forms.ContextMenu contextMenuOutput;
        private System.Windows.Forms.RadioButton radioButtonImportPdr;
        private System.Windows.Forms.RadioButton radioButtonImportXml;
        private System.Windows.Forms.GroupBox gbxImportType;
        /// <summary>
        /// Flash timer with a 1000 ms interval. CreateDataReport starts it on an error, and
        /// DisableControls and ResetControls stop it.
        /// </summary>
        private System.Windows.Forms.Timer timerControlFlash;
        private System.Windows.Forms.Button btnViewXmlData;
        /// <summary>
        /// Exit timer left at the default interval. CheckApplicationVersionInfo starts it, and its
        /// first tick calls CloseApplication.
        /// </summary>
        private System.Windows.Forms.Timer timerExitSequence;
        private System.Windows.Forms.Button btnViewLoadReport;
        private System.Windows.Forms.StatusBarPanel statusBarMainPanel;
        private System.Windows.Forms.ToolTip btnExitToolTip;
        private System.Windows.Forms.ToolTip btnViewLoadReportToolTip;
        private System.Windows.Forms.ToolTip tbxOutputWindowToolTip;
        private System.Windows.Forms.MenuItem menuItemCopyOutputText;
        private System.Windows.Forms.MenuItem menuItemDeleteOutput;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ToolTip pnlDebugControlsToolTip;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip btnAddToolTip;
        private System.Windows.Forms.ToolTip btnAddAllToolTip;
        private System.Windows.Forms.ToolTip btnRemoveToolTip;
        private System.Windows.Forms.ToolTip btnRemoveAllToolTip;
        /// <summary>
        /// Holds the Close, Data Report and Load Data buttons. CheckImportDataPath and SetDebugMode
        /// re-enable this panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlMainControls;
        /// <summary>
        /// Holds only the Load Report button. InitializeThisForm disables it, and only
        /// EnableControls enables it again.
        /// </summary>
        private System.Windows.Forms.Panel pnlViewControls;
        /// <summary>
        /// Holds both list views, their labels and the four move buttons. DisableControls locks all
        /// of them together through this panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlListBoxControls;
        private System.Windows.Forms.ToolTip btnViewTraceLogToolTip;
        private System.Windows.Forms.ToolTip btnUploadDataToolTip;
        private System.Windows.Forms.TextBox tbxOutputWindow;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCreateDataReport;
        private System.Windows.Forms.ToolTip btnCreateDataReportToolTip;
        private System.Windows.Forms.Button btnViewDataReport;
        /// <summary>
        /// Debug panel that starts hidden. SetDebugMode shows and hides it and changes the form
        /// height by its height.
        /// </summary>
        private System.Windows.Forms.Panel pnlDebugControls;
        private System.Windows.Forms.Button btnLoadData;
        /// <summary>
        /// Each item's Text is the joined setting name, and SubItems[1] is its collection date.
        /// Add, Remove and the fill loop all keep this two-column shape.
        /// </summary>
        private System.Windows.Forms.ListView lvwAvailableItems;
        private System.Windows.Forms.ColumnHeader colHdAvailableItem;
        private System.Windows.Forms.ColumnHeader colHdAvailableDate;
        private System.Windows.Forms.ListView lvwSelectedItems;
        private System.Windows.Forms.ToolTip lvwAvailableItemsToolTip;
        private System.Windows.Forms.ToolTip lvwSelectedItemsToolTip;
        private System.Windows.Forms.ColumnHeader colHdSelectedItem;
        private System.Windows.Forms.ColumnHeader colHdSelectedDate;
        /// <summary>
        /// This button and btnViewTraceLog1 on the debug panel are both wired to
        /// btnViewTraceLog_Click.
        /// </summary>
        private System.Windows.Forms.Button btnViewTraceLog;
        private System.Windows.Forms.Button btnViewTraceLog1;
        private System.Windows.Forms.Button btnCheckVersionInfo;

        /// <summary>
        /// Container created first in InitializeComponent. The two timers and every tooltip are
        /// created with it as their owner.
        /// </summary>
        private System.ComponentModel.IContainer components;
        //
        //  Constructor
        //
        public MainForm ()
        {
            // disposeFlag decides whether the finally block disposes the form. Both branches of
            // the status test set it to true, so Dispose(true) runs only if an exception leaves
            // the try before either assignment.
            bool disposeFlag = false;

            try
            {
                //
                //  Method calls   
                //
                InitializeComponent();
                // Creating the XML viewer does not depend on any path or version field, so it can
                // come before InitializeVariables.
                xmlView = new XmlView();
                // This must run before InitializeThisForm, which reads mainFormCaption,
                // applicationVersion and networkIsAlive from the values set here.
                InitializeVariables();
                // The trace log is opened after InitializeVariables, because it needs traceLogPath
                // and applicationVersion.
                InitializeTraceLog();
                // This repeats the value InitializeVariables has already set. InitializeThisForm
                // then reads it together with networkIsAlive.
                hasOracleClient = true;
                // Checking the PDR radio button in InitializeThisForm raises CheckedChanged, which
                // sets importDataPath to the default PDR path. InitializeApplication then
                // overwrites it when exactly one command-line argument is given.
                InitializeThisForm();
                //
                //  Test for Valid Number of Parameters
                //
                if (InitializeApplication() != (int)AppCommand.cmd_OK)
                {
                    // On a bad or missing command-line file, the form still opens, with empty
                    // lists. GetCommandLineParameters has already written the reason to the output
                    // window and the trace.
                    disposeFlag = true;
                }
                else
                {
                    // The lists are filled only when a valid command-line file was given.
                    // Otherwise, the form opens empty.
                    InitializeSelectionLists();
                    disposeFlag = true;
                }
            }

            finally
            {
                //
                //  Clean up
                //
                if (!disposeFlag)
                    Dispose(true);
            }
        }
        //
        //  Methods
        //
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarMainPanel = new System.Windows.Forms.StatusBarPanel();
            this.pnlMainControls = new System.Windows.Forms.Panel();
            this.btnCreateDataReport = new System.Windows.Forms.Button();
            this.btnLoadData = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnViewTraceLog = new System.Windows.Forms.Button();
            this.btnViewLoadReport = new System.Windows.Forms.Button();
            this.btnCheckDbAccess = new System.Windows.Forms.Button();
            this.btnCheckVersionInfo = new System.Windows.Forms.Button();
            this.tbxOutputWindow = new System.Windows.Forms.TextBox();
            this.contextMenuOutput = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemCopyOutputText = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemDeleteOutput = new System.Windows.Forms.MenuItem();
            this.pnlDebugControls = new System.Windows.Forms.Panel();
            this.btnViewDataReport = new System.Windows.Forms.Button();
            this.gbxImportType = new System.Windows.Forms.GroupBox();
            this.radioButtonImportXml = new System.Windows.Forms.RadioButton();
            this.radioButtonImportPdr = new System.Windows.Forms.RadioButton();
            this.btnOpenImportFile = new System.Windows.Forms.Button();
            this.btnImportData = new System.Windows.Forms.Button();
            this.btnViewXmlData = new System.Windows.Forms.Button();
            this.btnViewTraceLog1 = new System.Windows.Forms.Button();
            this.btnViewImportLog = new System.Windows.Forms.Button();
            this.timerControlFlash = new System.Windows.Forms.Timer(this.components);
            this.timerExitSequence = new System.Windows.Forms.Timer(this.components);
            this.btnExitToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnViewLoadReportToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tbxOutputWindowToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDebugControlsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lvwAvailableItemsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lvwAvailableItems = new System.Windows.Forms.ListView();
            this.colHdAvailableItem = new System.Windows.Forms.ColumnHeader();
            this.colHdAvailableDate = new System.Windows.Forms.ColumnHeader();
            this.lvwSelectedItemsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lvwSelectedItems = new System.Windows.Forms.ListView();
            this.colHdSelectedItem = new System.Windows.Forms.ColumnHeader();
            this.colHdSelectedDate = new System.Windows.Forms.ColumnHeader();
            this.btnAddToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddAllToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRemoveToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRemoveAllToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlViewControls = new System.Windows.Forms.Panel();
            this.pnlListBoxControls = new System.Windows.Forms.Panel();
            this.btnViewTraceLogToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnUploadDataToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnCreateDataReportToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarMainPanel)).BeginInit();
            this.pnlMainControls.SuspendLayout();
            this.pnlDebugControls.SuspendLayout();
            this.gbxImportType.SuspendLayout();
            this.pnlViewControls.SuspendLayout();
            this.pnlListBoxControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar.Location = new System.Drawing.Point(0, 509);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarMainPanel});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(718, 22);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 4;
            this.statusBar.Text = "Status";
            this.statusBar.DoubleClick += new System.EventHandler(this.statusBar_DoubleClick);
            // 
            // statusBarMainPanel
            // 
            this.statusBarMainPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarMainPanel.Text = "Ready";
            this.statusBarMainPanel.Width = 718;
            // 
            // pnlMainControls
            // 
            this.pnlMainControls.Controls.Add(this.btnCreateDataReport);
            this.pnlMainControls.Controls.Add(this.btnLoadData);
            this.pnlMainControls.Controls.Add(this.btnClose);
            this.pnlMainControls.Location = new System.Drawing.Point(624, 20);
            this.pnlMainControls.Name = "pnlMainControls";
            this.pnlMainControls.Size = new System.Drawing.Size(88, 96);
            this.pnlMainControls.TabIndex = 0;
            // 
            // btnCreateDataReport
            // 
            this.btnCreateDataReport.BackColor = System.Drawing.SystemColors.Control;
            this.btnCreateDataReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateDataReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateDataReport.Location = new System.Drawing.Point(4, 36);
            this.btnCreateDataReport.Name = "btnCreateDataReport";
            this.btnCreateDataReport.Size = new System.Drawing.Size(80, 24);
            this.btnCreateDataReport.TabIndex = 4;
            this.btnCreateDataReport.TabStop = false;
            this.btnCreateDataReport.Text = "Data Report";
            this.btnCreateDataReportToolTip.SetToolTip(this.btnCreateDataReport, "Create Pre-Load Data Report");
            this.btnCreateDataReport.Click += new System.EventHandler(this.btnCreateDataReport_Click);
            // 
            // btnLoadData
            // 
            this.btnLoadData.BackColor = System.Drawing.SystemColors.Control;
            this.btnLoadData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLoadData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadData.Location = new System.Drawing.Point(4, 68);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(80, 24);
            this.btnLoadData.TabIndex = 3;
            this.btnLoadData.TabStop = false;
            this.btnLoadData.Text = "Load Data";
            this.btnUploadDataToolTip.SetToolTip(this.btnLoadData, "Load Selected Settings");
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(4, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnExitToolTip.SetToolTip(this.btnClose, "Close this Db Loader instance");
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnViewTraceLog
            // 
            this.btnViewTraceLog.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewTraceLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewTraceLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewTraceLog.Location = new System.Drawing.Point(628, 176);
            this.btnViewTraceLog.Name = "btnViewTraceLog";
            this.btnViewTraceLog.Size = new System.Drawing.Size(80, 24);
            this.btnViewTraceLog.TabIndex = 2;
            this.btnViewTraceLog.Text = "Trace Log";
            this.btnViewTraceLogToolTip.SetToolTip(this.btnViewTraceLog, "View Trace Log Information");
            this.btnViewTraceLog.Click += new System.EventHandler(this.btnViewTraceLog_Click);
            // 
            // btnViewLoadReport
            // 
            this.btnViewLoadReport.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewLoadReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewLoadReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewLoadReport.Location = new System.Drawing.Point(4, 4);
            this.btnViewLoadReport.Name = "btnViewLoadReport";
            this.btnViewLoadReport.Size = new System.Drawing.Size(80, 24);
            this.btnViewLoadReport.TabIndex = 1;
            this.btnViewLoadReport.Text = "Load Report";
            this.btnViewLoadReportToolTip.SetToolTip(this.btnViewLoadReport, "View Load Summary and Error Report");
            this.btnViewLoadReport.Click += new System.EventHandler(this.btnViewLoadReport_Click);
            // 
            // btnCheckDbAccess
            // 
            this.btnCheckDbAccess.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckDbAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckDbAccess.Location = new System.Drawing.Point(392, 72);
            this.btnCheckDbAccess.Name = "btnCheckDbAccess";
            this.btnCheckDbAccess.Size = new System.Drawing.Size(104, 20);
            this.btnCheckDbAccess.TabIndex = 2;
            this.btnCheckDbAccess.TabStop = false;
            this.btnCheckDbAccess.Text = "Chk Db Access";
            this.btnCheckDbAccess.Click += new System.EventHandler(this.btnCheckDbAccess_Click);
            // 
            // btnCheckVersionInfo
            // 
            this.btnCheckVersionInfo.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheckVersionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckVersionInfo.Location = new System.Drawing.Point(500, 72);
            this.btnCheckVersionInfo.Name = "btnCheckVersionInfo";
            this.btnCheckVersionInfo.Size = new System.Drawing.Size(104, 20);
            this.btnCheckVersionInfo.TabIndex = 3;
            this.btnCheckVersionInfo.TabStop = false;
            this.btnCheckVersionInfo.Text = "Chk Version Info";
            this.btnCheckVersionInfo.Click += new System.EventHandler(this.btnCheckVersionInfo_Click);
            // 
            // tbxOutputWindow
            // 
            this.tbxOutputWindow.BackColor = System.Drawing.Color.White;
            this.tbxOutputWindow.ContextMenu = this.contextMenuOutput;
            this.tbxOutputWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxOutputWindow.Location = new System.Drawing.Point(49, 216);
            this.tbxOutputWindow.Multiline = true;
            this.tbxOutputWindow.Name = "tbxOutputWindow";
            this.tbxOutputWindow.ReadOnly = true;
            this.tbxOutputWindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxOutputWindow.Size = new System.Drawing.Size(620, 172);
            this.tbxOutputWindow.TabIndex = 3;
            this.tbxOutputWindow.TabStop = false;
            this.tbxOutputWindow.Text = "";
            this.tbxOutputWindowToolTip.SetToolTip(this.tbxOutputWindow, "Event Display Window");
            // 
            // contextMenuOutput
            // 
            this.contextMenuOutput.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItemCopyOutputText,
            this.menuItem1,
            this.menuItemDeleteOutput});
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "-";
            // 
            // menuItemCopyOutputText
            // 
            this.menuItemCopyOutputText.Index = 1;
            this.menuItemCopyOutputText.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuItemCopyOutputText.Text = "&Copy";
            this.menuItemCopyOutputText.Click += new System.EventHandler(this.menuItemCopyOutputText_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // menuItemDeleteOutput
            // 
            this.menuItemDeleteOutput.Index = 3;
            this.menuItemDeleteOutput.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.menuItemDeleteOutput.Text = "&Delete";
            this.menuItemDeleteOutput.Click += new System.EventHandler(this.menuItemDeleteOutput_Click);
            // 
            // pnlDebugControls
            // 
            this.pnlDebugControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDebugControls.Controls.Add(this.btnViewDataReport);
            this.pnlDebugControls.Controls.Add(this.gbxImportType);
            this.pnlDebugControls.Controls.Add(this.btnViewXmlData);
            this.pnlDebugControls.Controls.Add(this.btnViewTraceLog1);
            this.pnlDebugControls.Controls.Add(this.btnViewImportLog);
            this.pnlDebugControls.Controls.Add(this.btnCheckDbAccess);
            this.pnlDebugControls.Controls.Add(this.btnCheckVersionInfo);
            this.pnlDebugControls.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDebugControls.Location = new System.Drawing.Point(49, 396);
            this.pnlDebugControls.Name = "pnlDebugControls";
            this.pnlDebugControls.Size = new System.Drawing.Size(620, 108);
            this.pnlDebugControls.TabIndex = 2;
            this.pnlDebugControlsToolTip.SetToolTip(this.pnlDebugControls, "CAUTION - for development, test, and debug only!");
            // 
            // btnViewDataReport
            // 
            this.btnViewDataReport.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewDataReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewDataReport.Location = new System.Drawing.Point(500, 44);
            this.btnViewDataReport.Name = "btnViewDataReport";
            this.btnViewDataReport.Size = new System.Drawing.Size(104, 20);
            this.btnViewDataReport.TabIndex = 5;
            this.btnViewDataReport.TabStop = false;
            this.btnViewDataReport.Text = "View Data Report";
            this.btnViewDataReport.Click += new System.EventHandler(this.btnViewDataReport_Click);
            // 
            // gbxImportType
            // 
            this.gbxImportType.Controls.Add(this.radioButtonImportXml);
            this.gbxImportType.Controls.Add(this.radioButtonImportPdr);
            this.gbxImportType.Controls.Add(this.btnOpenImportFile);
            this.gbxImportType.Controls.Add(this.btnImportData);
            this.gbxImportType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxImportType.Location = new System.Drawing.Point(12, 5);
            this.gbxImportType.Name = "gbxImportType";
            this.gbxImportType.Size = new System.Drawing.Size(184, 91);
            this.gbxImportType.TabIndex = 1;
            this.gbxImportType.TabStop = false;
            this.gbxImportType.Text = "Select Import";
            // 
            // radioButtonImportXml
            // 
            this.radioButtonImportXml.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioButtonImportXml.Enabled = false;
            this.radioButtonImportXml.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonImportXml.Location = new System.Drawing.Point(12, 44);
            this.radioButtonImportXml.Name = "radioButtonImportXml";
            this.radioButtonImportXml.Size = new System.Drawing.Size(48, 20);
            this.radioButtonImportXml.TabIndex = 1;
            this.radioButtonImportXml.Text = "XML";
            // 
            // radioButtonImportPdr
            // 
            this.radioButtonImportPdr.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioButtonImportPdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonImportPdr.Location = new System.Drawing.Point(12, 24);
            this.radioButtonImportPdr.Name = "radioButtonImportPdr";
            this.radioButtonImportPdr.Size = new System.Drawing.Size(48, 20);
            this.radioButtonImportPdr.TabIndex = 0;
            this.radioButtonImportPdr.Text = "PDR";
            this.radioButtonImportPdr.CheckedChanged += new System.EventHandler(this.radioButtonSelectImport_CheckedChanged);
            // 
            // btnOpenImportFile
            // 
            this.btnOpenImportFile.BackColor = System.Drawing.SystemColors.Control;
            this.btnOpenImportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenImportFile.Location = new System.Drawing.Point(68, 20);
            this.btnOpenImportFile.Name = "btnOpenImportFile";
            this.btnOpenImportFile.Size = new System.Drawing.Size(104, 20);
            this.btnOpenImportFile.TabIndex = 2;
            this.btnOpenImportFile.TabStop = false;
            this.btnOpenImportFile.Text = "Open Import File";
            this.btnOpenImportFile.Click += new System.EventHandler(this.btnOpenImportFile_Click);
            // 
            // btnImportData
            // 
            this.btnImportData.BackColor = System.Drawing.SystemColors.Control;
            this.btnImportData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportData.Location = new System.Drawing.Point(68, 48);
            this.btnImportData.Name = "btnImportData";
            this.btnImportData.Size = new System.Drawing.Size(104, 20);
            this.btnImportData.TabIndex = 3;
            this.btnImportData.TabStop = false;
            this.btnImportData.Text = "Import Data";
            this.btnImportData.Click += new System.EventHandler(this.btnImportData_Click);
            // 
            // btnViewXmlData
            // 
            this.btnViewXmlData.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewXmlData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewXmlData.Location = new System.Drawing.Point(392, 44);
            this.btnViewXmlData.Name = "btnViewXmlData";
            this.btnViewXmlData.Size = new System.Drawing.Size(104, 20);
            this.btnViewXmlData.TabIndex = 4;
            this.btnViewXmlData.TabStop = false;
            this.btnViewXmlData.Text = "View Xml Data";
            this.btnViewXmlData.Click += new System.EventHandler(this.btnViewXmlData_Click);
            // 
            // btnViewTraceLog1
            // 
            this.btnViewTraceLog1.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewTraceLog1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewTraceLog1.Location = new System.Drawing.Point(500, 16);
            this.btnViewTraceLog1.Name = "btnViewTraceLog1";
            this.btnViewTraceLog1.Size = new System.Drawing.Size(104, 20);
            this.btnViewTraceLog1.TabIndex = 3;
            this.btnViewTraceLog1.TabStop = false;
            this.btnViewTraceLog1.Text = "View Trace Log";
            this.btnViewTraceLog1.Click += new System.EventHandler(this.btnViewTraceLog_Click);
            // 
            // btnViewImportLog
            // 
            this.btnViewImportLog.BackColor = System.Drawing.SystemColors.Control;
            this.btnViewImportLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewImportLog.Location = new System.Drawing.Point(392, 16);
            this.btnViewImportLog.Name = "btnViewImportLog";
            this.btnViewImportLog.Size = new System.Drawing.Size(104, 20);
            this.btnViewImportLog.TabIndex = 2;
            this.btnViewImportLog.TabStop = false;
            this.btnViewImportLog.Text = "View Import Log";
            this.btnViewImportLog.Click += new System.EventHandler(this.btnViewImportLog_Click);
            // 
            // timerControlFlash
            // 
            this.timerControlFlash.Interval = 1000;
            this.timerControlFlash.Tick += new System.EventHandler(this.timerControlFlash_Tick);
            // 
            // timerExitSequence
            // 
            this.timerExitSequence.Tick += new System.EventHandler(this.timerExitSequence_Tick);
            // 
            // pnlDebugControlsToolTip
            // 
            this.pnlDebugControlsToolTip.AutomaticDelay = 200;
            this.pnlDebugControlsToolTip.AutoPopDelay = 2000;
            this.pnlDebugControlsToolTip.InitialDelay = 50;
            this.pnlDebugControlsToolTip.ReshowDelay = 50;
            // 
            // btnAdd
            // 
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(288, 52);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(36, 20);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = ">";
            this.btnAddToolTip.SetToolTip(this.btnAdd, "Select a Setting from the Available List");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddAll.Location = new System.Drawing.Point(288, 84);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(36, 20);
            this.btnAddAll.TabIndex = 8;
            this.btnAddAll.Text = ">>";
            this.btnAddAllToolTip.SetToolTip(this.btnAddAll, "Select ALL Settings from the Available List");
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.Location = new System.Drawing.Point(288, 116);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(36, 20);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "<";
            this.btnRemoveToolTip.SetToolTip(this.btnRemove, "Remove a  Setting from the Selected List");
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveAll.Location = new System.Drawing.Point(288, 148);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(36, 20);
            this.btnRemoveAll.TabIndex = 10;
            this.btnRemoveAll.Text = "<<";
            this.btnRemoveAllToolTip.SetToolTip(this.btnRemoveAll, "Remove ALL Settings from the Selected List");
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Available";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(336, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "Selected";
            // 
            // lvwAvailableItemsToolTip
            // 
            this.lvwAvailableItemsToolTip.AutomaticDelay = 200;
            this.lvwAvailableItemsToolTip.AutoPopDelay = 2000;
            this.lvwAvailableItemsToolTip.InitialDelay = 50;
            this.lvwAvailableItemsToolTip.ReshowDelay = 50;
            // 
            // lvwAvailableItems
            // 
            this.lvwAvailableItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdAvailableItem,
            this.colHdAvailableDate});
            this.lvwAvailableItems.FullRowSelect = true;
            this.lvwAvailableItems.GridLines = true;
            this.lvwAvailableItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwAvailableItems.LabelWrap = false;
            this.lvwAvailableItems.Location = new System.Drawing.Point(4, 20);
            this.lvwAvailableItems.Name = "lvwAvailableItems";
            this.lvwAvailableItems.Size = new System.Drawing.Size(280, 180);
            this.lvwAvailableItems.TabIndex = 5;
            this.lvwAvailableItemsToolTip.SetToolTip(this.lvwAvailableItems, "Settings available for load ");
            this.lvwAvailableItems.View = System.Windows.Forms.View.Details;
            this.lvwAvailableItems.DoubleClick += new System.EventHandler(this.lvwAvailableItems_DoubleClick);
            // 
            // colHdAvailableItem
            // 
            this.colHdAvailableItem.Text = "Setting";
            this.colHdAvailableItem.Width = 180;
            // 
            // colHdAvailableDate
            // 
            this.colHdAvailableDate.Text = "Date";
            this.colHdAvailableDate.Width = 80;
            // 
            // lvwSelectedItemsToolTip
            // 
            this.lvwSelectedItemsToolTip.AutomaticDelay = 200;
            this.lvwSelectedItemsToolTip.AutoPopDelay = 2000;
            this.lvwSelectedItemsToolTip.InitialDelay = 50;
            this.lvwSelectedItemsToolTip.ReshowDelay = 50;
            // 
            // lvwSelectedItems
            // 
            this.lvwSelectedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdSelectedItem,
            this.colHdSelectedDate});
            this.lvwSelectedItems.FullRowSelect = true;
            this.lvwSelectedItems.GridLines = true;
            this.lvwSelectedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwSelectedItems.LabelWrap = false;
            this.lvwSelectedItems.Location = new System.Drawing.Point(328, 20);
            this.lvwSelectedItems.Name = "lvwSelectedItems";
            this.lvwSelectedItems.Size = new System.Drawing.Size(280, 180);
            this.lvwSelectedItems.TabIndex = 6;
            this.lvwSelectedItemsToolTip.SetToolTip(this.lvwSelectedItems, "Settings selected to load");
            this.lvwSelectedItems.View = System.Windows.Forms.View.Details;
            this.lvwSelectedItems.DoubleClick += new System.EventHandler(this.lvwSelectedItems_DoubleClick);
            // 
            // colHdSelectedItem
            // 
            this.colHdSelectedItem.Text = "Setting";
            this.colHdSelectedItem.Width = 180;
            // 
            // colHdSelectedDate
            // 
            this.colHdSelectedDate.Text = "Date";
            this.colHdSelectedDate.Width = 80;
            // 
            // btnAddToolTip
            // 
            this.btnAddToolTip.AutomaticDelay = 200;
            this.btnAddToolTip.AutoPopDelay = 2000;
            this.btnAddToolTip.InitialDelay = 50;
            this.btnAddToolTip.ReshowDelay = 50;
            // 
            // btnAddAllToolTip
            // 
            this.btnAddAllToolTip.AutomaticDelay = 200;
            this.btnAddAllToolTip.AutoPopDelay = 2000;
            this.btnAddAllToolTip.InitialDelay = 50;
            this.btnAddAllToolTip.ReshowDelay = 50;
            // 
            // btnRemoveToolTip
            // 
            this.btnRemoveToolTip.AutomaticDelay = 200;
            this.btnRemoveToolTip.AutoPopDelay = 2000;
            this.btnRemoveToolTip.InitialDelay = 50;
            this.btnRemoveToolTip.ReshowDelay = 50;
            // 
            // btnRemoveAllToolTip
            // 
            this.btnRemoveAllToolTip.AutomaticDelay = 200;
            this.btnRemoveAllToolTip.AutoPopDelay = 2000;
            this.btnRemoveAllToolTip.InitialDelay = 50;
            this.btnRemoveAllToolTip.ReshowDelay = 50;
            // 
            // pnlViewControls
            // 
            this.pnlViewControls.Controls.Add(this.btnViewLoadReport);
            this.pnlViewControls.Location = new System.Drawing.Point(624, 136);
            this.pnlViewControls.Name = "pnlViewControls";
            this.pnlViewControls.Size = new System.Drawing.Size(88, 32);
            this.pnlViewControls.TabIndex = 13;
            // 
            // pnlListBoxControls
            // 
            this.pnlListBoxControls.Controls.Add(this.lvwSelectedItems);
            this.pnlListBoxControls.Controls.Add(this.lvwAvailableItems);
            this.pnlListBoxControls.Controls.Add(this.btnAdd);
            this.pnlListBoxControls.Controls.Add(this.btnRemove);
            this.pnlListBoxControls.Controls.Add(this.btnRemoveAll);
            this.pnlListBoxControls.Controls.Add(this.btnAddAll);
            this.pnlListBoxControls.Controls.Add(this.label1);
            this.pnlListBoxControls.Controls.Add(this.label2);
            this.pnlListBoxControls.Location = new System.Drawing.Point(4, 4);
            this.pnlListBoxControls.Name = "pnlListBoxControls";
            this.pnlListBoxControls.Size = new System.Drawing.Size(612, 204);
            this.pnlListBoxControls.TabIndex = 14;
            // 
            // btnViewTraceLogToolTip
            // 
            this.btnViewTraceLogToolTip.AutomaticDelay = 200;
            this.btnViewTraceLogToolTip.AutoPopDelay = 2000;
            this.btnViewTraceLogToolTip.InitialDelay = 50;
            this.btnViewTraceLogToolTip.ReshowDelay = 50;
            // 
            // btnUploadDataToolTip
            // 
            this.btnUploadDataToolTip.AutomaticDelay = 200;
            this.btnUploadDataToolTip.AutoPopDelay = 2000;
            this.btnUploadDataToolTip.InitialDelay = 50;
            this.btnUploadDataToolTip.ReshowDelay = 50;
            // 
            // btnCreateDataReportToolTip
            // 
            this.btnCreateDataReportToolTip.AutomaticDelay = 200;
            this.btnCreateDataReportToolTip.AutoPopDelay = 2000;
            this.btnCreateDataReportToolTip.InitialDelay = 50;
            this.btnCreateDataReportToolTip.ReshowDelay = 50;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(718, 531);
            this.ControlBox = false;
            this.Controls.Add(this.pnlListBoxControls);
            this.Controls.Add(this.pnlViewControls);
            this.Controls.Add(this.pnlDebugControls);
            this.Controls.Add(this.tbxOutputWindow);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.pnlMainControls);
            this.Controls.Add(this.btnViewTraceLog);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exams Data Report";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.DoubleClick += new System.EventHandler(this.statusBar_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarMainPanel)).EndInit();
            this.pnlMainControls.ResumeLayout(false);
            this.pnlDebugControls.ResumeLayout(false);
            this.gbxImportType.ResumeLayout(false);
            this.pnlViewControls.ResumeLayout(false);
            this.pnlListBoxControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //
        //  Controls Collections (GroupBox, TabPanel, Panel, etc.)
        //
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            //
            //  Clean up - allow .Close to fire
            //
            CloseApplication();
        }

        /// <summary>
        /// A load runs only while userPrivilegesOk is true. Otherwise the handler only locks the
        /// view, trace and list controls.
        /// </summary>
        private void btnLoadData_Click(object sender, System.EventArgs e)
        {
            if (userPrivilegesOk)
            {
                // Stops any error flashing and locks the lists so the selection cannot change
                // while LoadData reads it.
                DisableControls();
                applicationStatus = (int)AppCommand.cmd_OK;
                // OR-ing into the reset status means only this load's result decides whether
                // EnableControls shows the error state.
                applicationStatus |= LoadData();
                
                
                
                // EnableControls reads the applicationStatus just computed to choose between the
                // Load Report and Error Report labels.
                EnableControls();
            }
            else
            {
                // Nothing in this branch re-enables the controls locked here. Another action that
                // calls EnableControls is needed.
                DisableControls();
            }
        }

        /// <summary>
        /// The status from OpenImportFile is not checked, so the lists are rebuilt from whatever
        /// importDataPath holds afterwards. After a cancel, that is the default PDR path.
        /// </summary>
        private void btnOpenImportFile_Click(object sender, System.EventArgs e)
        {
            //
            //  Clean up
            //
            tbxOutputWindow.Clear();
            //
            //  Open import Data file
            //
            OpenImportFile();
            //
            //  Initialize forms controls and variables
            //
            InitializeSelectionLists();
        }

        /// <summary>
        /// This handler is also wired to the form's own DoubleClick. SetDebugMode ignores the click
        /// unless Ctrl and Shift are held.
        /// </summary>
        private void statusBar_DoubleClick(object sender, System.EventArgs e)
        {
            SetDebugMode();
        }

        /// <summary>
        /// This fires for both the check and the uncheck of the PDR button, so the path always
        /// follows whichever button is checked afterwards.
        /// </summary>
        private void radioButtonSelectImport_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonImportPdr.Checked)
            {
                importDataPath = defaultImportPdrDataPath;
            }
            else if (radioButtonImportXml.Checked)
            {
                importDataPath = defaultImportXmlDataPath;
            }
        }

        private void btnImportData_Click(object sender, System.EventArgs e)
        {
            // An import needs at least one selected setting. Otherwise, the user is told and
            // nothing is changed.
            if (lvwSelectedItems.Items.Count > 0)
            {
                // ImportData sets and resets the cursor itself, so the cursor is already back to
                // default before EnableControls runs.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                DisableControls();
                applicationStatus = (int)AppCommand.cmd_OK;
                applicationStatus |= ImportData();

                
                
                EnableControls();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.Show("No Settings have been selected for import.\n\n" +
                                "Please select at least one Setting from the\n" +
                                "Available list before attempting import.", 
                                "Import Data", 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// applicationStatus is not reset here. The value left by earlier handlers, OR-ed with this
        /// run's result, decides whether the report is shown or the message is suppressed.
        /// </summary>
        private void btnCreateDataReport_Click(object sender, System.EventArgs e)
        {
            CreateDataReport();

            // The report is shown only if the file exists and no error has been recorded. When an
            // error is recorded, no message is shown because the error was already reported.
            if ((System.IO.File.Exists(this.dataReportPath)) && (applicationStatus != (int)AppCommand.cmd_Error))
            {
                
                // ReportView is shown modally below, so this handler waits until the viewer is
                // closed.
                ReportView reportView = new ReportView();
                // The report path is made absolute before being handed to ReportView, so the
                // viewer does not depend on the current directory.
                string fullDataReportPath = System.IO.Path.GetFullPath(dataReportPath);
                dataReportPath = fullDataReportPath;
                reportView.set_DataReportFilePath(fullDataReportPath);
                // importDataPath is rewritten as an absolute, lowercased path after each shown
                // report. Later imports and loads use this form of the path.
                this.importDataPath = System.IO.Path.GetFullPath(this.importDataPath).ToLower();
                reportView.ShowDialog();
                
            }
            else
            {
                // When no file exists and no error is recorded, the report may just not have been
                // created yet, so the user gets an explanation.
                if (applicationStatus != (int)AppCommand.cmd_Error)
                {
                    MessageBox.Show("The Data Report is not yet available for viewing!\n\n" +
                        "The report will not be available if unexpected application\n" +
                        "errors occurred during startup or data conversion.\n\n" +
                        "Startup, data conversion, progress, and other application\n" +
                        "information can be viewed in the application's event\n" +
                        "display window.",
                        "View Data Report", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Only one of the two reports can open per click, because the two conditions test
        /// applicationStatus against cmd_Error in opposite ways.
        /// </summary>
        private void btnViewLoadReport_Click(object sender, System.EventArgs e)
        {
            if ((System.IO.File.Exists(this.loadReportPath)) && (this.applicationStatus != (int)AppCommand.cmd_Error))
            {
                // Process.Start does not wait, so Notepad stays open independently of the form.
                Process.Start("Notepad.exe", loadReportPath);
            }
            else
            {
                if (this.applicationStatus != (int)AppCommand.cmd_Error)
                {
                    MessageBox.Show("The Load Report is not yet available for viewing!\n\n" +
                        "The report will not be available if unexpected application\n" +
                        "errors occurred during startup or data conversion.\n\n" +
                        "Startup, data conversion, progress, and other application\n" +
                        "information can be viewed in the application's event\n" +
                        "display window.",
                        "View Load Report", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The error report opens only when applicationStatus equals the error code exactly,
            // which is the complement of the load report condition above.
            if ((System.IO.File.Exists(this.errorReportPath)) && (this.applicationStatus == (int)AppCommand.cmd_Error))
            {
                Process.Start("Notepad.exe", errorReportPath);
            }
        }

        /// <summary>
        /// Debug-panel button. The import log is deleted at startup, so the message appears until
        /// an import writes a new one.
        /// </summary>
        private void btnViewImportLog_Click(object sender, System.EventArgs e)
        {
            if (System.IO.File.Exists(importLogPath))
            {
                Process.Start("Notepad.exe", importLogPath);
            }
            else
            {
                MessageBox.Show("The Conversion Log is not available!", "View Import Log");
            }
        }

        /// <summary>
        /// Trace.AutoFlush is set in InitializeTraceLog, so the file already holds every line
        /// written so far. A FileStream opened with only a mode allows other processes to read it.
        /// </summary>
        private void btnViewTraceLog_Click(object sender, System.EventArgs e)
        {
            if (System.IO.File.Exists(this.traceLogPath))
            {
                Process.Start("Notepad.exe", this.traceLogPath);
            }
            else
            {
                MessageBox.Show("The Trace Log is not available!", "View Trace Log");
            }
        }

        /// <summary>
        /// Shows the data report as plain text in Notepad, unlike the Data Report button, which
        /// opens it in ReportView.
        /// </summary>
        private void btnViewDataReport_Click(object sender, System.EventArgs e)
        {
            if (System.IO.File.Exists(dataReportPath))
            {
                Process.Start("Notepad.exe", dataReportPath);
            }
            else
            {
                MessageBox.Show("The Data Report is not available!", "View Data Report");
            }
        }

        /// <summary>
        /// A form closed after ShowDialog is hidden rather than disposed, so the same viewer can be
        /// shown again on each click.
        /// </summary>
        private void btnViewXmlData_Click(object sender, System.EventArgs e)
        {
            xmlView.ShowDialog();
        }

        private void btnCheckDbAccess_Click(object sender, System.EventArgs e)
        {
            CheckDbAccess();
        }

        /// <summary>
        /// The database version is checked only when the application version check passes.
        /// CheckDatabaseVersion reports nothing unless a connection is already open.
        /// </summary>
        private void btnCheckVersionInfo_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (CheckApplicationVersionInfo() == (int)AppCommand.cmd_OK)
            {
                CheckDatabaseVersion();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clears the whole output window, not just the selected text. It is reached from the
        /// context menu or the Del shortcut.
        /// </summary>
        private void menuItemDeleteOutput_Click(object sender, System.EventArgs e)
        {
            tbxOutputWindow.Clear();
        }

        /// <summary>
        /// Copies only the selected text, and only when something is selected.
        /// </summary>
        private void menuItemCopyOutputText_Click(object sender, System.EventArgs e)
        {
            if (tbxOutputWindow.SelectedText.Length > 0)
            {
                // Passing true keeps the copied text on the clipboard after the application exits.
                Clipboard.SetDataObject(tbxOutputWindow.SelectedText, true);
            }
            else
            {
                MessageBox.Show("No text was selected!", 
                                "Copy to Clipboard", 
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Each one-second tick alternates the button between crimson text on dark gray and black
        /// text on the system control colour. The current back colour decides which state comes
        /// next.
        /// </summary>
        private void timerControlFlash_Tick(object sender, System.EventArgs e)
        {
            System.Drawing.Color color = SystemColors.Control;

            Color defaultColorDarkGray = Color.DarkGray;
            // Any back colour other than DarkGray, including the system control colour set by
            // DisableControls, leads to the error colours on the next tick.
            if (btnViewLoadReport.BackColor != defaultColorDarkGray)
            {
                //
                //  Flash Colors on and off alternately
                //
                Color cBackColor = SystemColors.Control;
                Color newBackColor = Color.Crimson;
                this.btnViewLoadReport.ForeColor = newBackColor;
                Color cBackColor2 = SystemColors.Control;
                Color newBackColor1 = Color.DarkGray;
                btnViewLoadReport.BackColor = newBackColor1;
            }
            else
            {
                Color cBackColor3 = SystemColors.Control;
                Color newBackColor2 = Color.Black;
                btnViewLoadReport.ForeColor = newBackColor2;
                System.Drawing.Color cBackColor4 = SystemColors.Control;
                System.Drawing.Color newBackColor3 = SystemColors.Control;
                btnViewLoadReport.BackColor = newBackColor3;
            }
        }

        /// <summary>
        /// The first tick closes the form and ends the application through CloseApplication.
        /// </summary>
        private void timerExitSequence_Tick(object sender, System.EventArgs e)
        {
            CloseApplication();
        }

        /// <summary>
        /// Flushes and closes the trace log stream before closing the form. Application.Exit then
        /// ends the message loop even while other dialogs are open.
        /// </summary>
        private void CloseApplication()
        {
            //
            //  Clean up - allow .Close to fire
            //
            if (traceLog != null)
            {
                // Flushing before Close writes any buffered trace bytes to the trace file.
                traceLog.Flush();
                traceLog.Close();
            }
            // Close raises the form's Closing event. Application.Exit then ends the message loop.
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Creates the pre-load data report for the selected settings. It returns the
        /// CheckImportDataPath status when validation fails, otherwise the report manager's status.
        /// </summary>
        private int CreateDataReport()
        {
            //
            //  Create Load Data Report
            //
            int status = CheckImportDataPath();
            
            // On a validation failure, CheckImportDataPath has already shown its message and set
            // the status bar. No controls are touched and no file is written.
            if (status == (int)AppCommand.cmd_OK)
            {
                // Controls are locked before the manager runs and unlocked again by EnableControls
                // after its result is OR-ed in.
                DisableControls();
                // The selected list is read into arlUniqueSettingIdList before the manager runs,
                // because the manager receives only that list, not the list view.
                GetUniqueSettingIdList();
                // The manager is given the output window, so its progress text appears there
                // during the run.
                DataReportManager mgr = new DataReportManager(tbxOutputWindow);
                string dataReport_TempFileName = "";
                // Only the file name is kept here. The report is always written into
                // dbLoaderFilesPath, not next to the input file.
                string tmp = System.IO.Path.GetFileName(importDataPath);
                // Builds the report name from the import file name without its last extension. For
                // example, "csedata.cse" becomes "csedata_drpt.txt". CheckImportDataPath has
                // already required a known extension, so a dot is present.
                dataReport_TempFileName = tmp.Substring(0, tmp.LastIndexOf(".")) + "_drpt.txt";
                mgr.ApplicationVersion = applicationVersion;
                mgr.LoaderVersion = loaderVersion;
                // The report is given the fixed text "Report Only" in place of a database version.
                // dbVersion is not passed.
                mgr.DbVersion = "Report Only";
                mgr.XsdVersion = xsdVersion;
                mgr.DataFileVersion = dataFileVersion;
                mgr.CollectorVersion = collectorVersion;
                // dbLoaderFilesPath ends with a backslash, so plain concatenation gives a valid
                // path. The result is lowercased to match the lowercased importDataPath handling
                // elsewhere.
                string tempPath = dbLoaderFilesPath + dataReport_TempFileName;
                tempPath = tempPath.ToLower();
                this.dataReportPath = tempPath;
                // The manager receives the input path, the report path and the keys built by
                // GetUniqueSettingIdList. Its returned status replaces the validation status.
                status = mgr.CreateDataReport(importDataPath, tempPath, arlUniqueSettingIdList);
                // Errors accumulate into applicationStatus by OR. A later success does not clear
                // an earlier error; only the handlers that reset it to cmd_OK do that.
                applicationStatus |= status;
                // EnableControls reads the accumulated applicationStatus, so an error recorded by
                // an earlier run keeps the Error Report label even after this run succeeds.
                EnableControls();
                if (status == (int)AppCommand.cmd_Error)
                {
                    // The flashing Load Report button is the visible error cue. DisableControls
                    // stops the flashing on the next action.
                    timerControlFlash.Start();
                }
            }
            // The caller btnCreateDataReport_Click ignores this value and reads applicationStatus
            // and the report file instead.
            return status;
        }

        /// <summary>
        /// Accepts only the extensions .pdr, .cse, .im and .xml, compared case-insensitively. A
        /// path with no dot is rejected before Substring runs, because Substring(-1) would throw.
        /// </summary>
        private static int CheckFileExtension(string filePath)
        {
            string tmp;
            int status = (int)AppCommand.cmd_OK;

            // LastIndexOf scans the whole path, including folder names, which is why a dot in a
            // folder can decide the result.
            int dotPosition = filePath.LastIndexOf(".");
            if (dotPosition < 0)
            {
                Trace.WriteLine("The File: " + filePath + " contains an invalid file extension!");
                return (int)AppCommand.cmd_Error;
            }
            // The extension is taken from the last dot in the whole path, so a dot in a folder
            // name counts. For example, "c:\a.b\file" yields ".b\file", which is rejected.
            tmp = filePath.Substring(dotPosition);
            tmp = tmp.ToLower();

            // ".xml" is accepted here alongside the three data extensions, so one check serves
            // both the PDR and the XML pickers.
            if (!tmp.Equals(".pdr") && !tmp.Equals(".cse") && !tmp.Equals(".im") && !tmp.Equals(".xml"))
            {
                Trace.WriteLine("The File: " + filePath + " contains an invalid file extension!");
                status = (int)AppCommand.cmd_Error;
            }
            return status;
        }

        /// <summary>
        /// This validates importDataPath before a report or load runs. The path must be non-empty,
        /// the file must exist, it must be larger than 10000 bytes, and its first line must hold
        /// "Exams" for .pdr/.cse/.im files or the XML declaration for .xml files.
        /// </summary>
        private int CheckImportDataPath()
        {
            int status = (int)AppCommand.cmd_OK;
            string errMsgText = null;
            // An empty path is traced only once, in the shared failure block at the end, not here.
            if (importDataPath.Length.Equals(0))
            {
                errMsgText = ("The required PDR File specification has not been provided!");
                status = (int)AppCommand.cmd_Error;
            }
            else
            {
                //
                //  Verify PDR file exists and that it is a valid PDR conversion file
                //
                if (!System.IO.File.Exists(importDataPath))
                {
                    // The quoted path is kept in the message so the exact file looked for is
                    // visible in both the message box and the trace.
                    errMsgText = "The conversion file requested,  \"" +
                                 importDataPath + "\",  could not be found!";
                    Trace.WriteLine(errMsgText, this.ToString());
                    status = (int)AppCommand.cmd_Error;
                }
                else if (System.IO.File.Exists(importDataPath))
                {
                    // The FileInfo gives both the size and the extension. The existence test above
                    // keeps the Length read from throwing.
                    System.IO.FileInfo logFile = new System.IO.FileInfo(importDataPath);
                    // Files of 10000 bytes or fewer are rejected without being read, whatever
                    // their extension.
                    if (logFile.Length > 10000)
                    {
                        // FileInfo.Extension is compared case-sensitively here. Callers lowercase
                        // importDataPath, so an upper-case extension only reaches this check when
                        // the path was set without lowercasing.
                        if (logFile.Extension.Equals(".pdr") || logFile.Extension.Equals(".cse") || logFile.Extension.Equals(".im"))
                        {
                            // The using block closes the reader even when the catch below handles
                            // a read error.
                            using (System.IO.StreamReader sReader = new System.IO.StreamReader(importDataPath))
                            {
                                try
                                {
                                    // An empty file skips the content check and keeps status OK.
                                    // Only the size test above guards against it.
                                    if (!(sReader.Peek() < 0))
                                    {
                                        // Peek returned a character, so ReadLine gives the first
                                        // line, which may be empty if the file starts with a line
                                        // break.
                                        string line = sReader.ReadLine();
                                        // The marker must appear somewhere on the first line,
                                        // matched case-sensitively.
                                        if (line.ToString().IndexOf("Exams") < 0)
                                        {
                                            errMsgText = importDataPath + " is not a valid PDR File!";
                                            Trace.WriteLine(errMsgText, this.ToString());
                                            status = (int)AppCommand.cmd_Error;
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Trace.WriteLine(exc.Message + this.ToString());
                                    // OR-ing the error into status keeps any error already
                                    // recorded instead of replacing it.
                                    status |= (int)AppCommand.cmd_Error;
                                }
                            }
                        }
                        else if (logFile.Extension.Equals(".xml"))
                        {
                            using (System.IO.StreamReader sReader = new System.IO.StreamReader(importDataPath))
                            {
                                try
                                {
                                    if (!(sReader.Peek() < 0))
                                    {
                                        string line = sReader.ReadLine();

                                        // Only the start of the declaration is matched, so any
                                        // encoding or standalone attributes after the version are
                                        // allowed.
                                        string tmp = "<?xml version=\"1.0\"";
                                        // The declaration must be on the first line exactly as
                                        // written. A byte order mark or single quotes would not
                                        // match.
                                        if (line.IndexOf(tmp) < 0)
                                        {
                                            errMsgText = importDataPath + " is not a valid XML File!";
                                            Trace.WriteLine(errMsgText, this.ToString());
                                            status = (int)AppCommand.cmd_Error;
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Trace.WriteLine(exc.Message + this.ToString());
                                    status |= (int)AppCommand.cmd_Error;
                                }
                            }
                        }
                        else
                        {
                            // This path is taken by a file larger than 10000 bytes whose extension
                            // is none of the four accepted ones.
                            errMsgText = importDataPath + " is not a valid PDR or XML File!";
                            Trace.WriteLine(errMsgText, this.ToString());
                            status = (int)AppCommand.cmd_Error;
                        }
                    }
                    else
                    {
                        // This path is taken by a file of 10000 bytes or fewer. Its extension is
                        // never looked at.
                        errMsgText = importDataPath + " is not a valid PDR or XML File!";
                        Trace.WriteLine(errMsgText, this.ToString());
                        status = (int)AppCommand.cmd_Error;
                    }
                }
            }
            // Every failure path above sets errMsgText, so the message box always carries a
            // reason. The main panel is re-enabled so the user can still close the form.
            if (status != (int)AppCommand.cmd_OK)
            {
                MessageBox.Show(errMsgText +
                                "\n\nPlease close this application and ensure the ExamsPC Application is installed and\n" +
                                "setup properly with data entered and saved for at least one Setting.",
                                "Data Upload",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Only the main panel is re-enabled. The view and list panels keep whatever state
                // the caller left them in.
                this.pnlMainControls.Enabled = true;
                Trace.WriteLine(errMsgText, this.ToString());
                tbxOutputWindow.AppendText(errMsgText + "\r\n");
                // The status bar word "Errors" stays until the next operation writes its own
                // status text.
                statusBarMainPanel.Text = "Errors";
            }
            return status;
        }

        private int ImportData()
        {
            // The cursor is reset only at the end of this method, after the report-button update.
            Cursor.Current = Cursors.WaitCursor;
            // "Converting" shows during validation and the import. It is always replaced by one of
            // the two outcome texts below.
            statusBarMainPanel.Text = "Converting";
            int status = CheckImportDataPath();
            
            if (status == (int)AppCommand.cmd_OK)
            {
                // The keys are rebuilt from the Selected list immediately before the manager call,
                // so they match what the user sees.
                GetUniqueSettingIdList();
                // The manager's import result replaces the OK validation status and decides the
                // outcome message.
                status = NewDbLoadManager().ImportData(importDataPath, arlUniqueSettingIdList);
            }
            // A validation failure also reaches the failure branch, so "Data Conversion Failed"
            // follows the validation message.
            if (status == (int)AppCommand.cmd_OK)
            {
                tbxOutputWindow.AppendText("\r\nConversion Successful.\r\n");
                Trace.WriteLine("\r\nConversion Successful.");
                statusBarMainPanel.Text = "Successful";
            }
            else
            {
                tbxOutputWindow.AppendText("\r\nData Conversion Failed.\r\n");
                Trace.WriteLine("\r\nData Conversion Failed.");
                statusBarMainPanel.Text = "Errors were encountered";
            }

            // Enables the view button when either report exists, whatever this import's status
            // was.
            if (System.IO.File.Exists(this.loadReportPath))
            {
                // The button lives inside pnlViewControls, so it is clickable only once
                // EnableControls has enabled that panel.
                this.btnViewLoadReport.Enabled = true;
            }
            else if (System.IO.File.Exists(this.errorReportPath))
            {
                btnViewLoadReport.Enabled = true;
            }
            else
            {
                this.btnViewLoadReport.Enabled = false;
            }
            Cursor.Current = Cursors.Default;
            return status;
            
        }

        /// <summary>
        /// Resolves the TNS name before pinging, because the ping target comes from the connection
        /// string. The database connection is attempted only when the client exists and the network
        /// is alive.
        /// </summary>
        private int LoadData()
        {
            // This always holds true, so the later test just checks whether the debug panel is
            // visible.
            bool flagVisible = true;
            int status = (int)AppCommand.cmd_OK;
            // GetIwebConnection rebuilds dbConnection and dbConnectionString. GetTnsName must run
            // after it, because it parses that string.
            this.GetIwebConnection();
            this.GetTnsName();
            //
            //  Test for Network Access
            //
            if (CheckForNetworkAccess(tnsnameDbCnn) != (int)AppCommand.cmd_OK)
            {
                // networkIsAlive is only ever cleared in this method, never set to true, so a
                // failed ping stays failed for the rest of the session.
                this.networkIsAlive = false;
            }
            // When either flag is false, no connection is opened, and the open-state check below
            // reports that there is no database connection.
            if ((this.hasOracleClient) && this.networkIsAlive)
            {
                this.GetDbConnection();
            }
            // With no selected settings, the user gets a message and nothing else changes: no
            // validation, no version check and no list clearing.
            if (lvwSelectedItems.Items.Count > 0)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                status = CheckImportDataPath();
                // This branch needs both a valid input file and a connection that is actually
                // open. A connection closed by GetDbConnection after a role failure also lands
                // here.
                if (status == (int)AppCommand.cmd_OK && (dbConnection == null || dbConnection.State != System.Data.ConnectionState.Open))
                {
                    tbxOutputWindow.AppendText("No connection to the FSVeg database.\r\n");
                    // 9 is a non-OK status, so the version check and the load below are skipped.
                    status = 9;
                }
                if (status == (int)AppCommand.cmd_OK)
                {
                    statusBarMainPanel.Text = "Checking Version Info";
                    // CheckDatabaseVersion writes the version and any mismatch to the output
                    // window itself. This line adds the short summary.
                    if (CheckDatabaseVersion() != (int)AppCommand.cmd_OK)
                    {
                        tbxOutputWindow.AppendText("Incorrect Database Version!\r\n\r\n");
                        Trace.WriteLine("Incorrect Database Version!");
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        // This early return skips the list clearing, the report-button update and
                        // the outcome message. The caller still runs EnableControls.
                        return 9;
                    }
                    GetUniqueSettingIdList();
                    // The manager is given the open connection and the fresh keys. Its status
                    // replaces the earlier OK.
                    status = NewDbLoadManager().LoadData(importDataPath, dbConnection, arlUniqueSettingIdList);
                }
                // The button is only ever enabled here, never disabled, so a report left from an
                // earlier step keeps it available.
                if (System.IO.File.Exists(this.loadReportPath) || System.IO.File.Exists(this.errorReportPath))
                {
                    this.btnViewLoadReport.Enabled = true;
                }
                if (status == (int)AppCommand.cmd_OK)
                {
                    tbxOutputWindow.AppendText("\r\nLoading into FSVeg Complete.\r\n");
                    Trace.WriteLine("\r\nLoading into FSVeg Complete.");
                    statusBarMainPanel.Text = "Successful";
                }
                else
                {
                    tbxOutputWindow.AppendText("\r\nLoading into FSVeg Failed.\r\n");
                    Trace.WriteLine("\r\nLoading into FSVeg Failed.");
                    statusBarMainPanel.Text = "Errors were encountered";
                }

                // Both lists are emptied after a load attempt, whether or not it succeeded, so the
                // user must reopen a file to pick settings again.
                lvwAvailableItems.Items.Clear();
                lvwSelectedItems.Items.Clear();
                // With both lists empty, UpdateUiControls disables Data Report, Add, Add All,
                // Remove and Remove All.
                UpdateUiControls();
                

                // The debug panel is re-enabled only when it is currently shown, because
                // DisableControls disables its parent content.
                if (pnlDebugControls.Visible == flagVisible)
                {
                    // DisableControls does not touch this panel. It is re-enabled here only when
                    // SetDebugMode has made it visible.
                    pnlDebugControls.Enabled = true;
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.Show("No Settings have been selected for load.\n\n" +
                                "Please select at least one Setting from the\n" +
                                "Available list before attempting load.",
                                "Load Data",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Without a selection, this returns the initial OK, so the caller's EnableControls
            // shows the Load Report label.
            return status;
        }

        /// <summary>
        /// Each entry is the setting text and its date joined by "_". For example, "A" and "B"
        /// become "A_B". This is the key format passed to the report manager.
        /// </summary>
        private void GetUniqueSettingIdList()
        {

            // Clearing first means the list holds only the current selection, not keys left from
            // an earlier run.
            arlUniqueSettingIdList.Clear();
            // The keys follow the display order of the Selected list, which is the order in which
            // items were moved there.
            for (int ndx = 0; ndx < lvwSelectedItems.Items.Count; ndx++)
            {
                // SubItems[1] always exists, because every path that adds an item to either list
                // adds the date sub-item immediately after.
                string tmp = lvwSelectedItems.Items[ndx].Text + "_" + lvwSelectedItems.Items[ndx].SubItems[1].Text;
                arlUniqueSettingIdList.Add(tmp);
            }

        }

        /// <summary>
        /// The XML radio button is disabled in the designer, so users cannot choose that branch
        /// from the form itself.
        /// </summary>
        private int OpenImportFile()
        {
            int status;
            if (radioButtonImportPdr.Checked)
            {
                //
                //  Handle PDR 
                //
                status = OpenDataFile();
            }
            else if (radioButtonImportXml.Checked)
            {
                //
                //  Handle PDR XML
                //
                status = OpenXmlFile();
            }
            else
            {
                //
                //  Default is PDR
                //
                status = OpenDataFile();
            }
            // The caller btnOpenImportFile_Click ignores this status and reloads the lists from
            // importDataPath.
            return status;
        }

        /// <summary>
        /// The debug panel toggles only when the status bar or form is double-clicked with exactly
        /// Ctrl and Shift held. The form height changes by the panel height, so repeated toggles
        /// return to the same size.
        /// </summary>
        private int SetDebugMode()
        {
            // An equality test rather than a bit test, so holding Alt as well stops the toggle.
            if (ModifierKeys == (Keys.Shift | Keys.Control))
            {
                // The panel height is read before any change so that showing and hiding use the
                // same amount.
                int debugPanelHeight = pnlDebugControls.Height;
                int savedFormHeight = this.Height;
                if (pnlDebugControls.Visible)
                {
                    // Both branches enable the main panel, which undoes a lock left by an earlier
                    // failure.
                    pnlMainControls.Enabled = true;
                    pnlDebugControls.Visible = false;
                    pnlDebugControls.Enabled = false;
                    this.Height = savedFormHeight - debugPanelHeight;
                }
                else
                {
                    pnlMainControls.Enabled = true;
                    pnlDebugControls.Visible = true;
                    pnlDebugControls.Enabled = true;
                    this.Height = savedFormHeight + debugPanelHeight;
                }
            }
            // The repaint covers the child controls too, and it runs whether or not the toggle
            // happened.
            this.Invalidate(true);
            // Always returns cmd_OK. Callers do not branch on the value.
            return (int)AppCommand.cmd_OK;
        }

        /// <summary>
        /// Runs tnsping against the given name and returns its exit code, where 0 is expected to
        /// match cmd_OK. It returns 999999 when the process cannot be started, for example when
        /// tnsping.exe is not on the path.
        /// </summary>
        private int CheckForNetworkAccess(string tnsname)
        {
            string methodName = "CheckForNetworkAccess";
            int returnStatus = (int)AppCommand.cmd_OK;

            Trace.WriteLine("Checking for Network Connectivity...");
            
            try
            {
                // tnsping runs as a separate process. Its exit code is the only result this method
                // uses.
                Process tnsPingProcess = new System.Diagnostics.Process();
                // A hidden window keeps a console window from appearing during the ping.
                tnsPingProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                tnsPingProcess.StartInfo.FileName = "tnsping.exe";
                // " 5" is passed to tnsping as a second argument after the name.
                tnsname = tnsname + " 5";
                tnsPingProcess.StartInfo.Arguments = tnsname;
                tnsPingProcess.Start();
                // This polls once a second until tnsping exits, blocking the UI thread for that
                // whole time.
                while (!tnsPingProcess.HasExited)
                {
                    tnsPingProcess.WaitForExit(1000);
                }
                // The exit code is read only after HasExited is true, which the loop above
                // guarantees.
                returnStatus = tnsPingProcess.ExitCode;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(methodName + ":" + exc.Message, this.ToString());
                returnStatus = 999999;
            }
            // The message is written for any non-OK code, both tnsping's own failure and the
            // 999999 start failure.
            if (returnStatus != (int)AppCommand.cmd_OK)
            {
                Trace.WriteLine("FSVeg Database is not accessible (Cannot ping Oracle Instance).");
                tbxOutputWindow.AppendText("FSVeg Database is not accessible (Cannot ping Oracle Instance)!\r\n");
            }
            return returnStatus;
        }

        private int CheckApplicationVersionInfo()
        {
            string tmp;
            string dataStr = string.Empty;
            int status = (int)AppCommand.cmd_OK;
            Cursor.Current = Cursors.WaitCursor;

            dataStr = string.Empty;

            // A null or empty file version means no file has been read, which leads to the bare
            // return at the end.
            if (!string.IsNullOrEmpty(dataFileVersion))
            {
                // The versions are compared part by part, numerically where both parts are
                // numbers. For example, "1.10" is newer than "1.9".
                if (CompareVersions(applicationVersion, dataFileVersion) < 0)
                {
                    tmp = "You are currently using Exams Data Reporter Version " + applicationVersion +
                          "\r\n\r\nVersion  " + dataFileVersion + "  should now be available for Exams Data Reporter, Exams Database Loader, " +
                          "ExamsPC_win7, and ExamsPDR from the NRIS PDR web site.\r\n\r\n" +
                          "You must download and install the new version in order " +
                          "for this application to work properly." +
                          "\r\n\r\nThe Application will now close!";
                    // Any non-OK status stops the caller in btnCheckVersionInfo_Click from going
                    // on to the database check.
                    status = 9;
                    Trace.WriteLine(tmp);
                    MessageBox.Show(tmp, "New Version Available!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The close is deferred to the timer tick so the form can finish the current
                    // handler before CloseApplication runs.
                    timerExitSequence.Start();//post message so that the main form closes before closing the app
                }
                // Both versions are traced whether or not an update was reported.
                Trace.WriteLine("Application Version: " + applicationVersion);
                Trace.WriteLine("Data File Version: " + dataFileVersion);
                Cursor.Current = Cursors.Default;

                return status;
            }
            // Returns 9 without any message when the data file version is not yet known, meaning
            // no file has been read.
            return 9;
        }

        /// <summary>
        /// Returns negative, zero or positive, like CompareTo. Missing trailing parts count as "0",
        /// so "1.2" equals "1.2.0". If either input is null, it falls back to a case-insensitive
        /// string comparison, where null sorts first.
        /// </summary>
        private static int CompareVersions(string left, string right)
        {
            if (left == null || right == null)
            {
                return string.Compare(left, right, true);
            }
            string[] a = left.Split('.');
            string[] b = right.Split('.');
            // The loop runs to the longer part count, so the shorter version is padded with zero
            // parts.
            int n = Math.Max(a.Length, b.Length);
            for (int i = 0; i < n; i++)
            {
                // Trimming lets parts with stray spaces, such as " 3", still parse as numbers.
                string x = i < a.Length ? a[i].Trim() : "0";
                string y = i < b.Length ? b[i].Trim() : "0";
                int xi, yi;
                int cmp;
                // When both parts are numbers, "10" is greater than "9". If either part is not a
                // number, the parts are compared as text ignoring case, so "2a" sorts after "10".
                if (int.TryParse(x, out xi) && int.TryParse(y, out yi))
                {
                    cmp = xi.CompareTo(yi);
                }
                else
                {
                    cmp = string.Compare(x, y, true);
                }
                if (cmp != 0)
                {
                    // The first differing part decides. For example, "1.2.9" against "1.3.0" stops
                    // at the second part, where 2 is less than 3, so the result is negative.
                    return cmp;
                }
            }
            return 0;
        }

        private int CheckDatabaseVersion()
        {
            string tmp;
            string dataStr = string.Empty;
            int status = (int)AppCommand.cmd_OK;

            // With no open connection, the method returns cmd_OK without checking anything.
            // LoadData guards separately against a closed connection.
            if (dbConnection != null && dbConnection.State == System.Data.ConnectionState.Open)
            {
                dbVersion = new ApplicationUtility().CheckDatabaseVersion(dbConnection);
                tmp = "FSVeg Version: " + dbVersion;
                tbxOutputWindow.AppendText(tmp + "\r\n");
                Trace.WriteLine(tmp);
                // A prefix test, so a database version of "3.2.7" matches a compatible version of
                // "3.2".
                if (!dbVersion.StartsWith(compatibleDatabaseVersion))
                {
                    tmp = "FSVeg Version " + dbVersion + " does not match this application's version " + compatibleDatabaseVersion + ".";
                    tbxOutputWindow.AppendText(tmp + "\r\n");
                    Trace.WriteLine(tmp);
                    // Mismatch is reported as 9, which LoadData treats as a reason to stop before
                    // loading.
                    status = 9;
                }
            }
            return status;
        }
        //
        //  Initialization
        //
        private void InitializeVariables()
        {
            string cString;
            string defaultCnnString;

            FileVersionInfo mainAssemblyInfo;
            // The version strings come from the executable's file version. All three of them share
            // that one value.
            string fqName = System.Reflection.Assembly.GetExecutingAssembly().GetModules(false)[0].FullyQualifiedName;
            applicationFullyQualifiedName = fqName;

            mainAssemblyInfo = FileVersionInfo.GetVersionInfo(fqName);

            cString = mainAssemblyInfo.FileVersion;
            applicationVersion = cString;
            xsdVersion = cString;
            loaderVersion = "PDR_" + cString;
           
            userRolePrivs = "";
            dbVersion = "";
            collectorVersion = "";

            mainFormCaption = mainAssemblyInfo.ProductName;
            // applicationVersion must contain at least one dot, or Substring receives a length of
            // -1.
            compatibleDatabaseVersion = applicationVersion.Substring(0, applicationVersion.LastIndexOf("."));

            // Every report, log and saved connection path used by this form sits under this one
            // fixed folder.
            dbLoaderFilesPath = "C:\\Exams\\DbLoaderFiles\\";
            
            loadReportPath = "C:\\Exams\\DbLoaderFiles\\LoadErrorReport.txt";
            dataReportPath = "C:\\Exams\\DbLoaderFiles\\DataReport.txt";
            errorReportPath = "C:\\Exams\\DbLoaderFiles\\ExamsPcPdrDataErrors.txt";
            importLogPath = "C:\\Exams\\DbLoaderFiles\\ImportLog.txt";
            traceLogPath = "C:\\Exams\\DbLoaderFiles\\TraceLog.txt";
            // An empty path here is replaced in turn by the PDR radio button and by the command
            // line, in that order.
            importDataPath = string.Empty;
            importDataFileCreatedBy = string.Empty;

            defaultImportPdrDataPath = "C:\\Exams\\StdExams\\CseData.cse";
            defaultImportXmlDataPath = "C:\\Exams\\DbLoaderFiles\\PdrCseData.xml";
            // The connection string keeps placeholder tokens. GetTnsName extracts "@tnsname" from
            // it unless another value replaces the string first.
            defaultCnnString = "Data Source=@tnsname;User Id=@username;Password=@password";
            defaultDbConnectionString = defaultCnnString;
            dbConnectionString = defaultCnnString;

            // These start true, so Load Data is allowed until GetDbConnection finds an unaccepted
            // role.
            userPrivilegesOk = true;
            hasOracleClient = true;
            // networkIsAlive starts false. InitializeThisForm reads it right away to hide Load
            // Data.
            networkIsAlive = false;
        }

        private void InitializeThisForm()
        {
            // The caption combines the product name and file version read in InitializeVariables.
            this.Text = mainFormCaption + " - Version " + applicationVersion;
            int debugPanelHeight;
            //
            //  Initialize the event display window
            //
            System.DateTime entryTime = System.DateTime.Now;
            // The start time uses the current culture's default format, unlike the invariant
            // format in the trace header.
            tbxOutputWindow.AppendText("Initialized " + entryTime.ToString() + "\r\n\r\n");

            //
            //  Initialize various visible form controls
            //
            this.statusBarMainPanel.Width = this.Width - 2;
            // The panel starts hidden, so the first SetDebugMode toggle takes the showing branch
            // and grows the form.
            this.pnlDebugControls.Visible = false;
            // The form is shrunk by the debug panel height plus the status bar height.
            // SetDebugMode later adds or removes exactly the panel height.
            debugPanelHeight = this.Height - pnlDebugControls.Height;
            // With the designer's 108-pixel debug panel and 22-pixel status bar, the form ends up
            // 86 pixels shorter than its designed height.
            this.Height = this.statusBar.Height + debugPanelHeight;
            this.statusBar.Text = "Ready";

            // networkIsAlive is still false from InitializeVariables, so Load Data starts hidden.
            if (!hasOracleClient || !networkIsAlive)
            {
                this.btnLoadData.Visible = false;
            }
            pnlMainControls.Enabled = true;
            // The view panel stays disabled until EnableControls runs after a report, import or
            // load.
            pnlViewControls.Enabled = false;
            // This raises CheckedChanged, which sets importDataPath to the default PDR path.
            radioButtonImportPdr.Checked = true;
            radioButtonImportXml.Checked = false;

            // Holding Ctrl+Shift while the form starts opens it with the debug panel already
            // shown.
            if (ModifierKeys == (Keys.Shift | Keys.Control))
            {
                SetDebugMode();
            }
        }

        /// <summary>
        /// Stops the flashing, restores the Load Report label and colours, and locks the view,
        /// trace and list controls, in the same steps as DisableControls.
        /// </summary>
        private void ResetControls()
        {
            timerControlFlash.Stop();
            btnViewLoadReport.Text = "Load Report";
            System.Drawing.Color cBackColor = SystemColors.Control;
            System.Drawing.Color newBackColor = Color.Black;
            this.btnViewLoadReport.ForeColor = newBackColor;
            System.Drawing.Color cBackColor1 = SystemColors.Control;
            System.Drawing.Color newBackColor1 = SystemColors.Control;
            btnViewLoadReport.BackColor = newBackColor1;

            btnViewLoadReport.Focus();
            pnlViewControls.Enabled = false;
            btnViewTraceLog.Enabled = false;
            pnlListBoxControls.Enabled = false;

        }

        /// <summary>
        /// Stops the flashing and restores the button's normal colours before locking the lists, so
        /// a disabled button never stays in the error colours.
        /// </summary>
        private void DisableControls()
        {
            timerControlFlash.Stop();
            btnViewLoadReport.Text = "Load Report";
            System.Drawing.Color cBackColor = SystemColors.Control;
            System.Drawing.Color newBackColor = Color.Black;
            this.btnViewLoadReport.ForeColor = newBackColor;
            System.Drawing.Color cBackColor1 = SystemColors.Control;
            System.Drawing.Color newBackColor1 = SystemColors.Control;
            btnViewLoadReport.BackColor = newBackColor1;
            
            btnViewLoadReport.Focus();
            // Disabling the panel also disables the Load Report button inside it.
            pnlViewControls.Enabled = false;
            btnViewTraceLog.Enabled = false;
            // Locking this panel disables both lists and all four move buttons at once.
            pnlListBoxControls.Enabled = false;
        }

        /// <summary>
        /// An error status hides Load Data and relabels the view button to Error Report, which
        /// matches the file that btnViewLoadReport_Click opens in that state.
        /// </summary>
        private void EnableControls()
        {
            try
            {
                btnViewLoadReport.Focus();
                // The view panel and the trace button are re-enabled before the label choice, so
                // they are available in both outcomes.
                pnlViewControls.Enabled = true;
                btnViewTraceLog.Enabled = true;
                if (applicationStatus == (int)AppCommand.cmd_Error)
                {
                    // Once hidden here, Load Data is shown again by no code in this form.
                    btnLoadData.Visible = false;
                    btnViewLoadReport.Text = "Error Report";
                }
                else
                {
                    btnViewLoadReport.Text = "Load Report";
                }
                // The lists are unlocked last, after the label has been set.
                pnlListBoxControls.Enabled = true;
            }
            catch (Exception exc)
            {
                Trace.WriteLine("MainForm::EnableControls - " + exc.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the previous run's load, import and error reports, so the view buttons reflect
        /// only this run. The data report file is not deleted here.
        /// </summary>
        private int InitializeApplication()
        {

            int status = (int)AppCommand.cmd_OK;

            //
            //  Delete past results and files
            //
            if (System.IO.File.Exists(loadReportPath))
            {
                // Each file is deleted only if present, so a first run with no earlier files goes
                // through without error.
                System.IO.File.Delete(loadReportPath);
            }
            if (System.IO.File.Exists(importLogPath))
            {
                System.IO.File.Delete(importLogPath);
            }
            if (System.IO.File.Exists(errorReportPath))
            {
                System.IO.File.Delete(errorReportPath);
            }
            //
            //  Initialize the Array Lists
            //
            arlUniqueSettingIdList = new ArrayList();
            //
            //  Get the command line parameters
            //
            status = GetCommandLineParameters();
            //
            //  Set the Enable/Disable states of the controls and the appearance of the form
            //
            UpdateUiControls();
            return status;
        }
        /// <summary>
        ///  Initialize the Available and Selected List Boxes
        /// </summary>
        private void InitializeSelectionLists()
        {
            string tmp;

            StringBuilder settingDetails = new StringBuilder();
            ArrayList settingFields = new ArrayList();
            
            // DataFile reads the input and exposes the fire, setting and version lists used below.
            DataFile dataFile = new DataFile();
            
            // A path without an accepted extension skips reading altogether. Only the button
            // states are refreshed.
            if (CheckFileExtension(importDataPath) == (int)AppCommand.cmd_OK)
            {
                
                // A file that DataFile cannot open leaves both lists as they were and writes an
                // invalid-file line.
                if (dataFile.OpenDataFile(importDataPath) == (int)AppCommand.cmd_OK)
                {
                    settingDetails = new StringBuilder();
                    settingFields = new ArrayList();
                    // Both lists are emptied before filling, so reopening a file never mixes
                    // settings from two files.
                    lvwAvailableItems.Items.Clear();
                    lvwSelectedItems.Items.Clear();
                    //
                    //  Call the Fire form if there is fire data
                    //
                    if (dataFile.arlFireInformation.Count.Equals(0) == false)
                    {
                        FireForm myFireForm = new FireForm(tbxOutputWindow, dataFile, importDataPath);
                        myFireForm.ShowDialog();
                    }
                    //
                    //  Show the available settings
                    //
                    int arraySize = dataFile.arlSettingData.Count;
                    // With zero settings, the lists stay empty and neither the version read nor
                    // the version check runs.
                    if (arraySize > 0)
                    {
                        //
                        //  Load the Settings Information
                        //
                        for (int ndx = 0; ndx < arraySize; ndx++)
                    	{
                            tmp = dataFile.arlSettingData[ndx].ToString();
                            // The raw record is turned into comma-separated text before splitting.
                            // For example, "North+Ridge 12" becomes the fields "North Ridge" and
                            // "12".
                            tmp = ConvertSsvToCsv(tmp);
                            settingFields = ExtractCsvSubStrings(tmp);
                            // The builder is emptied for each record, so names never carry over
                            // from the previous setting.
                            settingDetails.Remove(0, settingDetails.Length);
                            // The record must have at least 12 fields, or the indexing below
                            // throws. Fields 0 to 4 are joined with no separator to form the
                            // displayed setting name.
                            settingDetails.Append(settingFields[0].ToString());
                            settingDetails.Append(settingFields[1].ToString());
                            settingDetails.Append(settingFields[2].ToString());
                            settingDetails.Append(settingFields[3].ToString());
                            settingDetails.Append(settingFields[4].ToString());
                            // nameTitle is taken before the " - " and date suffix are appended, so
                            // the list text holds only the joined name fields. For example,
                            // "A","B","C","D","E" gives "ABCDE".
                            string nameTitle = settingDetails.ToString();
                            settingDetails.Append(" - ");
                            settingDetails.Append(settingFields[11].ToString());
                            // Field 11 is the collection date shown in the Date column and used in
                            // the unique setting key.
                            string collectDate = settingFields[11].ToString();

                            ListViewItem lvi;
                            int j;
                            // Items.Add returns the new item. The date is attached as its second
                            // column right after, which is the shape Add and Remove read.
                            lvi = this.lvwAvailableItems.Items.Add(nameTitle);
                            j = this.lvwAvailableItems.Items.Count - 1;
                   
                            lvi.SubItems.Add(collectDate);
                    	}

                        // The list gets focus so that the selection set on the next line is
                        // visible to the user.
                        lvwAvailableItems.Focus();
                        // The list is non-empty here, so TopItem is set, and selecting it lets Add
                        // work without a click.
                        lvwAvailableItems.TopItem.Selected = true;
                        

                        if (dataFile.arlVersionInformation.Count > 0)
                        {
                            // Only the first version entry is used, even when the file holds
                            // several.
                            string chkDataStr = dataFile.arlVersionInformation[0].ToString();
                            importDataFileCreatedBy = chkDataStr;
                            // The version is the text before the first space of the first version
                            // entry. An entry with no space makes IndexOf return -1, and Substring
                            // then throws.
                            dataFileVersion = importDataFileCreatedBy.Substring(0, chkDataStr.IndexOf(" "));
                            // The version check runs as soon as the file version is known. If the
                            // file is newer than the application, it schedules the application to
                            // close.
                            CheckApplicationVersionInfo();
                            // collectorVersion is set after the check, so it is set even when the
                            // check has scheduled the application to close.
                            collectorVersion = "PDR_" + dataFileVersion;
                            // Tells the user the next step, which is moving settings to Selected
                            // and creating the data report.
                            tbxOutputWindow.AppendText("Move your setting(s) from Available to Selected, then click on Data Report" + "\r\n");
                            Trace.WriteLine("Informed user to move setting(s)");
                        }
                        else
                        {
                            // Settings are already listed at this point. Only the version fields
                            // stay unset.
                            tbxOutputWindow.AppendText("The Data File Version, " + importDataPath + ", is invalid!" + "\r\n");
                            Trace.WriteLine("Data File Version, " + importDataPath + ", is invalid!");
                        }
                       
                    }
                }
                else
                {
                    // The extension was accepted, but DataFile could not open the file.
                    tbxOutputWindow.AppendText("PDR Data File, " + importDataPath + ", is invalid!" + "\r\n");
                    Trace.WriteLine("PDR Data File, " + importDataPath + ", is invalid!");
                }
            }
            //
            //  Update the user interface
            //
            UpdateUiControls();
        }

        /// <summary>
        /// In the setting record, spaces separate fields and "+" stands for a space inside a value.
        /// For example, "North+Ridge 12" becomes "North Ridge,12". The order matters: spaces must
        /// be turned into commas before "+" is turned into a space.
        /// </summary>
        private static string ConvertSsvToCsv(string strSsv)
        {
            //  delimit "+" as a space for the name value
            return strSsv.Replace(" ", ",").Replace("+", " ");
        }

        /// <summary>
        /// Splits on commas and keeps empty fields. An input with no comma gives a one-element
        /// list, and an empty string gives one empty element.
        /// </summary>
        private static ArrayList ExtractCsvSubStrings(string csvString)
        {
            int ndx;
            string[] onePDR;
            ArrayList onePDRArray = new ArrayList();

            // Split always returns at least one element, so the loop below adds at least one
            // field.
            onePDR = csvString.Split(',');
            onePDRArray = new ArrayList();
            ndx = 0;
            // This test always passes, because the array from Split is never empty.
            if (ndx < onePDR.Length)
            {
                do
                {
                    onePDRArray.Add(onePDR[ndx]);
                    ndx++;
                }
                while (ndx < onePDR.Length);
            }

            // Fields keep their order from the input. For example, "a,,b" gives "a", "" and "b".
            return onePDRArray;
        }
        //
        //  Get Parameters
        //
        private int GetCommandLineParameters()
        {
            int status = (int)AppCommand.cmd_OK;
            //
            //  Handle command line parameters
            //
            string[] args = Environment.GetCommandLineArgs();
            // args[0] is the file path
            int numberOfCommandLineArguments = args.Length;
            //
            //  Assign command line arguments to variables
            if (numberOfCommandLineArguments == 2)
            {
                // An empty argument falls back to the default .cse path. Either way, the path is
                // lowercased before it is used.
                if (args[1].Length != 0)
                {
                    // The path is lowercased so later extension checks and comparisons see one
                    // spelling.
                    importDataPath = args[1].ToString().ToLower();
                }
                else
                {
                    importDataPath = defaultImportPdrDataPath;
                }
                // A missing file or an unaccepted extension both give cmd_Error, and the lists are
                // not filled.
                if (!System.IO.File.Exists(importDataPath) || (CheckFileExtension(importDataPath) == (int)AppCommand.cmd_Error))
                {
                    tbxOutputWindow.AppendText("The PDR File, " + importDataPath + ", does not exist or is invalid!\r\n\r\n");
                    Trace.WriteLine("The PDR File, " + importDataPath + ", does not exist or is invalid!");
                    status = (int)AppCommand.cmd_Error;
                }
            }
            else
            {
                // Any argument count other than 2, including none, is treated as a standalone
                // start.
                MessageBox.Show("Application cannot run standalone!\n\n" +
                                "Please close this application and run ExamsPC_win7\n" +
                                "to load PDR Data!",
                                "Exams Data Report - Standalone Usage Invalid",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbxOutputWindow.AppendText("Standalone Usage Invalid - Runtime parameters missing!\r\n");
                Trace.WriteLine("Standalone Usage Invalid - Runtime parameters missing!");
                status = (int)AppCommand.cmd_Error;
            }
            return status;
        }
        //
        //  Trace Log
        //
        private int InitializeTraceLog()
        {
            int status = (int)AppCommand.cmd_OK;

            try
            {
                // FileMode.Create truncates an existing trace file. A missing folder throws, and
                // the catch below handles it.
                traceLog = new FileStream(traceLogPath, FileMode.Create);
                // The listener is added to the global Trace listeners, so every Trace.WriteLine in
                // the application is written to this file.
                Trace.Listeners.Add(new TextWriterTraceListener((System.IO.Stream)traceLog));
                // AutoFlush writes each trace line immediately, so the file is current when viewed
                // in Notepad.
                Trace.AutoFlush = true;
                string[] traceInfoStr = new string[5];
                // applicationName is never assigned in this form, so the header line begins with
                // an empty name.
                traceInfoStr[0] = applicationName;
                traceInfoStr[1] = " Version ";
                traceInfoStr[2] = applicationVersion;
                traceInfoStr[3] = " Trace Log - Initialized: ";
                System.DateTime theTime = System.DateTime.Now;
                // The "G" format with invariant culture keeps the header timestamp independent of
                // the user's regional settings.
                traceInfoStr[4] = theTime.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                Trace.WriteLine(String.Concat(traceInfoStr));
                Trace.WriteLine(" ");
            }
            catch (Exception SysExc)
            {
                MessageBox.Show(SysExc.Message);
                // The constructor ignores this status, so the form opens with no trace file.
                status = 9;
            }
            return status;
        }

        /// <summary>
        /// Shows the PDR file picker. Cancelling resets importDataPath to the default .cse path, so
        /// the following list reload reads that file.
        /// </summary>
        private int OpenDataFile()
        {
            OpenFileDialog myFileDialog;
            int status = (int)AppCommand.cmd_OK;

            // Both lists are cleared before the dialog opens, so a cancelled dialog still leaves
            // them empty until the reload.
            lvwAvailableItems.Items.Clear();
            lvwSelectedItems.Items.Clear();
            myFileDialog = new OpenFileDialog();
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            myFileDialog.RestoreDirectory = true;
            myFileDialog.CheckFileExists = true;
            myFileDialog.CheckPathExists = true;
            // The filter offers only .pdr, .cse and .im files. CheckFileExtension still checks the
            // chosen name.
            myFileDialog.Filter = "PDR Files (*.pdr;*.cse;*.im)|*.pdr;*.cse;*.im";
            myFileDialog.Title = "Select PDR File for Import.";
            try
            {
                if (myFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string chkData = myFileDialog.FileName.ToLower();
                    importDataPath = chkData;
                    // An unaccepted extension leaves importDataPath set to the chosen file while
                    // status carries the error.
                    status = CheckFileExtension(chkData);
                    if (status == (int)AppCommand.cmd_OK)
                    {
                        string chkData1 = myFileDialog.FileName.ToLower();
                        importDataPath = chkData1;
                        // This repeats the extension test with a substring match, so after
                        // CheckFileExtension it cannot reject anything further.
                        if (!((chkData1.IndexOf(".pdr") >= 0) ||
                            (importDataPath.IndexOf(".cse") >= 0) ||
                            (importDataPath.IndexOf(".im") >= 0) ||
                            (importDataPath.IndexOf(".xml") >= 0)))
                        {
                            status = (int)AppCommand.cmd_Error;
                        }
                    }
                    if (status != (int)AppCommand.cmd_OK)
                    {
                        MessageBox.Show("The file selected is not a valid PDR File!\n\n",
                                        "File Open Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbxOutputWindow.AppendText("The PDR File, " + importDataPath + ", is invalid!\r\n\r\n");
                        Trace.WriteLine("The PDR File, " + importDataPath + ", is invalid!");
                        
                    }
                }
                else
                {
                    importDataPath = defaultImportPdrDataPath;
                }
            }
            catch (Exception exc)
            {
                // A dialog exception leaves status at cmd_OK. The message box and the trace are
                // the only signs.
                MessageBox.Show(exc.Message);
                Trace.WriteLine("ERROR: " + exc.Message, this.ToString());
            }
            return status;
        }

        private int OpenXmlFile()
        {
            OpenFileDialog myFileDialog;
            int status = (int)AppCommand.cmd_OK;

            lvwAvailableItems.Items.Clear();
            lvwSelectedItems.Items.Clear();
            myFileDialog = new OpenFileDialog();
            // The XML picker starts in the loader files folder, where the default XML file is
            // kept.
            myFileDialog.InitialDirectory = "C:\\Exams\\DbLoaderFiles";
            myFileDialog.RestoreDirectory = true;
            myFileDialog.CheckFileExists = true;
            myFileDialog.CheckPathExists = true;
            // The filter offers only .xml files, and the substring test below requires ".xml" in
            // the name.
            myFileDialog.Filter = "XML Files (*.xml)|*.xml";
            myFileDialog.Title = "Select XML File for Import.";
            try
            {
                if (myFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string chkData = myFileDialog.FileName.ToLower();
                    importDataPath = chkData;
                    status = CheckFileExtension(chkData);
                    if (status == (int)AppCommand.cmd_OK)
                    {
                        string chkData1 = myFileDialog.FileName.ToLower();
                        importDataPath = chkData1;
                        if (!(chkData1.IndexOf(".xml") >= 0))
                        {
                            status = (int)AppCommand.cmd_Error;
                        }
                    }
                    if (status != (int)AppCommand.cmd_OK)
                    {
                        MessageBox.Show("The file selected is not a valid XML File!\n\n",
                                        "File Open Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The invalid path is still kept in importDataPath after this message.
                        tbxOutputWindow.AppendText("The XML File, " + importDataPath + ", is invalid!\r\n\r\n");
                        Trace.WriteLine("The XML File, " + importDataPath + ", is invalid!");

                    }
                }
                else
                {
                    // Cancelling the XML picker also falls back to the default PDR path, not the
                    // default XML path.
                    importDataPath = defaultImportPdrDataPath;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                Trace.WriteLine("ERROR: " + exc.Message, this.ToString());
            }
            return status;
        }

        /// <summary>
        /// Extracts the text between "Data Source=" (12 characters) and ";User Id=". For example,
        /// "Data Source=X;User Id=u;..." gives "X". Both markers must be present and in that order,
        /// or Substring throws.
        /// </summary>
        private void GetTnsName()
        {
            string targetStr = dbConnectionString;
            // The 12 added is the length of "Data Source=", so start points at the first character
            // of the name.
            int start = targetStr.IndexOf("Data Source=") + 12;
            int count = targetStr.IndexOf(";User Id=") - start;
            // The value is stored in the public field that LoadData passes to tnsping.
            this.tnsnameDbCnn = targetStr.Substring(start, count);
        }

        private int GetDbConnection()
        {
            int status = (int)AppCommand.cmd_OK;

            try
            {
                // dbConnection was just created by GetIwebConnection. This assigns the final
                // string before opening.
                dbConnection.ConnectionString = dbConnectionString;
                // If Open throws, the catch below shows the message, status stays cmd_OK and
                // userPrivilegesOk is unchanged.
                dbConnection.Open();
                userRolePrivs = new ApplicationUtility().CheckUserPrivileges(dbConnection);
                // The role decides whether data may be loaded; a null role means the check failed.
                if (userRolePrivs != "JALVELIN_WIZARD" && userRolePrivs != "JALVELIN_SUMMARY" && userRolePrivs != "JALVELIN_DATA_COLLECTOR")
                {
                    status = 9;
                    userPrivilegesOk = false;
                    // The connection is closed here, so LoadData's open-state check then reports
                    // that there is no database connection.
                    dbConnection.Close();
                    string errMessage = "Data cannot be loaded into FSVeg. This could be caused because:\r\n"
                        + "• your user id does not have the appropriate Oracle privileges\r\n"
                        + "• OR you do not have the appropriate privileges in FSVeg.\r\n\r\n"
                        + "See your system administrator to solve these problems.\r\n";
                    tbxOutputWindow.AppendText(errMessage + "\r\n");
                    Trace.WriteLine("Insufficient user privileges.");
                    Trace.WriteLine(errMessage);
                }
                else
                {
                    userPrivilegesOk = true;
                    // The role is shown in lowercase in both the output window and the trace.
                    tbxOutputWindow.AppendText("Your FSVeg Role: " + userRolePrivs.ToLower() + "\r\n");
                    Trace.WriteLine("Your FSVeg Role: " + userRolePrivs.ToLower());
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                Trace.WriteLine("ERROR: " + exc.Message, this.ToString());
            }
            return status;
        }

        private void GetIwebConnection()
        {
            string cnnFileName;
            string cnnSaveName;
            System.Exception getCnnException = null;
            string cnnString = string.Empty;

            cnnFileName = "C:\\exams\\DbLoaderFiles\\DbCnnString.txt";
            cnnSaveName = "C:\\exams\\DbLoaderFiles\\SaveCopyDbCnnString.txt";
            cnnString = string.Empty;

            // If the connection file is missing, it is restored from the saved copy. File.Copy is
            // reached only when the target does not exist, so it cannot fail on overwrite.
            if (!System.IO.File.Exists(cnnFileName)) //test for invalid CnnString.txt file
            {
                if (System.IO.File.Exists(cnnSaveName))
                {
                    // The saved copy is copied into place, so the read below can still succeed
                    // after the main file is lost.
                    System.IO.File.Copy(cnnSaveName, cnnFileName);
                }
            }

            // The connection object is created from the string of the previous call.
            // GetDbConnection replaces its ConnectionString before opening.
            dbConnection = new Oracle.DataAccess.Client.OracleConnection(dbConnectionString);
            // The reset to the template means tokens are always replaced starting from the
            // placeholders, never from an older filled string.
            dbConnectionString = defaultDbConnectionString;
            bool validCnnString = false;
            if (System.IO.File.Exists(cnnFileName))
            {
                // The first line is kept only when it is a whole connection string; otherwise the
                // file is deleted and the user signs in again.
                StreamReader reader = new StreamReader(cnnFileName);
                try
                {
                    // The stored line is protected text. Unprotecting it gives the plain
                    // connection string, and an empty file gives an empty string.
                    cnnString = ApplicationUtility.UnprotectConnectionString(reader.ReadLine() ?? string.Empty);
                }
                finally
                {
                    reader.Close();
                }
                if (cnnString.StartsWith("Data Source=") && cnnString.IndexOf("User Id=") > 0 && cnnString.IndexOf("Password=") > 0)
                {
                    dbConnectionString = cnnString;
                    validCnnString = true;
                }
                else
                {
                    // A file that fails the three checks is deleted, so the sign-in path below
                    // writes a fresh one.
                    System.IO.File.Delete(cnnFileName);
                }
            }
            try
            {
                if (!validCnnString)
                {
                    // The sign-in runs only when no valid saved string was found.
                    NRMClient.Login login = new NRMClient.Login();
                    login.Authenticate("00000000-0000-0000-0000-000000000000", true);
                    if (!login.Authenticated)
                    {
                        // A refused sign-in becomes an exception, so the catch below reports it
                        // and dbConnectionString keeps its placeholders.
                        throw new Exception("sign-in was not accepted.");
                    }
                    // For the "eAuth" method, the user name and password from the sign-in fill the
                    // tokens.
                    if (login.AuthenticationMethod == "eAuth")
                    {
                        dbConnectionString = dbConnectionString.Replace("@username", login.UserName).Replace("@password", login.PassWord);
                    }
                    else
                    {
                        // Otherwise the user becomes "/" with an empty password, which Oracle
                        // treats as operating-system authentication.
                        dbConnectionString = dbConnectionString.Replace("@username", "/").Replace("@password", "");
                    }
                    dbConnectionString = dbConnectionString.Replace("@tnsname", login.TnsName);
                    dbConnection.ConnectionString = dbConnectionString;
                    // CreateText overwrites any existing file. The protected string saved here
                    // lets the next call skip the sign-in.
                    swIWebCredientials = System.IO.File.CreateText(cnnFileName);
                    swIWebCredientials.AutoFlush = true;
                    swIWebCredientials.WriteLine(ApplicationUtility.ProtectConnectionString(dbConnection.ConnectionString));
                    swIWebCredientials.Close();
                }
            }

            catch (Exception exc)
            {
                // Errors are only reported, not rethrown. LoadData goes on and later finds the
                // connection not open.
                getCnnException = exc;
                tbxOutputWindow.AppendText("Database login failed: " + getCnnException.Message + "\r\n");
                Trace.WriteLine("Database login failed: " + getCnnException.Message);
            }
        }
        //
        //  Listbox Controls
        //
        private void lvwAvailableItems_DoubleClick(object sender, System.EventArgs e)
        {
            int savedIndex = 0;
            // Clearing the other list's selection keeps a later Remove from acting on stale items.
            lvwSelectedItems.SelectedItems.Clear();
            if (this.lvwAvailableItems.Items.Count > 0)
            {
                // A double-click always has a selected item, so SelectedIndices[0] exists when the
                // list is non-empty.
                savedIndex = this.lvwAvailableItems.SelectedIndices[0];
            }
            Add();
            int count = this.lvwAvailableItems.Items.Count;
            if (count > 0)
            {
                this.lvwAvailableItems.Focus();
                // When the last item was removed, savedIndex equals the new count, so the item
                // before it is selected instead.
                if (savedIndex < count)
                {
                    // After the move, the same index now holds the next item. For example, with
                    // items 0, 1 and 2, moving item 1 leaves the old item 2 selected at index 1.
                    lvwAvailableItems.Items[savedIndex].Selected = true;
                }
                else
                {
                    // For example, moving index 2 out of three items leaves a count of 2, so index
                    // 1 is selected.
                    lvwAvailableItems.Items[savedIndex - 1].Selected = true;
                }
            }
            else if (this.lvwSelectedItems.Items.Count > 0)
            {
                this.lvwSelectedItems.Focus();
                // When Available is now empty, focus moves to the first Selected item.
                this.lvwSelectedItems.TopItem.Selected = true;
            }
            UpdateUiControls();
        }

        private void lvwSelectedItems_DoubleClick(object sender, System.EventArgs e)
        {
            int savedIndex = 0;
            lvwAvailableItems.SelectedItems.Clear();
            if (this.lvwSelectedItems.Items.Count > 0)
            {
                savedIndex = this.lvwSelectedItems.SelectedIndices[0];
            }
            Remove();
            int count = this.lvwSelectedItems.Items.Count;
            if (count > 0)
            {
                this.lvwSelectedItems.Focus();
                if (savedIndex < count)
                {
                    this.lvwSelectedItems.Items[savedIndex].Selected = true;
                }
                else
                {
                    this.lvwSelectedItems.Items[savedIndex - 1].Selected = true;
                }
            }
            else if (this.lvwAvailableItems.Items.Count > 0)
            {
                this.lvwAvailableItems.Focus();
                this.lvwAvailableItems.TopItem.Selected = true;
            }
            UpdateUiControls();
        }

        /// <summary>
        /// With nothing selected, savedIndex stays 0, matching Add, which moves the first item in
        /// that case.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            int savedIndex = 0;
            if (this.lvwAvailableItems.Items.Count > 0)
            {
                if (this.lvwAvailableItems.SelectedItems.Count > 0)
                {
                    savedIndex = this.lvwAvailableItems.SelectedIndices[0];
                }
                else
                {
                    savedIndex = 0;
                }

            }
            Add();
            int count = this.lvwAvailableItems.Items.Count;
            if (count > 0)
            {
                this.lvwAvailableItems.Focus();
                if (savedIndex < count)
                {
                    this.lvwAvailableItems.Items[savedIndex].Selected = true;
                }
                else
                {
                    this.lvwAvailableItems.Items[savedIndex - 1].Selected = true;
                }
            }
            else if (this.lvwSelectedItems.Items.Count > 0)
            {
                this.lvwSelectedItems.Focus();
                this.lvwSelectedItems.TopItem.Selected = true;
            }
            UpdateUiControls();
        }

        /// <summary>
        /// Add All always ends with Available empty, so focus moves straight to Selected.
        /// </summary>
        private void btnAddAll_Click(object sender, System.EventArgs e)
        {
            AddAll();
            if (this.lvwSelectedItems.Items.Count > 0)
            {
                this.lvwSelectedItems.Focus();
                this.lvwSelectedItems.TopItem.Selected = true;
            }
            UpdateUiControls();
        }

        /// <summary>
        /// Mirrors btnAdd_Click. It moves Selected items back and keeps the cursor near the removed
        /// position.
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            int savedIndex = 0;
            if (this.lvwSelectedItems.Items.Count > 0)
            {
                if (this.lvwSelectedItems.SelectedItems.Count > 0)
                {
                    savedIndex = this.lvwSelectedItems.SelectedIndices[0];
                }
                else
                {
                    savedIndex = 0;
                }

            }
            Remove();
            int count = this.lvwSelectedItems.Items.Count;
            if (count > 0)
            {
                this.lvwSelectedItems.Focus();
                if (savedIndex < count)
                {
                    this.lvwSelectedItems.Items[savedIndex].Selected = true;
                }
                else
                {
                    this.lvwSelectedItems.Items[savedIndex - 1].Selected = true;
                }
            }
            else if (this.lvwAvailableItems.Items.Count > 0)
            {
                this.lvwAvailableItems.Focus();
                this.lvwAvailableItems.TopItem.Selected = true;
            }
            UpdateUiControls();
        }

        /// <summary>
        /// After Remove All, Selected is empty, so focus moves to the first Available item.
        /// </summary>
        private void btnRemoveAll_Click(object sender, System.EventArgs e)
        {
            RemoveAll();
            if (this.lvwAvailableItems.Items.Count > 0)
            {
                this.lvwAvailableItems.Focus();
                this.lvwAvailableItems.TopItem.Selected = true;
            }
            UpdateUiControls();
        }

        /// <summary>
        /// Moves items from Available to Selected, appending each at the end of Selected. With
        /// nothing selected, the first available item is moved.
        /// </summary>
        private void Add()
        {
            if (this.lvwAvailableItems.Items.Count > 0)
            {
                ListViewItem lvi;
                int j;
                // The number of selected items picks among three cases: none moves the first item,
                // one moves that item, and several move one after another.
                int k = this.lvwAvailableItems.SelectedIndices.Count;

                if (k == 0)
                {
                    // The text and date are copied into a new item. Other properties of the
                    // original item are not carried over.
                    string selectItem = this.lvwAvailableItems.Items[0].Text;
                    string selectDate = this.lvwAvailableItems.Items[0].SubItems[1].Text;
                    this.lvwSelectedItems.Items.Add(selectItem);
                    j = this.lvwSelectedItems.Items.Count - 1;
                    this.lvwSelectedItems.Items[j].SubItems.Add(selectDate);
                    this.lvwAvailableItems.Items.RemoveAt(0);
                }
                else if (k == 1)
                {
                    int i = (int)this.lvwAvailableItems.SelectedIndices[0];
                    string selectItem = this.lvwAvailableItems.Items[i].Text;
                    string selectDate = this.lvwAvailableItems.Items[i].SubItems[1].Text;
                    this.lvwSelectedItems.Items.Add(selectItem);
                    j = this.lvwSelectedItems.Items.Count - 1;
                    this.lvwSelectedItems.Items[j].SubItems.Add(selectDate);
                    this.lvwAvailableItems.Items.RemoveAt(i);
                }
                else if (k > 1)
                {
                    // Each removal shifts the indices, so the loop always takes the current first
                    // selected index until none remain.
                    do
                    {
                        // Index 0 of SelectedIndices is always the lowest remaining selected
                        // index, so items keep their relative order when appended.
                        int i = this.lvwAvailableItems.SelectedIndices[0];
                        string selectItem = this.lvwAvailableItems.Items[i].Text;
                        string selectDate = this.lvwAvailableItems.Items[i].SubItems[1].Text;
                        this.lvwSelectedItems.Items.Add(selectItem);
                        j = this.lvwSelectedItems.Items.Count - 1;
                        this.lvwSelectedItems.Items[j].SubItems.Add(selectDate);
                        this.lvwAvailableItems.Items.RemoveAt(i);
                    } while (this.lvwAvailableItems.SelectedIndices.Count > 0);
                }
            }
        }

        private void AddAll()
        {
            // Moves every Available item, first to last, so Selected gains them in their displayed
            // order.
            if ((this.lvwAvailableItems.Items.Count > 0) && (this.lvwAvailableItems.Items.Count > 0))
            {
                do
                {
                    ListViewItem lvi;
                    int j;
                    string selectItem = this.lvwAvailableItems.Items[0].Text;
                    string selectDate = this.lvwAvailableItems.Items[0].SubItems[1].Text;
                    this.lvwSelectedItems.Items.Add(selectItem);
                    j = this.lvwSelectedItems.Items.Count - 1;
                    this.lvwSelectedItems.Items[j].SubItems.Add(selectDate);
                    this.lvwAvailableItems.Items.RemoveAt(0);
                } while (this.lvwAvailableItems.Items.Count > 0);
            }
        }


        /// <summary>
        /// Remove mirrors Add in the other direction. Items return to the end of Available, not to
        /// their original position.
        /// </summary>
        private void Remove()
        {
            if (this.lvwSelectedItems.Items.Count > 0)
            {
                ListViewItem lvi;
                int j;
                int k = this.lvwSelectedItems.SelectedIndices.Count;

                if (k == 0)
                {
                    // Selecting item 0 before removing it has no lasting effect, because that item
                    // is removed a few lines later.
                    lvwSelectedItems.Items[0].Selected = true;
                    string selectItem = this.lvwSelectedItems.Items[0].Text;
                    string selectDate = this.lvwSelectedItems.Items[0].SubItems[1].Text;
                    this.lvwAvailableItems.Items.Add(selectItem);
                    j = this.lvwAvailableItems.Items.Count - 1;
                    this.lvwAvailableItems.Items[j].SubItems.Add(selectDate);
                    this.lvwSelectedItems.Items.RemoveAt(0);
                }
                else if (k == 1)
                {
                    int i = this.lvwSelectedItems.SelectedIndices[0];
                    string selectItem = this.lvwSelectedItems.Items[i].Text;
                    string selectDate = this.lvwSelectedItems.Items[i].SubItems[1].Text;
                    this.lvwAvailableItems.Items.Add(selectItem);
                    j = this.lvwAvailableItems.Items.Count - 1;
                    this.lvwAvailableItems.Items[j].SubItems.Add(selectDate);
                    // The removed item is appended at the end of Available, as the summary above
                    // describes.
                    this.lvwSelectedItems.Items.RemoveAt(i);
                }
                else if (k > 1)
                {
                    do
                    {
                        int i = this.lvwSelectedItems.SelectedIndices[0];
                        string selectItem = this.lvwSelectedItems.Items[i].Text;
                        string selectDate = this.lvwSelectedItems.Items[i].SubItems[1].Text;
                        this.lvwAvailableItems.Items.Add(selectItem);
                        j = this.lvwAvailableItems.Items.Count - 1;
                        this.lvwAvailableItems.Items[j].SubItems.Add(selectDate);
                        this.lvwSelectedItems.Items.RemoveAt(i);
                    } while (this.lvwSelectedItems.SelectedIndices.Count > 0);
                }
            }
        }

        /// <summary>
        /// Moves every Selected item back, first to last, appending each to the end of Available.
        /// </summary>
        private void RemoveAll()
        {
            if ((this.lvwSelectedItems.Items.Count > 0) && (this.lvwSelectedItems.Items.Count > 0))
            {
                do
                {
                    ListViewItem lvi;
                    int j;
                    string selectItem = this.lvwSelectedItems.Items[0].Text;
                    string selectDate = this.lvwSelectedItems.Items[0].SubItems[1].Text;
                    this.lvwAvailableItems.Items.Add(selectItem);
                    j = this.lvwAvailableItems.Items.Count - 1;
                    this.lvwAvailableItems.Items[j].SubItems.Add(selectDate);
                    this.lvwSelectedItems.Items.RemoveAt(0);
                } while (this.lvwSelectedItems.Items.Count > 0);
            }
        }


        /// <summary>
        /// Create Data Report requires at least one selected setting. Load Data is hidden in both
        /// cases, so it never appears once the lists are refreshed.
        /// </summary>
        private void UpdateUiControls()
        {
            // Data Report and both remove buttons follow whether Selected has any items.
            if (this.lvwSelectedItems.Items.Count <= 0)
            {
                this.btnCreateDataReport.Enabled = false;
                // Load Data is hidden here and in the other branch alike, so calling this always
                // hides it.
                this.btnLoadData.Visible = false;
                this.btnRemove.Enabled = false;
                this.btnRemoveAll.Enabled = false;
            }
            else if (this.lvwSelectedItems.Items.Count > 0)
            {
                this.btnCreateDataReport.Enabled = true;
                this.btnLoadData.Visible = false;
                this.btnRemove.Enabled = true;
                this.btnRemoveAll.Enabled = true;
            }
            //
            //  Available list box controls
            //
            if (this.lvwAvailableItems.Items.Count <= 0)
            {
                // Add and Add All are usable only while Available has items.
                this.btnAdd.Enabled = false;
                this.btnAddAll.Enabled = false;
            }
            else if (this.lvwAvailableItems.Items.Count > 0)
            {
                this.btnAdd.Enabled = true;
                this.btnAddAll.Enabled = true;
            }
        }


    }
}
