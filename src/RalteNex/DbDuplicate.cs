/*
 * A duplicate-record dialog: the constructor fills one list row per stored column, pairing the
 * first incoming row's value with the first stored row's value. The buttons set the answer and
 * close the form, and GetValue reads it afterwards.
 */
namespace RalteNex {
	using System;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// Asks whether a record already stored in FSVeg is to be overwritten: each column of the
	/// stored record is shown beside the incoming value. The rows shown are only read.
	/// </summary>
	public class DbDuplicate : System.Windows.Forms.Form {
		private System.Windows.Forms.ListView lvwRecords;
		private System.Windows.Forms.Button btnOverwrite;
		private System.Windows.Forms.Button btnSkip;
		/// <summary>
		/// Starts as overwriteExisting and keeps that value when the form is closed without
		/// pressing either button.
		/// </summary>
		private bool overwrite;

		public DbDuplicate(DataRow[] newRows, DataTable existingTable, bool overwriteExisting) {
			overwrite = overwriteExisting;
			InitializeComponent();
			foreach (DataColumn column in existingTable.Columns) {
				ListViewItem item = new ListViewItem(column.ColumnName.ToUpper());
				// Left blank when no rows come in or the incoming table lacks this column.
				bool incoming = newRows.Length > 0 && newRows[0].Table.Columns.Contains(column.ColumnName);
				item.SubItems.Add(incoming ? newRows[0][column.ColumnName].ToString() : "");
				// Left blank when nothing is stored.
				item.SubItems.Add(existingTable.Rows.Count > 0 ? existingTable.Rows[0][column].ToString() : "");
				lvwRecords.Items.Add(item);
			}
		}

		private void InitializeComponent() {
			this.lvwRecords = new System.Windows.Forms.ListView();
			this.btnOverwrite = new System.Windows.Forms.Button();
			this.btnSkip = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvwRecords
			// 
			this.lvwRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwRecords.Columns.Add("Column", 180, HorizontalAlignment.Left);
			this.lvwRecords.Columns.Add("Incoming", 200, HorizontalAlignment.Left);
			this.lvwRecords.Columns.Add("Stored in FSVeg", 200, HorizontalAlignment.Left);
			this.lvwRecords.FullRowSelect = true;
			this.lvwRecords.Location = new System.Drawing.Point(4, 4);
			this.lvwRecords.Name = "lvwRecords";
			this.lvwRecords.Size = new System.Drawing.Size(600, 360);
			this.lvwRecords.View = System.Windows.Forms.View.Details;
			// 
			// btnOverwrite
			// 
			this.btnOverwrite.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOverwrite.Location = new System.Drawing.Point(420, 372);
			this.btnOverwrite.Name = "btnOverwrite";
			this.btnOverwrite.Size = new System.Drawing.Size(88, 24);
			this.btnOverwrite.Text = "Overwrite";
			this.btnOverwrite.Click += new System.EventHandler(this.btnOverwrite_Click);
			// 
			// btnSkip
			// 
			this.btnSkip.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSkip.Location = new System.Drawing.Point(516, 372);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new System.Drawing.Size(88, 24);
			this.btnSkip.Text = "Skip";
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			// 
			// DbDuplicate
			// 
			this.ClientSize = new System.Drawing.Size(608, 402);
			this.Controls.Add(this.lvwRecords);
			this.Controls.Add(this.btnOverwrite);
			this.Controls.Add(this.btnSkip);
			this.MinimizeBox = false;
			this.Name = "DbDuplicate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Record exists in FSVeg - overwrite it?";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// True when the stored record is to be replaced by the incoming one.
		/// </summary>
		public bool GetValue() {
			return overwrite;
		}

		private void btnOverwrite_Click(object sender, System.EventArgs e) {
			overwrite = true;
			Close();
		}

		private void btnSkip_Click(object sender, System.EventArgs e) {
			overwrite = false;
			Close();
		}
	}
}
