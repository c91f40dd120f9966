/*
 * A form that loads one of two fixed XSD and XML file pairs from disk into its own DataSet and
 * shows it in a grid. The grid's context menu picks the file pair, and each load clears and resets
 * its set before reading, so repeated loads do not pile up. When the grid is on the
 * JALVELIN_DOWN_WOODY_MEASUREMENTS table and the current cell is in a SELCRIT_CN column, the
 * handler looks up the matching row in JALVELIN_SELECTION_CRITERIA. It then writes that row's
 * fields into the read-only text box below the grid. Closing the form empties both sets.
 */
namespace RalteNex {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.SqlClient;
	using System.IO;
	using System.Text.RegularExpressions;

	public class XmlView : System.Windows.Forms.Form	{
		private System.Data.DataSet diskDataSet;
		private System.Windows.Forms.TextBox tbxSelcritData;
		private System.Data.DataSet jalvelinDataSet;
		private System.Windows.Forms.DataGrid dataGrid;
		private System.Windows.Forms.ContextMenu contextMenuDataGrid;
		private System.Windows.Forms.MenuItem menuItemDataGridLoadPdrXml;
		private System.Windows.Forms.MenuItem menuItemDataGridLoadJalvelinXml;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// If either setup step throws, the partly built form is disposed before the exception
		/// reaches the caller.
		/// </summary>
		public XmlView() 
		{
			//
			// Required for Windows Form Designer support
			//
			try {
				InitializeComponent();
				InitializeDataSets();
			} // try
			catch (Exception ex) {
				this.Dispose();
				throw ex;
			} // catch
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.contextMenuDataGrid = new System.Windows.Forms.ContextMenu();
			this.menuItemDataGridLoadPdrXml = new System.Windows.Forms.MenuItem();
			this.menuItemDataGridLoadJalvelinXml = new System.Windows.Forms.MenuItem();
			this.tbxSelcritData = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid.ContextMenu = this.contextMenuDataGrid;
			this.dataGrid.DataMember = "";
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(4, 4);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(684, 492);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
			// 
			// contextMenuDataGrid
			// 
			this.contextMenuDataGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.menuItemDataGridLoadPdrXml,
																								 this.menuItemDataGridLoadJalvelinXml});

			// 
			// menuItemDataGridLoadPdrXml
			// 
			this.menuItemDataGridLoadPdrXml.Index = 0;
			this.menuItemDataGridLoadPdrXml.Text = "Load Pdr Xml";
			this.menuItemDataGridLoadPdrXml.Click += new System.EventHandler(this.menuItemDataGridLoadPdrXml_Click);
			// 
			// menuItemDataGridLoadJalvelinXml
			// 
			this.menuItemDataGridLoadJalvelinXml.Index = 1;
			this.menuItemDataGridLoadJalvelinXml.Text = "Load Jalvelin Xml";
			this.menuItemDataGridLoadJalvelinXml.Click += new System.EventHandler(this.menuItemDataGridLoadJalvelinXml_Click);
			// 
			// tbxSelcritData
			// 
			this.tbxSelcritData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbxSelcritData.BackColor = System.Drawing.Color.White;
			this.tbxSelcritData.Location = new System.Drawing.Point(4, 500);
			this.tbxSelcritData.Name = "tbxSelcritData";
			this.tbxSelcritData.ReadOnly = true;
			this.tbxSelcritData.Size = new System.Drawing.Size(684, 20);
			this.tbxSelcritData.TabIndex = 1;
			this.tbxSelcritData.Text = "";
			// 
			// XmlView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(692, 523);
			this.Controls.Add(this.tbxSelcritData);
			this.Controls.Add(this.dataGrid);
			this.MinimizeBox = false;
			this.Name = "XmlView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Xml View";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.XmlView_Closing);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The menu handlers and the Closing handler use both sets without null checks, so they
		/// must exist before any of those run.
		/// </summary>
		private void InitializeDataSets() {
			diskDataSet = new DataSet();
			jalvelinDataSet = new DataSet();
		}

		private void menuItemDataGridLoadPdrXml_Click(object sender, System.EventArgs e) {
			try {
				// Clearing removes rows but keeps tables, so the structure is reset as well before
				// the schema read below on a second load.
				diskDataSet.Clear();
				diskDataSet.Reset();
				string xsdPath = "C:\\Exams\\DbLoaderFiles\\PdrCseData.xsd";
				string xmlPath = "C:\\Exams\\DbLoaderFiles\\PdrCseData.xml";
				// A missing file only shows a message, and the grid keeps whatever it was bound to
				// before.
				if (File.Exists(xsdPath) && File.Exists(xmlPath)) {
					// The schema is read first so the tables and column types come from the XSD,
					// and the data is then loaded into them.
					diskDataSet.ReadXmlSchema(xsdPath);
					diskDataSet.ReadXml(xmlPath, XmlReadMode.Auto);
					// An empty data member binds the whole set, so the grid lists its tables.
					dataGrid.SetDataBinding(diskDataSet, "");
				} // if
				else {
					MessageBox.Show(xsdPath + " - does not exist.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				} // else
			} // try
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			} // catch
		}

		private void menuItemDataGridLoadJalvelinXml_Click(object sender, System.EventArgs e) {
			try {
				jalvelinDataSet.Clear();
				jalvelinDataSet.Reset();
				string xsdPath = "C:\\Exams\\DbLoaderFiles\\JalvelinCseData.xsd";
				string xmlPath = "C:\\Exams\\DbLoaderFiles\\JalvelinCseData.xml";
				if (File.Exists(xsdPath) && File.Exists(xmlPath)) {
					jalvelinDataSet.ReadXmlSchema(xsdPath);
					jalvelinDataSet.ReadXml(xmlPath, XmlReadMode.Auto);
					dataGrid.SetDataBinding(jalvelinDataSet, "");
				} // if
				else {
					MessageBox.Show(this, xsdPath + " - does not exist.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				} // else
			} // try
			catch (Exception ex) {
				MessageBox.Show(ex.Message);
			} // catch
		}

		/// <summary>
		/// This drops only rows; the schema stays until the next load resets it.
		/// </summary>
		private void XmlView_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			diskDataSet.Clear();
			jalvelinDataSet.Clear();
		}

		/// <summary>
		/// Acts only when the grid's DataMember is the measurements table; otherwise the box is
		/// just cleared.
		/// </summary>
		private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e) {
			tbxSelcritData.Clear();
			DataGrid grid = sender as DataGrid;
			if (grid.DataMember.Equals("JALVELIN_DOWN_WOODY_MEASUREMENTS")) {
				DataSet ds = grid.DataSource as DataSet;
				DataTable dt = ds.Tables[grid.DataMember];
				DataColumnCollection dcc = dt.Columns;
				DataRowCollection drc = dt.Rows;
				// Indexes at or past the row count have no DataRow behind them, so they are
				// skipped.
				if (grid.CurrentCell.RowNumber < drc.Count) {
					if (dcc[grid.CurrentCell.ColumnNumber].ColumnName.Equals("SELCRIT_CN")) {
						DataRow dr = drc[grid.CurrentCell.RowNumber];
						// If the row has errors, the box shows the SELCRIT_CN error text instead
						// of looking it up.
						if (!dr.HasErrors) {
							string cn = grid[grid.CurrentCell].ToString();
							// Only digit strings pass. For example, "42" builds the filter CN =
							// '42'; blank or non-numeric values leave the box empty.
							if (cn.Length > 0 && Regex.IsMatch(cn, "^[0-9]{1,}$")) {
								DataRow[] drSelect = ds.Tables["JALVELIN_SELECTION_CRITERIA"].Select("CN = '" + cn + "'");
								if (drSelect.Length > 0) {
								// Only the first match is shown, laid out as "uid, design, flag,
								// cn, code, subpop - min <=> max".
								string msg = drSelect[0]["DR_UID"] + ", "
									+ drSelect[0]["DESIGN_CN"] + ", "
									+ drSelect[0]["DR_PFLAG"] + ", "
									+ drSelect[0]["CN"] + ", "
									+ drSelect[0]["SUBPOP_CODE_VALUE"] + ", "
									+ drSelect[0]["SUBPOP"] + " - "
									+ drSelect[0]["SUBPOP_MIN_VALUE"] + " <=> "
									+ drSelect[0]["SUBPOP_MAX_VALUE"];
								tbxSelcritData.Text = msg;
								} // if
							} // if
						} // if
						else {
							tbxSelcritData.Text = dr.GetColumnError("SELCRIT_CN");
						}
					} // if
				} // if
			} // if
		}
	}
}
