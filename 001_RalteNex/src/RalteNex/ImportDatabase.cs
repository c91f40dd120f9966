/*
 * Builds an in-memory, all-string copy of thirteen database tables and the SQL text that reads and
 * writes them, using the column metadata held in an ImportDbMetadata object. The constructor only
 * names the DataSet and the thirteen DataTables. InitializeImportDatabase must then be called
 * once: it loads the metadata, builds SELECT and INSERT strings, gives each table one string
 * column per metadata entry, and registers the tables in the DataSet. Each step reports 0 on
 * success or 99 after catching and tracing an exception, and the caller receives the codes OR-ed
 * together. Callers then use the public dtbl fields, importDs and the command strings directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace RalteNex
{
    public class ImportDatabase : IDisposable
    {
        /// <summary>
        /// Supplies two things for every table: column name lists (the arl fields, read by Count
        /// and index) and comma-joined column strings (the str ColumnList fields). It must be
        /// initialized before the commands and tables are built, because both read it.
        /// </summary>
        public ImportDbMetadata importDbMd;

        /// <summary>
        /// Named "PDR_DATA" and empty until InitializeDataSet adds the thirteen tables to it.
        /// </summary>
        public DataSet importDs;

        /// <summary>
        /// Each SELECT string has the form "SELECT &lt;column list&gt; FROM &lt;table name&gt;".
        /// All of them are null until InitializeImportDatabase runs InitializeDataAdapterCommands.
        /// </summary>
        public string strCoverDataSelectCmd;
        public string strDnwdyMeasSelectCmd;
        public string strPlotHistorySelectCmd;
        public string strPlotDesignSelectCmd;
        public string strSettingDesignSelectCmd;
        public string strSettingDataSelectCmd;
        public string strStandDamageSelectCmd;
        public string strTreeDamageSelectCmd;
        public string strTreeMeasSelectCmd;
        public string strVersionSelectCmd;
        public string strReferencePointsSelectCmd;
        public string strFireInformationSelectCmd;
        public string strFireObservationSelectCmd;

        /// <summary>
        /// Each INSERT string uses one positional ? marker per metadata column. All of them are
        /// null until initialization.
        /// </summary>
        public string strCoverDataInsertCmd;
        public string strDnwdyMeasInsertCmd;
        public string strPlotHistoryInsertCmd;
        public string strPlotDesignInsertCmd;
        public string strSettingDesignInsertCmd;
        public string strSettingDataInsertCmd;
        public string strStandDamageInsertCmd;
        public string strTreeDamageInsertCmd;
        public string strTreeMeasInsertCmd;
        public string strVersionInsertCmd;
        public string strReferencePointsInsertCmd;
        public string strFireInformationInsertCmd;
        public string strFireObservationInsertCmd;

        /// <summary>
        /// Table names set in the constructor. Each DataTable below is created with the matching
        /// name, and that name is the one the SQL strings embed.
        /// </summary>
        public string strCoverDataTbl;
        public string strDnwdyMeasTbl;
        public string strPlotHistoryTbl;
        public string strPlotDesignTbl;
        public string strSettingDesignTbl;
        public string strSettingDataTbl;
        public string strStandDamageTbl;
        public string strTreeDamageTbl;
        public string strTreeMeasTbl;
        public string strVersionTbl;
        public string strReferencePointsTbl;
        public string strFireInformationTbl;
        public string strFireObservationTbl;

        /// <summary>
        /// These tables have no columns until InitializeDataTables adds them. Every column is typed
        /// System.String, whatever the database type.
        /// </summary>
        public DataTable dtblCoverData;
        public DataTable dtblDnwdyMeas;
        public DataTable dtblPlotHistory;
        public DataTable dtblPlotDesign;
        public DataTable dtblSettingDesign;
        public DataTable dtblSettingData;
        public DataTable dtblStandDamage;
        public DataTable dtblTreeDamage;
        public DataTable dtblTreeMeas;
        public DataTable dtblVersion;
        public DataTable dtblReferencePoints;
        public DataTable dtblFireInformation;
        public DataTable dtblFireObservation;

        #region ImportDatabase Constructor

        /// <summary>
        /// Only allocates objects. No metadata is loaded, no columns exist and no table is in
        /// importDs until InitializeImportDatabase is called.
        /// </summary>
        public ImportDatabase()
        {
            importDbMd = new ImportDbMetadata();
            importDs = new DataSet("PDR_DATA");

            strCoverDataTbl = "COVER_DATA";
            strDnwdyMeasTbl = "DNWDY_DATA";
            strPlotHistoryTbl = "PLOT_HISTORY";
            strPlotDesignTbl = "PLOT_DESIGN";
            strSettingDesignTbl = "SETTING_DESIGN";
            strSettingDataTbl = "SETTING_DATA";
            strStandDamageTbl = "STAND_DAMAGE";
            strTreeDamageTbl = "TREE_DAMAGE";
            strTreeMeasTbl = "TREE_DATA";
            strVersionTbl = "VERSION";
            strReferencePointsTbl = "WITNESS_TREE";
            strFireInformationTbl = "FIRE_INFORMATION";
            strFireObservationTbl = "FIRE_OBSERVATION";

            // Each TableName comes from the str Tbl field set just above. Changing one of those
            // names therefore changes both the table's name and the SQL built later, which gets
            // the name through DataTable.ToString.
            dtblCoverData = new DataTable(strCoverDataTbl);
            dtblDnwdyMeas = new DataTable(strDnwdyMeasTbl);
            dtblPlotHistory = new DataTable(strPlotHistoryTbl);
            dtblPlotDesign = new DataTable(strPlotDesignTbl);
            dtblSettingDesign = new DataTable(strSettingDesignTbl);
            dtblSettingData = new DataTable(strSettingDataTbl);
            dtblStandDamage = new DataTable(strStandDamageTbl);
            dtblTreeDamage = new DataTable(strTreeDamageTbl);
            dtblTreeMeas = new DataTable(strTreeMeasTbl);
            dtblVersion = new DataTable(strVersionTbl);
            dtblReferencePoints = new DataTable(strReferencePointsTbl);
            dtblFireInformation = new DataTable(strFireInformationTbl);
            dtblFireObservation = new DataTable(strFireObservationTbl);
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Runs Dispose(true) and then tells the GC that no finalizer needs to run for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This class releases nothing here. A derived class can override this method to free its
        /// own resources when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
        #endregion

        #region DB Accessor Methods
        /// <summary>
        /// The call order matters. The metadata must be loaded first, because both the command
        /// builder and the column builder read its lists. Columns are added before the tables go
        /// into the DataSet. Each step returns 0 or 99, so the OR-ed result is also 0 or 99, and a
        /// failing step does not stop the later ones. Calling this method twice returns 99: the
        /// repeated column names raise a duplicate-name exception, and Tables.Add throws for tables
        /// that importDs already owns.
        /// </summary>
        public int InitializeImportDatabase()
        {
            int nRetCode;
            importDbMd.InitializeImportDbMetadata();
            // InitializeDataAdapterCommands has no try/catch. An exception there, such as a null
            // metadata list reaching .Count, leaves this method as an exception instead of a 99
            // code.
            nRetCode = this.InitializeDataAdapterCommands();
            nRetCode |= this.InitializeDataTables();
            nRetCode |= this.InitializeDataSet();
            nRetCode |= this.InitializeDataAdapters();
            return nRetCode;
        }

        /// <summary>
        /// Builds each table's schema from the metadata in metadata order, so column index ii
        /// matches list position ii. For most tables a second pass sets DefaultValue to an empty
        /// string, so a new DataRow gets "" instead of DBNull in any column it does not set.
        /// </summary>
        private int InitializeDataTables()
        {
            int nRetCode;
            string strColumnName = null;
            int ii;
            System.Exception ex = null;
            string strPhName = "InitializeDataTables";

            nRetCode = 0;
            try
            {
                // Columns[ii] in the second loop assumes the first loop started on a table with no
                // columns. If the table already had columns, the defaults would land on those
                // earlier columns instead.
                for (ii = 0; ii < importDbMd.arlCoverDataColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlCoverDataColumns[ii].ToString();
                    // Type.GetType("System.String") resolves to typeof(string).
                    // DataColumnCollection.Add throws DuplicateNameException if the name is
                    // already present, and that check ignores case by default.
                    dtblCoverData.Columns.Add(strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlCoverDataColumns.Count; ++ii)
                {
                    dtblCoverData.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlDnwdyMeasColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlDnwdyMeasColumns[ii].ToString();
                    dtblDnwdyMeas.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlDnwdyMeasColumns.Count; ++ii)
                {
                    dtblDnwdyMeas.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlPlotHistoryColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlPlotHistoryColumns[ii].ToString();
                    dtblPlotHistory.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlPlotHistoryColumns.Count; ++ii)
                {
                    dtblPlotHistory.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlPlotDesignColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlPlotDesignColumns[ii].ToString();
                    dtblPlotDesign.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlPlotDesignColumns.Count; ++ii)
                {
                    dtblPlotDesign.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlSettingDesignColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlSettingDesignColumns[ii].ToString();
                    dtblSettingDesign.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlSettingDesignColumns.Count; ++ii)
                {
                    dtblSettingDesign.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlSettingDataColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlSettingDataColumns[ii].ToString();
                    dtblSettingData.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlSettingDataColumns.Count; ++ii)
                {
                    dtblSettingData.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlStandDamageColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlStandDamageColumns[ii].ToString();
                    dtblStandDamage.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlStandDamageColumns.Count; ++ii)
                {
                    dtblStandDamage.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlTreeDamageColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlTreeDamageColumns[ii].ToString();
                    dtblTreeDamage.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlTreeDamageColumns.Count; ++ii)
                {
                    dtblTreeDamage.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlTreeMeasColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlTreeMeasColumns[ii].ToString();
                    dtblTreeMeas.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlTreeMeasColumns.Count; ++ii)
                {
                    dtblTreeMeas.Columns[ii].DefaultValue = String.Empty;
                }

                for (ii = 0; ii < importDbMd.arlVersionColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlVersionColumns[ii].ToString();
                    dtblVersion.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }
                for (ii = 0; ii < importDbMd.arlVersionColumns.Count; ++ii)
                {
                    dtblVersion.Columns[ii].DefaultValue = String.Empty;
                }

                // The reference point, fire information and fire observation tables get no
                // DefaultValue pass. Unset columns in their new rows therefore hold DBNull rather
                // than an empty string.
                for (ii = 0; ii < importDbMd.arlReferencePointsColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlReferencePointsColumns[ii].ToString();
                    dtblReferencePoints.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }

                for (ii = 0; ii < importDbMd.arlFireInformationColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlFireInformationColumns[ii].ToString();
                    dtblFireInformation.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }

                for (ii = 0; ii < importDbMd.arlFireObservationColumns.Count; ++ii)
                {
                    strColumnName = importDbMd.arlFireObservationColumns[ii].ToString();
                    dtblFireObservation.Columns.Add(
                        strColumnName, Type.GetType("System.String"));
                }

            }
            catch (System.Exception exc)
            {
                // The first exception ends the whole method. Tables after the failing one keep no
                // columns, and the failing table may be only partly built. The message is traced
                // under this object's ToString category, and 99 is returned.
                ex = exc;
                System.Diagnostics.Trace.WriteLine(strPhName + ":" + ex.Message, this.ToString());
                nRetCode = 99;
            }
            return nRetCode;
        }

        /// <summary>
        /// Adds the tables in a fixed order. Tables.Add throws if a name repeats or if a table
        /// already belongs to a DataSet, and the thirteen names set in the constructor are all
        /// distinct.
        /// </summary>
        private int InitializeDataSet()
        {
            int nRetCode;
            string strPhName = "InitializeDataSet";

            nRetCode = 0;
            try
            {
                importDs.Tables.Add(dtblCoverData);
                importDs.Tables.Add(dtblDnwdyMeas);
                importDs.Tables.Add(dtblPlotHistory);
                importDs.Tables.Add(dtblPlotDesign);
                importDs.Tables.Add(dtblSettingDesign);
                importDs.Tables.Add(dtblSettingData);
                importDs.Tables.Add(dtblStandDamage);
                importDs.Tables.Add(dtblTreeDamage);
                importDs.Tables.Add(dtblTreeMeas);
                importDs.Tables.Add(dtblVersion);
                importDs.Tables.Add(dtblReferencePoints);
                importDs.Tables.Add(dtblFireInformation);
                importDs.Tables.Add(dtblFireObservation);
            }
            catch (System.Exception exc)
            {
                // A failure leaves the tables added before it in importDs. The rest stay outside
                // it, and 99 is returned.
                System.Diagnostics.Trace.WriteLine(strPhName + ":" + exc.Message, this.ToString());
                nRetCode = 99;
            }
            return nRetCode;
        }

        /// <summary>
        /// Concatenating a DataTable calls its ToString, which returns the TableName when no
        /// DisplayExpression is set. So " FROM " + dtblCoverData yields " FROM COVER_DATA". This
        /// step reads only names, not columns, which is why it can run before InitializeDataTables.
        /// </summary>
        private int InitializeDataAdapterCommands()
        {
            // Column names come verbatim from the metadata's comma-joined strings. No quoting or
            // bracketing is added, so the names must already be valid in the target SQL dialect.
            this.strCoverDataSelectCmd = "SELECT " +
                importDbMd.strCoverDataColumnList +
                " FROM " + dtblCoverData;
            this.strDnwdyMeasSelectCmd = "SELECT " +
                importDbMd.strDnwdyMeasColumnList +
                " FROM " + dtblDnwdyMeas;
            this.strPlotHistorySelectCmd = "SELECT " +
                importDbMd.strPlotHistoryColumnList +
                " FROM " + dtblPlotHistory;
            this.strPlotDesignSelectCmd = "SELECT " +
                importDbMd.strPlotDesignColumnList +
                " FROM " + dtblPlotDesign;
            this.strSettingDesignSelectCmd = "SELECT " +
                importDbMd.strSettingDesignColumnList +
                " FROM " + dtblSettingDesign;
            this.strSettingDataSelectCmd = "SELECT " +
                importDbMd.strSettingDataColumnList +
                " FROM " + dtblSettingData;
            this.strStandDamageSelectCmd = "SELECT " +
                importDbMd.strStandDamageColumnList +
                " FROM " + dtblStandDamage;
            this.strTreeDamageSelectCmd = "SELECT " +
                importDbMd.strTreeDamageColumnList +
                " FROM " + dtblTreeDamage;
            this.strTreeMeasSelectCmd = "SELECT " +
                importDbMd.strTreeMeasColumnList +
                " FROM " + dtblTreeMeas;
            this.strVersionSelectCmd = "SELECT " +
                importDbMd.strVersionColumnList +
                " FROM " + dtblVersion;
            this.strReferencePointsSelectCmd = "SELECT " +
                importDbMd.strReferencePointsColumnList +
                " FROM " + dtblReferencePoints;
            this.strFireInformationSelectCmd = "SELECT " +
                importDbMd.strFireInformationColumnList +
                " FROM " + dtblFireInformation;
            this.strFireObservationSelectCmd = "SELECT " +
                importDbMd.strFireObservationColumnList +
                " FROM " + dtblFireObservation;

            // Built in two stages: the prefix first, then the column list and the VALUES clause.
            // For example, with "A,B" as the column list and two entries in arlCoverDataColumns,
            // the result is "INSERT INTO COVER_DATA (A,B) VALUES (?,?)".
            this.strCoverDataInsertCmd = "INSERT INTO " + dtblCoverData + " (";
            // The number of markers comes from the list's Count, while the column names come from
            // a separate string. The two metadata fields must agree on the column count, or the
            // INSERT will have mismatched column and value counts.
            string strCoverDataValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlCoverDataColumns.Count);
            this.strCoverDataInsertCmd = this.strCoverDataInsertCmd + importDbMd.strCoverDataColumnList +
                                         ") VALUES (" + strCoverDataValuePlaceHolderList + ")";

            this.strDnwdyMeasInsertCmd = "INSERT INTO " + dtblDnwdyMeas + " (";
            string strDnwdyMeasValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlDnwdyMeasColumns.Count);
            this.strDnwdyMeasInsertCmd = this.strDnwdyMeasInsertCmd + importDbMd.strDnwdyMeasColumnList +
                                         ") VALUES (" + strDnwdyMeasValuePlaceHolderList + ")";

            this.strPlotHistoryInsertCmd = "INSERT INTO " + dtblPlotHistory + " (";
            string strPlotHistoryValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlPlotHistoryColumns.Count);
            this.strPlotHistoryInsertCmd = this.strPlotHistoryInsertCmd + importDbMd.strPlotHistoryColumnList +
                                           ") VALUES (" + strPlotHistoryValuePlaceHolderList + ")";

            this.strPlotDesignInsertCmd = "INSERT INTO " + dtblPlotDesign + " (";
            string strPlotDesignValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlPlotDesignColumns.Count);
            this.strPlotDesignInsertCmd = this.strPlotDesignInsertCmd + importDbMd.strPlotDesignColumnList +
                                          ") VALUES (" + strPlotDesignValuePlaceHolderList + ")";

            this.strSettingDesignInsertCmd = "INSERT INTO " + dtblSettingDesign + " (";
            string strSettingDesignValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlSettingDesignColumns.Count);
            this.strSettingDesignInsertCmd = this.strSettingDesignInsertCmd +
                                             importDbMd.strSettingDesignColumnList +
                                             ") VALUES (" + strSettingDesignValuePlaceHolderList + ")";

            this.strSettingDataInsertCmd = "INSERT INTO " + dtblSettingData + " (";
            string strSettingDataValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlSettingDataColumns.Count);
            this.strSettingDataInsertCmd = this.strSettingDataInsertCmd + importDbMd.strSettingDataColumnList +
                                           ") VALUES (" + strSettingDataValuePlaceHolderList + ")";

            this.strStandDamageInsertCmd = "INSERT INTO " + dtblStandDamage + " (";
            string strStandDamageValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlStandDamageColumns.Count);
            this.strStandDamageInsertCmd = this.strStandDamageInsertCmd + importDbMd.strStandDamageColumnList +
                                           ") VALUES (" + strStandDamageValuePlaceHolderList + ")";

            this.strTreeDamageInsertCmd = "INSERT INTO " + dtblTreeDamage + " (";
            string strTreeDamageValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlTreeDamageColumns.Count);
            this.strTreeDamageInsertCmd = this.strTreeDamageInsertCmd + importDbMd.strTreeDamageColumnList +
                                          ") VALUES (" + strTreeDamageValuePlaceHolderList + ")";

            this.strTreeMeasInsertCmd = "INSERT INTO " + dtblTreeMeas + " (";
            string strTreeMeasValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlTreeMeasColumns.Count);
            this.strTreeMeasInsertCmd = this.strTreeMeasInsertCmd + importDbMd.strTreeMeasColumnList +
                                        ") VALUES (" + strTreeMeasValuePlaceHolderList + ")";

            this.strVersionInsertCmd = "INSERT INTO " + dtblVersion + " (";
            string strVersionValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlVersionColumns.Count);
            this.strVersionInsertCmd = this.strVersionInsertCmd + importDbMd.strVersionColumnList +
                                       ") VALUES (" + strVersionValuePlaceHolderList + ")";

            // Table name is WITNESS_TREE, taken from strReferencePointsTbl. The columns come from
            // the ReferencePoints metadata entries.
            this.strReferencePointsInsertCmd = "INSERT INTO " + dtblReferencePoints + " (";
            string strReferencePointsValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlReferencePointsColumns.Count);
            this.strReferencePointsInsertCmd = this.strReferencePointsInsertCmd + importDbMd.strReferencePointsColumnList +
                                       ") VALUES (" + strReferencePointsValuePlaceHolderList + ")";

            this.strFireInformationInsertCmd = "INSERT INTO " + dtblFireInformation + " (";
            string strFireInformationValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlFireInformationColumns.Count);
            this.strFireInformationInsertCmd = this.strFireInformationInsertCmd + importDbMd.strFireInformationColumnList +
                                       ") VALUES (" + strFireInformationValuePlaceHolderList + ")";

            this.strFireObservationInsertCmd = "INSERT INTO " + dtblFireObservation + " (";
            string strFireObservationValuePlaceHolderList =
                CreatePdrValuePlaceHolderList(importDbMd.arlFireObservationColumns.Count);
            this.strFireObservationInsertCmd = this.strFireObservationInsertCmd + importDbMd.strFireObservationColumnList +
                                       ") VALUES (" + strFireObservationValuePlaceHolderList + ")";

            // Every path returns 0. A problem here surfaces as an exception, not as a return code.
            return (0);
        }

        private int InitializeDataAdapters()
        {
            // Follows the same pattern as the other steps: 0 stays unless the catch runs, which
            // traces the message and sets 99.
            int nRetCode;
            System.Exception ex = null;
            string strPhName = "InitializeDataAdapters";
            string strStepMsg;

            nRetCode = 0;
            strStepMsg = String.Empty;
            try
            {
            }
            catch (System.Exception exc)
            {
                ex = exc;
                System.Diagnostics.Trace.WriteLine(strPhName + ":" + ex.Message, this.ToString());
                nRetCode = 99;
            }
            return nRetCode;
        }


        /// <summary>
        /// Returns a comma-separated run of positional ? markers, one per field. For nFieldCount =
        /// 3: first "?", then ii = 2 appends ",?" and becomes 1, then another ",?" leaves ii at 0
        /// and the loop exits, giving "?,?,?".
        /// </summary>
        private static string CreatePdrValuePlaceHolderList(int nFieldCount)
        {
            int ii;
            System.Text.StringBuilder sbDbValuePlaceHolderList = new System.Text.StringBuilder();

            sbDbValuePlaceHolderList.Append("?");
            // When nFieldCount is 0 or negative, this guard is false and the result is a single
            // "?". So an empty column list still yields one marker.
            if (1 < nFieldCount)
            {
                ii = nFieldCount - 1;
                // A do-while is used here because the guard already ensures ii is at least 1, so
                // the body must run at least once.
                do
                {
                    sbDbValuePlaceHolderList.Append(",?");
                    --ii;
                } while (0 < ii);
            }
            return (sbDbValuePlaceHolderList.ToString());
        }

        #endregion
    }
}
