using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Oracle.DataAccess.Client;

namespace RalteNex
{
  public partial class DbLoadManager
  {
    /// <summary>
    /// Loads every mapped setting into FSVeg, one transaction a setting, then writes the load
    /// report and the mapped dataset as JalvelinCseData.xml. A setting already marked ERROR is not
    /// attempted, a stored copy is replaced only when the user agrees, and a location that is
    /// checked out is refused. Returns 0, 999 when a setting or table has errors, and -999999 when
    /// the connection is lost.
    /// </summary>
    private int LoadJalvelinDataSet(string importDataPath)
    {
      int returnCode = 0;
      int loaded = 0;
      int skipped = 0;
      string currMethod = "LoadJalvelinDataSet";
      DataRow[] allSettingRows;

      this.selectCmd.Connection = this.dbConn;
      this.deleteCmd.Connection = this.dbConn;
      this.SetJalvelinDataAdapterConnection();
      this.SetJalvelinRowUpdatedEventHandler();
      this.InitializeSPGisLink(this.gisLinkSPCmd);
      this.InitializeSFCoverSelcritByCover(this.coverSelcritByCoverSFCmd);
      this.InitializeSPTreeSelcritByTree(this.treeSelcritByTreeSPCmd);
      this.InitializeSPExamSpatiallyLinked(this.examSpatiallyLinkedSPCmd);
      this.InitializeSPDbmsAppInfo(this.dbmsAppInfoSPCmd);
      // The report object must exist before the first setting, whose insert may record the VPD unit in it.
      this.report = new LoadErrorReport();
      this.report.set_ApplicationVersion(this.applicationVersion);
      try
      {
        this.CallSPDbmsAppInfo();
        this.GetThisDbInstancePkSuffix();
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        this.NetworkDown(this.dbConn, null, "", 0, importDataPath);
        return -999999;
      }

      allSettingRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("DR_PTYPE = 'SETTING_DATA' AND DR_AFFINITY = 'STAND'");
      for(int i = 0; i < allSettingRows.Length; i++)
      {
        DataRow settingRow = allSettingRows[i];
        string uniqueSettingId = settingRow["DR_UID"].ToString();
        string settingId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
        int inserted;
        Application.DoEvents();
        if(settingRow["DR_STATUS"].ToString().Equals("ERROR"))
        {
          outputWnd.AppendText(settingId + " -- data errors prevent load!" + "\r\n");
          skipped++;
          returnCode = returnCode | 999;
          continue;
        }
        try
        {
          if(!this.ReloadExistingSetting(uniqueSettingId))
          {
            skipped++;
            continue;
          }
          if(this.IsLocationCheckedOut(settingRow["REGION_PROC"].ToString(), settingRow["FOREST_PROC"].ToString(),
            settingRow["DISTRICT_NO"].ToString(), settingRow["LOCATION"].ToString()))
          {
            string message = settingId + " -- location is checked out by " + this.locationCheckedOutBy + " on " + this.locationCheckedOutDate + ", not loaded.";
            outputWnd.AppendText(message + "\r\n");
            Trace.WriteLine(message);
            this.arlOperationErrorList.Add(message);
            skipped++;
            continue;
          }
          inserted = this.LoadJalvelinSettingData(allSettingRows, importDataPath, i);
        }
        catch(Exception ex)
        {
          Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
          if(this.dbConn.State == ConnectionState.Closed)
          {
            this.NetworkDown(this.dbConn, null, settingId, i, importDataPath);
            return -999999;
          }
          this.arlOperationErrorList.Add(settingId + ": " + ex.Message);
          settingRow["DR_STATUS"] = "ERROR";
          inserted = 0;
        }
        if(inserted == -999999 && this.reloadSetting_NetworkDown)
        {
          return -999999;
        }
        if(settingRow["DR_STATUS"].ToString().Equals("ERROR") || inserted <= 0)
        {
          skipped++;
          returnCode = returnCode | 999;
        }
        else
        {
          loaded++;
          returnCode = returnCode | this.CallSPGisLink(uniqueSettingId);
        }
      }
      returnCode = returnCode | this.WriteLoadReport(importDataPath);
      try
      {
        this.jalvelinDatabase.dsetJalvelin.WriteXml(@"C:\Exams\DbLoaderFiles\JalvelinCseData.xml", XmlWriteMode.IgnoreSchema);
        this.jalvelinDatabase.dsetJalvelin.WriteXmlSchema(@"C:\Exams\DbLoaderFiles\JalvelinCseData.xsd");
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
      outputWnd.AppendText("Settings loaded: " + loaded + ", not loaded: " + skipped + "\r\n");
      Trace.WriteLine("Settings loaded: " + loaded + ", not loaded: " + skipped);
      return returnCode;
    }

    /// <summary>
    /// Loads all fire information records, then all fire observations, which refer to them by
    /// fire ID. Each statement commits on its own. Returns 0, or 999 when a record failed.
    /// </summary>
    private int LoadJalvelinFireData(string importDataPath)
    {
      int returnCode;

      this.SetJalvelinDataAdapterConnection();
      returnCode = LoadFireRecords(jalvelinDatabase.dtblJalvelinFireInfo.Select("DR_PTYPE = 'FIRE_INFORMATION'"), importDataPath, this.LoadJalvelinFireInfo);
      returnCode = returnCode | LoadFireRecords(jalvelinDatabase.dtblJalvelinFireDetails.Select("DR_PTYPE = 'FIRE_OBSERVATION'"), importDataPath, this.LoadJalvelinFireDetails);
      string totals = "Fire information records loaded: " + fireInfoRowsInserted + ", fire observations loaded: " + fireDetailRowsInserted;
      outputWnd.AppendText(totals + "\r\n");
      Trace.WriteLine(totals);
      return returnCode;
    }

    /// <summary>
    /// Loads each fire record through loadRecord, one failing record not stopping the others.
    /// Returns the results ORed, 999 for a record that threw.
    /// </summary>
    private int LoadFireRecords(DataRow[] rows, string importDataPath, Func<DataRow[], string, int, int> loadRecord)
    {
      int returnCode = 0;
      for(int i = 0; i < rows.Length; i++)
      {
        Application.DoEvents();
        try
        {
          returnCode = returnCode | loadRecord(rows, importDataPath, i);
        }
        catch(Exception ex)
        {
          Trace.WriteLine("LoadJalvelinFireData:" + ex.Message, ToString());
          outputWnd.AppendText(ex.Message + "\r\n");
          returnCode = returnCode | 999;
        }
      }
      return returnCode;
    }

    /// <summary>
    /// Ends the load when the connection is lost: setting settingId (stored earlier as
    /// existingSettingCn, if it was) and every setting after it stay unloaded, the load report
    /// is written now, and the user is told to load again. Returns the report's code, or 999 when
    /// it could not be written.
    /// </summary>
    private int NetworkDown(OracleConnection dbConn, string existingSettingCn, string settingId, int settingRowIndex, string importDataPath)
    {
      int returnCode;
      string message = "Network connection lost while loading Setting ID: " + settingId;
      if(!string.IsNullOrEmpty(existingSettingCn))
      {
        message = message + " (CN " + existingSettingCn + ")";
      }
      message = message + ". It and the settings after it were not loaded; please run the load again.";
      this.arlOperationErrorList.Add(message);
      Trace.WriteLine(message);
      outputWnd.AppendText(message + "\r\n");
      try
      {
        returnCode = this.WriteLoadReport(importDataPath);
      }
      catch(Exception ex)
      {
        Trace.WriteLine("NetworkDown:" + ex.Message, ToString());
        returnCode = 999;
      }
      return returnCode;
    }

    /// <summary>
    /// Runs the command on the connection, in whatever transaction the caller gave it; an
    /// exception goes to the caller.
    /// </summary>
    private int DbExecuteNonQuery(OracleConnection dbConn, OracleCommand cmd)
    {
      cmd.Connection = dbConn;
      return cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// The first column of the first row as text, empty when there is none; an exception goes to
    /// the caller.
    /// </summary>
    private string DbExecuteScalar(OracleConnection dbConn, OracleCommand cmd, string callerName)
    {
      cmd.Connection = dbConn;
      object value = cmd.ExecuteScalar();
      if(value == null || value is DBNull)
      {
        Trace.WriteLine(callerName + ": no value found.", ToString());
        return string.Empty;
      }
      return value.ToString();
    }
  }
}
