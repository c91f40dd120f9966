/*
 * Builds an in-memory DataSet named PDR_DATA with thirteen string-typed tables and pairs each
 * table with an Oracle data adapter whose SELECT and INSERT commands are generated from column
 * lists held by an ImportDbMetadata object. The constructor only fixes the table names and creates
 * empty tables and adapters. InitializeImportDatabase must then run once to load the metadata,
 * build the command text, add columns, attach the tables to the DataSet and bind the insert
 * parameters, in that order. Each table name is both the DataTable's name and, through
 * DataTable.ToString, the target table in the generated SQL. Three of the steps catch their own
 * exceptions, write them to Trace and report the code 99 instead of throwing.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Oracle.DataAccess.Client;

namespace RalteNex
{
    //This class contains methods to build and populate
    //database tables.
    //It uses the ImportDbMetadata class to create additional
    //metadata used in the building and populating of tables.
    //
    //CREATION DATE: 12-20-2004
    //LAST MODIFIED: 1-21-2005
    //REVISION    #: 1.0
    //
    public class ImportDatabase : System.IDisposable
    {
        //Create the importDb Metadata object reference variable.
        public ImportDbMetadata importDbMd;

        //Create a DataSet object reference variable
        public DataSet importDs;

        //Declare and initialize data adapters select command string.
        public string strCoverDataSelectCmd;
        /// <summary>
        /// Like the Cover Data one above, each select string is SELECT, the metadata column list,
        /// FROM and the table name, and it stays null until InitializeDataAdapterCommands runs.
        /// InitializeDataAdapters hands the string to a new OracleCommand, so reassigning a field
        /// afterwards does not change that adapter's SelectCommand.
        /// </summary>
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

        //Declare and initialize database adapter insert command string.
        public string strCoverDataInsertCmd;
        /// <summary>
        /// Each insert string lists the metadata columns and ends with a VALUES list holding one
        /// question mark per entry in the matching ArrayList. For any list with at least one
        /// column, the placeholder count equals the number of parameters InitializeDataAdapters
        /// adds for that table.
        /// </summary>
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

        //Declare and initialize String variables that store the
        //names of the database tables in our DataSet
        public string strCoverDataTbl;
        /// <summary>
        /// These values become each DataTable's TableName. The command builder concatenates the
        /// DataTable object itself, so the same value is also the table named after FROM and INSERT
        /// INTO in the SQL.
        /// </summary>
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

        //Declare and initialize DataTable variables to hold database
        //table schema
        public DataTable dtblCoverData;
        /// <summary>
        /// The DataTables pass to importDs once InitializeDataSet adds them. InitializeDataTables
        /// creates their columns from the metadata ArrayLists, and every column has type String.
        /// </summary>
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
        //Declare and initialize Data adapter variables.
        public OracleDataAdapter dadpCoverData;
        /// <summary>
        /// Each adapter is created empty in the constructor and gets its SelectCommand and
        /// InsertCommand in InitializeDataAdapters. No connection is set on those commands anywhere
        /// in this class.
        /// </summary>
        public OracleDataAdapter dadpDnwdyMeas;
        public OracleDataAdapter dadpPlotHistory;
        public OracleDataAdapter dadpPlotDesign;
        public OracleDataAdapter dadpSettingDesign;
        public OracleDataAdapter dadpSettingData;
        public OracleDataAdapter dadpStandDamage;
        public OracleDataAdapter dadpTreeDamage;
        public OracleDataAdapter dadpTreeMeas;
        public OracleDataAdapter dadpVersion;
        public OracleDataAdapter dadpReferencePoints;
        public OracleDataAdapter dadpFireInformation;
        public OracleDataAdapter dadpFireObservation;

        //Main ImportDatabase constructor.
        public ImportDatabase()
        {
            //Create an ImportDbMetadata object
            importDbMd = new ImportDbMetadata();

            //Create a DataSet name PDR_DATA, whose tables will represent
            //the tables we must write to Oracle.
            importDs = new DataSet("PDR_DATA");

            //Instantiate the strig variables that contain the names of our
            //tables.
            strCoverDataTbl = "COVER_DATA";
            // Several values differ from the field that holds them: strTreeMeasTbl holds TREE_DATA
            // and strReferencePointsTbl holds WITNESS_TREE. The value, not the field name, is what
            // appears as the table in the generated SQL.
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

            //Instantiate our DataTable variables to hold our table schema.
            dtblCoverData = new DataTable(strCoverDataTbl);
            // Each table gets its name here, before it has any columns. That is why
            // InitializeDataAdapterCommands can run before InitializeDataTables and still write
            // the right table name into each statement.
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

            //Instantiate our Data adapter objects.
            dadpCoverData = new OracleDataAdapter();
            // The adapters start with no commands at all. They get their SelectCommand and
            // InsertCommand only when InitializeDataAdapters runs.
            dadpDnwdyMeas = new OracleDataAdapter();
            dadpPlotHistory = new OracleDataAdapter();
            dadpPlotDesign = new OracleDataAdapter();
            dadpSettingDesign = new OracleDataAdapter();
            dadpSettingData = new OracleDataAdapter();
            dadpStandDamage = new OracleDataAdapter();
            dadpTreeDamage = new OracleDataAdapter();
            dadpTreeMeas = new OracleDataAdapter();
            dadpVersion = new OracleDataAdapter();
            dadpReferencePoints = new OracleDataAdapter();
            dadpFireInformation = new OracleDataAdapter();
            dadpFireObservation = new OracleDataAdapter();
        }
        //Initialize the CoverData, DnwdyMeas, TreeData, TreeDamage,
        //StandDamage, PlotDesign and SettingDesign database tables.
        //This is done by...
        //1. Populating Table schemas in InitializeDataTables
        //2. Populating Dataset with table schema
        //3. Populating SelectCommand and InsertCommand strings for use
        //   by the DataAdapter's SelectCommand and InsertCommand
        //4. Instantiate DataAdapters with commands from step 3 and set "InsertCommand"
        //   parameter properties
        public int InitializeImportDatabase()
        {
            //Declate and initialize error value to 0 (no error)
            int errorValue = 0;

            //Initialize certain metadata values before initializing datatables.
            //Specifically, column count values and column list strings.
            importDbMd.InitializeImportDbMetadata();

            //Call method to build the select and insert command strings
            //for all tables.
            errorValue = InitializeDataAdapterCommands();

            //Continue group with the following steps for database table
            //initialization
            errorValue = errorValue | InitializeDataTables();
            // The step results are combined with bitwise OR on ints, so every later step still
            // runs after an earlier one fails. Each step returns only 0 or 99, so the combined
            // value is 0 when all succeed and 99 when any of them fails (99 | 99 is still 99).
            errorValue = errorValue | InitializeDataSet();
            // This step comes last because it reads the command strings built first. It also names
            // each parameter's source column after the DataTable columns that InitializeDataTables
            // added from the same metadata lists.
            errorValue = errorValue | InitializeDataAdapters();

            // Callers see only 0 or 99; the failing step is visible only in the Trace output,
            // which is prefixed with its method name. A second call on the same object returns 99,
            // because Columns.Add then throws for the first column name that already exists.
            return errorValue;
        }

        //Initialize the DataTables of the PDR_DATA Dataset
        private int InitializeDataTables()
        {
            //Declare and initialize local scalar variables
            int index = 0;	//local array index value
            int errorValue = 0;//local error value
            string strFieldName = null;	//column name local variable

            //Declare and initialize "try-catch" variables
            Exception ex = null;
            // This name prefixes the Trace message, which tells this step's failures apart from
            // those of the other initialisers that share the same catch pattern.
            string nameOfMethod = "InitializeDataTables";

            //Try-catch block to create each of the table schemas.
            try
            {
                //Initialize Cover Data Table
                for(index = 0; 
                    index < importDbMd.arlCoverDataColumns.Count; index++)
                {
                    // Column names are read from the metadata ArrayList through ToString. Every
                    // column is typed String, matching the Varchar2 parameters bound in
                    // InitializeDataAdapters. A duplicate name in the list makes Columns.Add
                    // throw, which jumps to the catch and returns 99.
                    strFieldName = importDbMd.arlCoverDataColumns[index].ToString();
                    dtblCoverData.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in Cover_Data
                for(index = 0; index < importDbMd.arlCoverDataColumns.Count; index++)
                    dtblCoverData.Columns[index].DefaultValue = string.Empty;

                //Initialize Dnwdy Data Table
                for(index = 0; 
                    index < importDbMd.arlDnwdyMeasColumns.Count; index++)
                {
                    // Each table is built in two passes like Cover Data above: columns first, then
                    // defaults. The second pass indexes Columns by position, which lines up with
                    // the list only because the table starts with no columns. An empty-string
                    // DefaultValue means a new row's unassigned columns hold empty text rather
                    // than DBNull.
                    strFieldName = importDbMd.arlDnwdyMeasColumns[index].ToString();
                    dtblDnwdyMeas.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in Dnwdy Meas
                for(index = 0; index < importDbMd.arlDnwdyMeasColumns.Count; index++)
                    dtblDnwdyMeas.Columns[index].DefaultValue = string.Empty;

                //Initialize PlotHistory Data Table
                for(index = 0; 
                    index < importDbMd.arlPlotHistoryColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlPlotHistoryColumns[index].ToString();
                    dtblPlotHistory.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in PlotHistory
                for(index = 0; 
                    index < importDbMd.arlPlotHistoryColumns.Count; index++)
                    dtblPlotHistory.Columns[index].DefaultValue = string.Empty;

                //Initialize PlotDesign Data Table
                for(index = 0; 
                    index < importDbMd.arlPlotDesignColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlPlotDesignColumns[index].ToString();
                    dtblPlotDesign.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in PlotDesign
                for(index = 0; 
                    index < importDbMd.arlPlotDesignColumns.Count; index++)
                    dtblPlotDesign.Columns[index].DefaultValue = string.Empty;

                //Initialize SettingDesign Data Table
                for(index = 0; 
                    index < importDbMd.arlSettingDesignColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlSettingDesignColumns[index].ToString();
                    dtblSettingDesign.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in SettingDesign
                for(index = 0; 
                    index < importDbMd.arlSettingDesignColumns.Count; index++)
                    dtblSettingDesign.Columns[index].DefaultValue = string.Empty;

                //Initialize SettingData Data Table
                for(index = 0; 
                    index < importDbMd.arlSettingDataColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlSettingDataColumns[index].ToString();
                    dtblSettingData.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in SettingData
                for(index = 0; 
                    index < importDbMd.arlSettingDataColumns.Count; index++)
                    dtblSettingData.Columns[index].DefaultValue = string.Empty;

                //Initialize StandDamage Data Table
                for(index = 0; 
                    index < importDbMd.arlStandDamageColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlStandDamageColumns[index].ToString();
                    dtblStandDamage.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in StandDamage
                for(index = 0; 
                    index < importDbMd.arlStandDamageColumns.Count; index++)
                    dtblStandDamage.Columns[index].DefaultValue = string.Empty;

                //Initialize TreeDamage Data Table
                for(index = 0; 
                    index < importDbMd.arlTreeDamageColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlTreeDamageColumns[index].ToString();
                    dtblTreeDamage.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in TreeDamage
                for(index = 0; 
                    index < importDbMd.arlTreeDamageColumns.Count; index++)
                    dtblTreeDamage.Columns[index].DefaultValue = string.Empty;

                //Initialize TreeMeas Data Table
                for(index = 0; 
                    index < importDbMd.arlTreeMeasColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlTreeMeasColumns[index].ToString();
                    dtblTreeMeas.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in TreeMeas
                for(index = 0; 
                    index < importDbMd.arlTreeMeasColumns.Count; index++)
                    dtblTreeMeas.Columns[index].DefaultValue = string.Empty;

                //Initialize Version Data Table
                for(index = 0; 
                    index < importDbMd.arlVersionColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlVersionColumns[index].ToString();
                    dtblVersion.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }
                //Set default values for Columns in Version
                for(index = 0; 
                    index < importDbMd.arlVersionColumns.Count; index++)
                    dtblVersion.Columns[index].DefaultValue = string.Empty;

                //Initialize Reference Points table
                for(index = 0; 
                    index < importDbMd.arlReferencePointsColumns.Count; index++)
                {
                    // The last three tables get their columns in the same way as the others. They
                    // have no separate default-value pass after their column loops.
                    strFieldName = importDbMd.arlReferencePointsColumns[index].ToString();
                    dtblReferencePoints.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }

                //Initialize Fire Information table
                for(index = 0; 
                    index < importDbMd.arlFireInformationColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlFireInformationColumns[index].ToString();
                    dtblFireInformation.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }

                //Initialize FireObs table
                for(index = 0; 
                    index < importDbMd.arlFireObservationColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlFireObservationColumns[index].ToString();
                    dtblFireObservation.Columns.Add(strFieldName,
                        System.Type.GetType("System.String"));
                }

            }
            catch(Exception exception)
            {
                // An exception stops the rest of the try block. Tables handled earlier keep their
                // columns, and later ones stay without columns. The Trace category, ToString(), is
                // this object's type name, because the class does not override ToString.
                ex = exception;
                Trace.WriteLine(nameOfMethod + ":" + ex.Message, ToString());
                errorValue = 99;
            }
            return errorValue;
        }

        //Add each DataTable to the DataSet
        private int InitializeDataSet()
        {
            //Declare and initialize our local error value.
            int errorValue = 0;

            //Declare and initialize "try-catch" variables
            Exception ex = null;
            string nameOfMethod = "InitializeDataSet";

            // Tables go in at a fixed order, so importDs.Tables indexes follow that order.
            // DataSet.Tables.Add throws when a table already belongs to a DataSet, so a repeated
            // call fails on the first table and returns 99 without adding anything.
            try
            {
                //CoverData
                importDs.Tables.Add(dtblCoverData);
                //DnwdyMeas
                importDs.Tables.Add(dtblDnwdyMeas);
                //PlotHistory
                importDs.Tables.Add(dtblPlotHistory);
                //PlotDesign
                importDs.Tables.Add(dtblPlotDesign);
                //SettingDesign
                importDs.Tables.Add(dtblSettingDesign);
                //SettingData
                importDs.Tables.Add(dtblSettingData);
                //StandDamage
                importDs.Tables.Add(dtblStandDamage);
                //TreeDamage
                importDs.Tables.Add(dtblTreeDamage);
                //TreeMeas
                importDs.Tables.Add(dtblTreeMeas);
                //Version
                importDs.Tables.Add(dtblVersion);
                //Witness Tree
                importDs.Tables.Add(dtblReferencePoints);
                //FireInformation
                importDs.Tables.Add(dtblFireInformation);
                //FireObservation
                importDs.Tables.Add(dtblFireObservation); 
            }
            catch(Exception exception){
                // As in InitializeDataTables, an exception part way through leaves the tables
                // added before it inside importDs and the rest outside.
                ex = exception;
                Trace.WriteLine(nameOfMethod + ":" + ex.Message, ToString());
                errorValue = 99;
            }
            return errorValue;
        }

        //Create a DataAdapter's SelectCommand and InsertCommand strings.
        //This method is used in the initialization of the JalvelinDatabase.
        private int InitializeDataAdapterCommands()
        {
            //Assemble select and insert command strings
            //Cover Data
            strCoverDataSelectCmd 
                = "SELECT " + importDbMd.strCoverDataColumnList +
                " FROM " + dtblCoverData;
            // The DataTable is concatenated directly, and DataTable.ToString yields its TableName
            // when no DisplayExpression is set. For a three-column list the text becomes INSERT
            // INTO COVER_DATA (column list) VALUES (?,?,?). The column list string and the
            // ArrayList count come from separate metadata members, so both must describe the same
            // columns in the same order.
            strCoverDataInsertCmd 
                = "INSERT INTO " + dtblCoverData + " (" + importDbMd.strCoverDataColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlCoverDataColumns.Count) + ")";
                
            //Dnwdy Data
            strDnwdyMeasSelectCmd 
                = "SELECT " + importDbMd.strDnwdyMeasColumnList +
                " FROM " + dtblDnwdyMeas;
            strDnwdyMeasInsertCmd 
                = "INSERT INTO " + dtblDnwdyMeas + " (" + importDbMd.strDnwdyMeasColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlDnwdyMeasColumns.Count) 
                + ")";

            //PlotHistory Data
            strPlotHistorySelectCmd 
                = "SELECT " + importDbMd.strPlotHistoryColumnList +
                " FROM " + dtblPlotHistory;
            strPlotHistoryInsertCmd 
                = "INSERT INTO " + dtblPlotHistory + " (" + importDbMd.strPlotHistoryColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlPlotHistoryColumns.Count) 
                + ")";

            //PlotDesign Data
            strPlotDesignSelectCmd 
                = "SELECT " + importDbMd.strPlotDesignColumnList +
                " FROM " + dtblPlotDesign;
            strPlotDesignInsertCmd 
                = "INSERT INTO " + dtblPlotDesign + " (" + importDbMd.strPlotDesignColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlPlotDesignColumns.Count) 
                + ")";
            
            //Setting Design Data
            strSettingDesignSelectCmd 
                = "SELECT " + importDbMd.strSettingDesignColumnList +
                " FROM " + dtblSettingDesign;
            strSettingDesignInsertCmd 
                = "INSERT INTO " + dtblSettingDesign + " (" + importDbMd.strSettingDesignColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlSettingDesignColumns.Count) 
                + ")";
            
            //Setting Data
            strSettingDataSelectCmd 
                = "SELECT " + importDbMd.strSettingDataColumnList +
                " FROM " + dtblSettingData;
            strSettingDataInsertCmd 
                = "INSERT INTO " + dtblSettingData + " (" + importDbMd.strSettingDataColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlSettingDataColumns.Count) 
                + ")";

            //Stand Damage Data
            strStandDamageSelectCmd 
                = "SELECT " + importDbMd.strStandDamageColumnList +
                " FROM " + dtblStandDamage;
            strStandDamageInsertCmd 
                = "INSERT INTO " + dtblStandDamage + " (" + importDbMd.strStandDamageColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlStandDamageColumns.Count) 
                + ")";

            //Tree Damage Data
            strTreeDamageSelectCmd 
                = "SELECT " + importDbMd.strTreeDamageColumnList +
                " FROM " + dtblTreeDamage;
            strTreeDamageInsertCmd 
                = "INSERT INTO " + dtblTreeDamage + " (" + importDbMd.strTreeDamageColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlTreeDamageColumns.Count) 
                + ")";

            //Tree Data
            strTreeMeasSelectCmd 
                = "SELECT " + importDbMd.strTreeMeasColumnList +
                " FROM " + dtblTreeMeas;
            strTreeMeasInsertCmd 
                = "INSERT INTO " + dtblTreeMeas + " (" + importDbMd.strTreeMeasColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlTreeMeasColumns.Count) 
                + ")";

            //Version Data
            strVersionSelectCmd 
                = "SELECT " + importDbMd.strVersionColumnList +
                " FROM " + dtblVersion;
            strVersionInsertCmd 
                = "INSERT INTO " + dtblVersion + " (" + importDbMd.strVersionColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlVersionColumns.Count) 
                + ")";

            //WitnessTree Data
            strReferencePointsSelectCmd 
                = "SELECT " + importDbMd.strReferencePointsColumnList +
                " FROM " + dtblReferencePoints;
            strReferencePointsInsertCmd 
                = "INSERT INTO " + dtblReferencePoints + " (" + importDbMd.strReferencePointsColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlReferencePointsColumns.Count) 
                + ")";

            //FireInformation Data
            strFireInformationSelectCmd 
                = "SELECT " + importDbMd.strFireInformationColumnList +
                " FROM " + dtblFireInformation;
            strFireInformationInsertCmd 
                = "INSERT INTO " + dtblFireInformation + " (" + importDbMd.strFireInformationColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlFireInformationColumns.Count) 
                + ")";

            //FireObs Data
            strFireObservationSelectCmd 
                = "SELECT " + importDbMd.strFireObservationColumnList +
                " FROM " + dtblFireObservation;
            strFireObservationInsertCmd 
                = "INSERT INTO " + dtblFireObservation + " (" + importDbMd.strFireObservationColumnList 
                + ") VALUES (" + CreatePdrValuePlaceHolderList(importDbMd.arlFireObservationColumns.Count) + ")";

                // Only string concatenation happens here, with no try block. Any exception goes
                // straight out through InitializeImportDatabase; otherwise the result is always 0.
                return 0;
        }

        //Create a DataAdapter's SelectCommand, InsertCommand and initialize the InsertCommand
        //parameters.  This method is used in the initialization of the JalvelinDatabase.
        private int InitializeDataAdapters()
        {
            //Declare and initialize local scalar variables
            int index = 0;//local array index value
            string strFieldName = null;	//column name local variable
            int errorValue = 0;

            //Declare and initialize "try-catch" variables
            string nameOfMethod = "InitializeDataAdapters";

            // Every table gets the same treatment: two new commands built from the prepared
            // strings, then one insert parameter per metadata column in list order. That order
            // matches the column list and the placeholders, which positional binding relies on.
            try
            {
                //CoverData
                dadpCoverData.SelectCommand = new OracleCommand(strCoverDataSelectCmd);
                // The commands are built from their text alone, with no connection or transaction
                // attached. A connection has to be set on them before the adapter can Fill or
                // Update.
                dadpCoverData.InsertCommand = new OracleCommand(strCoverDataInsertCmd);
                for(index = 0; index < importDbMd.arlCoverDataColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlCoverDataColumns[index].ToString();
                    // Each parameter takes the column's name, type Varchar2, size 50 and the same
                    // column as its source column. During an adapter Update, each inserted row's
                    // value is therefore read from the DataTable column of that name.
                    dadpCoverData.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //DnwdyMeas
                dadpDnwdyMeas.SelectCommand = new OracleCommand(strDnwdyMeasSelectCmd);
                dadpDnwdyMeas.InsertCommand = new OracleCommand(strDnwdyMeasInsertCmd);
                for(index = 0; index < importDbMd.arlDnwdyMeasColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlDnwdyMeasColumns[index].ToString();
                    dadpDnwdyMeas.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //PlotHistory
                dadpPlotHistory.SelectCommand = new OracleCommand(strPlotHistorySelectCmd);
                dadpPlotHistory.InsertCommand = new OracleCommand(strPlotHistoryInsertCmd);
                for(index = 0; index < importDbMd.arlPlotHistoryColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlPlotHistoryColumns[index].ToString();
                    dadpPlotHistory.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //PlotDesign
                dadpPlotDesign.SelectCommand = new OracleCommand(strPlotDesignSelectCmd);
                dadpPlotDesign.InsertCommand = new OracleCommand(strPlotDesignInsertCmd);
                for(index = 0; index < importDbMd.arlPlotDesignColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlPlotDesignColumns[index].ToString();
                    dadpPlotDesign.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //SettingDesign
                dadpSettingDesign.SelectCommand = new OracleCommand(strSettingDesignSelectCmd);
                dadpSettingDesign.InsertCommand = new OracleCommand(strSettingDesignInsertCmd);
                for(index = 0; index < importDbMd.arlSettingDesignColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlSettingDesignColumns[index].ToString();
                    dadpSettingDesign.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //SettingData
                dadpSettingData.SelectCommand = new OracleCommand(strSettingDataSelectCmd);
                dadpSettingData.InsertCommand = new OracleCommand(strSettingDataInsertCmd);
                for(index = 0; index < importDbMd.arlSettingDataColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlSettingDataColumns[index].ToString();
                    dadpSettingData.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //StandDamage
                dadpStandDamage.SelectCommand = new OracleCommand(strStandDamageSelectCmd);
                dadpStandDamage.InsertCommand = new OracleCommand(strStandDamageInsertCmd);
                for(index = 0; index < importDbMd.arlStandDamageColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlStandDamageColumns[index].ToString();
                    dadpStandDamage.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //TreeDamage
                dadpTreeDamage.SelectCommand = new OracleCommand(strTreeDamageSelectCmd);
                dadpTreeDamage.InsertCommand = new OracleCommand(strTreeDamageInsertCmd);
                for(index = 0; index < importDbMd.arlTreeDamageColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlTreeDamageColumns[index].ToString();
                    dadpTreeDamage.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //TreeMeas
                dadpTreeMeas.SelectCommand = new OracleCommand(strTreeMeasSelectCmd);
                dadpTreeMeas.InsertCommand = new OracleCommand(strTreeMeasInsertCmd);
                for(index = 0; index < importDbMd.arlTreeMeasColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlTreeMeasColumns[index].ToString();
                    dadpTreeMeas.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //Version
                dadpVersion.SelectCommand = new OracleCommand(strVersionSelectCmd);
                dadpVersion.InsertCommand = new OracleCommand(strVersionInsertCmd);
                for(index = 0; index < importDbMd.arlVersionColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlVersionColumns[index].ToString();
                    dadpVersion.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //WitnessTree
                dadpReferencePoints.SelectCommand = new OracleCommand(strReferencePointsSelectCmd);
                dadpReferencePoints.InsertCommand = new OracleCommand(strReferencePointsInsertCmd);
                for(index = 0; index < importDbMd.arlReferencePointsColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlReferencePointsColumns[index].ToString();
                    dadpReferencePoints.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //FireInformation
                dadpFireInformation.SelectCommand = new OracleCommand(strFireInformationSelectCmd);
                dadpFireInformation.InsertCommand = new OracleCommand(strFireInformationInsertCmd);
                for(index = 0; index < importDbMd.arlFireInformationColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlFireInformationColumns[index].ToString();
                    dadpFireInformation.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }

                //FireObservation
                dadpFireObservation.SelectCommand = new OracleCommand(strFireObservationSelectCmd);
                dadpFireObservation.InsertCommand = new OracleCommand(strFireObservationInsertCmd);
                for(index = 0; index < importDbMd.arlFireObservationColumns.Count; index++)
                {
                    strFieldName = importDbMd.arlFireObservationColumns[index].ToString();
                    dadpFireObservation.InsertCommand.Parameters.Add(strFieldName,OracleDbType.Varchar2,
                        50, strFieldName);
                }
            }
            catch(Exception exception){
                // Failures are traced and mapped to 99. Adapters handled before the failing one
                // keep their new commands, and those after it keep whatever they held before this
                // call.
                Exception ex = exception;
                Trace.WriteLine(nameOfMethod + ":" + ex.Message, ToString());
                errorValue = 99;
            }
            return errorValue;
        }
        /// <summary>
        /// Builds the VALUES placeholder text: one question mark, then a comma and a question mark
        /// for each remaining field. For nFieldCount 3 the loop runs with nCount 2 and then 1,
        /// producing ?,?,? in that order.
        /// </summary>
        private static string CreatePdrValuePlaceHolderList(int nFieldCount)
        {
            int nCount;

            StringBuilder sb = new StringBuilder();
            sb.Append("?");	//start it off with one

            // Counts of 1, 0 or below skip the loop, so the result is never empty. An empty column
            // list still yields a single question mark.
            if(nFieldCount > 1)	//optimum case
                // There are (nFieldCount - 1) left we have to add
                for(nCount = nFieldCount - 1; nCount > 0; nCount--)
                    sb = sb.Append(",?");

            // The returned text holds no surrounding parentheses; the callers add them around it
            // when they build the INSERT statement.
            return sb.ToString();
        }
        /// <summary>
        /// The body is empty, so disposing this object performs no cleanup of its own. The DataSet,
        /// tables, adapters and commands held in the fields are left as they are.
        /// </summary>
        private void DisposableThisHere()
        {
        }
        // We are cleaning and deleting behind ourselves
        protected virtual void Dispose(bool disposing)
        {
            // disposing is true on the path from the public Dispose, and only that path reaches
            // the cleanup hook. The method is virtual, so a subclass can override it to add
            // cleanup of its own.
            if(disposing) // someone called us
                DisposableThisHere();
        }
        public void Dispose() 
        {
            // Dispose(true) runs first, and GC.SuppressFinalize then tells the runtime not to run
            // a finalizer for this object, since disposal has already happened explicitly.
            Dispose(true);
            // garbage collector: you don't have to call me
            GC.SuppressFinalize(this);
        }


    }
}
