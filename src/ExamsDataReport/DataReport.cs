/*
 * Writes a plain-text data report: a header naming the application version, current time, report
 * path and import data path, followed by titles, column headers and formatted rows taken from
 * DataRow arrays. CreateDataReportFile must run first because it opens the shared StreamWriter
 * that every write method uses, and CloseDataReportFile ends it. Column widths come from composite
 * format strings in a fieldFormat list that runs parallel to the field list, and each field is
 * followed by a two-space separator. CreateDataReportFile and WriteDataValue trace errors and
 * return nonzero codes, while the other write methods return 0 and let writer exceptions reach the
 * caller.
 */
using System;

namespace ExamsDataReport
{
   public class DataReport : IDisposable
   {
      private DataReportMetadata dataRptMd;
      private System.Windows.Forms.TextBox outputWnd;
      private string applicationVersion;
      private string loaderVersion;
      private string collectorVersion;
      private string dataVersion;
      /// <summary>
      /// Null until CreateDataReportFile succeeds, so calling a write method earlier throws a
      /// NullReferenceException.
      /// </summary>
      private System.IO.StreamWriter swRptFile;
      #region Class Constructor

      /// <summary>
      /// The passed TextBox is where CreateDataReportFile appends error messages.
      /// </summary>
      public DataReport( System.Windows.Forms.TextBox parentEventDisplay)
      {
         System.Windows.Forms.TextBox outputWindow = new System.Windows.Forms.TextBox();

         this.outputWnd = parentEventDisplay;
         this.dataRptMd = new DataReportMetadata();
         this.dataRptMd.InitializeDataReportMetadata();
      }

      #endregion Class Constructor

      #region Class Properties

      /// <summary>
      /// Read only by the report header, so set it before CreateDataReportFile; if it is unset,
      /// concatenating null leaves that part of the header empty.
      /// </summary>
      public void set_ApplicationVersion(string ApplicationVersion)
      {
         this.applicationVersion = ApplicationVersion;
      }

      public void set_LoaderVersion(string LoaderVersion)
      {
         this.loaderVersion = LoaderVersion;
      }

      public void set_CollectorVersion(string CollectorVersion)
      {
         this.collectorVersion = CollectorVersion;
      }

      public void set_DataVersion(string DataVersion)
      {
         this.dataVersion = DataVersion;
      }

      #endregion Class Properties

      #region File Processing Methods

      /// <summary>
      /// Returns 0 on success, or 9 when creating the file or writing the header fails, after
      /// tracing the message and appending it to the output window.
      /// </summary>
      public int CreateDataReportFile(
         string  importDataPath,
         string  dataReportPath )
      {
         int     rc;
         string  callerInfo = "CreateDataReportFile";

         rc = 0;

         // Deletion runs outside the try, so an exception from Delete reaches the caller instead
         // of producing code 9.
         if (System.IO.File.Exists(dataReportPath))
         {
            System.IO.File.Delete(dataReportPath);
         }

         try
         {
            this.swRptFile = System.IO.File.CreateText(dataReportPath);

            #region Generate data report file header


            // The embedded line breaks make the header three lines: title with version and time,
            // report path, then import data path.
            this.swRptFile.WriteLine
            ("ExamsDbLoader" +
              " Version " +
              this.applicationVersion +
              " Data Report - " +
              System.DateTime.Now.ToString() +
              "\r\nData Report File: " +
              dataReportPath +
              "\r\nPDR Data File: " +
              importDataPath);
            #endregion Generate data report file header
         }
         catch (System.Exception ex)
         {
            System.Diagnostics.Trace.WriteLine(callerInfo + ":" + ex.Message, this.ToString());
            this.outputWnd.AppendText(ex.Message + "\r\n");
            rc = 9;
         }

         return ( rc );
      }

      public int CloseDataReportFile()
      {
         this.swRptFile.Close();
         if (this.swRptFile != null)
            ((IDisposable)swRptFile).Dispose();
         
         return (0);
      }

      public int WriteDataLine(string dataString)
      {
         this.swRptFile.WriteLine(dataString);

         return( 0 );
      }

      public int WriteDataTitle(string dataTitle)
      {
         // The leading line break plus WriteLine's own terminator leaves one blank line before the
         // title.
         this.swRptFile.WriteLine("\r\n" + dataTitle);

         return( 0 );
      }

      /// <summary>
      /// headerFieldList and fieldFormat are parallel, and fieldFormat needs at least as many
      /// entries as there are headers; an alignment such as "{0,-10}" sets the column width, so
      /// "Name" becomes "Name" plus six spaces.
      /// </summary>
      public int WriteDataHeader(
         System.Collections.ArrayList  headerFieldList,
         System.Collections.ArrayList  fieldFormat )
      {
         int     hi;
         int     wi;
         int     headerRows;
         string  headerString;
         string  dashString;
         
         headerRows = headerFieldList.Count;

         wi = -1;
         for(hi = 0; hi < headerRows; hi++)
         {
            wi = wi + 1;
            headerString = headerFieldList[hi].ToString();

            // write string
            this.swRptFile.Write(
               String.Format(fieldFormat[wi].ToString(), headerString) );

            // add separator
            this.swRptFile.Write(
               String.Format("{0,2:C}","  ") );
         }  // end for hi

         this.swRptFile.Write("\r\n");
         
         // The second pass underlines each header with dashes of the same length, formatted to the
         // same width so they line up beneath it; PadLeft on "-" gives at least one dash, even for
         // an empty header.
         wi = -1;
         for(hi = 0; hi < headerRows; hi++)
         {
            wi = wi + 1;
            headerString = headerFieldList[hi].ToString();
            dashString = "-";
            this.swRptFile.Write(
               String.Format(fieldFormat[wi].ToString(), dashString.PadLeft(headerString.Length ,'-')) );
            
            // add separator
            this.swRptFile.Write(
               String.Format("{0,2:C}","  ") );
         }  // end for hi

         this.swRptFile.Write("\r\n");

         return (0);
      }

      /// <summary>
      /// For each row, each report field name is mapped through fieldXMap to a column name, and
      /// that column's value is formatted and appended to a single line. A failed field lookup or
      /// format is traced and the field is skipped, which shortens that line. A failure outside the
      /// per-field handler returns 9999.
      /// </summary>
      public int WriteDataValue(
         System.Collections.ArrayList   fieldList,
         System.Collections.ArrayList   fieldFormat,
         System.Collections.ArrayList   fieldJustify,
         System.Collections.Specialized.StringDictionary fieldXMap,
         System.Data.DataRow[] dataRows)
      {
         #region Local Variables
         int rc;
         int rowsRetrieved;
         int nFieldCnt;
         int n;
         string x_rptField;
         string x_colField;
         string x_colValue;
         string x_fmtValue;
         string x_justValue;
         string x_reportRow;
         string x_rjfStr;
         System.Exception x_Exception1;
         System.Exception x_Exception2 = null;
         System.Exception x_Exception3 = null;
         string x;
         #endregion Local Variables

         x_Exception1 = null;
         x = "WriteDataValue";
         rc = 0;
         x_rptField = null;
         x_colField = null;
         x_colValue = null;
         x_fmtValue = null;
         x_reportRow= null;
         x_rjfStr = null;
         rowsRetrieved = 0;

         try
         {
            for (int ri = 0; ri < dataRows.Length; ri++)
            {
               nFieldCnt = fieldList.Count;
               for (n = 0; n < nFieldCnt; n++)
               {
                  // set report field to xmap equivalent
                  try
                  {
                     x_rptField = fieldList[n].ToString();
                     x_colField = fieldXMap[x_rptField].ToString();
                     x_colValue = dataRows[ri][x_colField].ToString();
                     x_fmtValue =
                        string.Format(fieldFormat[n].ToString(),x_colValue) + string.Format("{0,2:C}","  ");
                     // For "L", LeftJustifyString moves the leading spaces to the end: "   42  "
                     // becomes "42     ", with its length of 7 unchanged.
                     if (Equals(fieldJustify[n].ToString(),"L"))
                     {
                        x_rjfStr = LeftJustifyString(x_fmtValue);
                        x_reportRow = x_reportRow + x_rjfStr;
                     }
                     else
                     {
                        x_reportRow = x_reportRow + x_fmtValue;
                     }  // end if

                     x_rptField = string.Empty;
                     x_colField = string.Empty;
                     x_colValue = string.Empty;
                  }
                  catch(System.Exception ex1)
                  {
                     x_Exception2 = ex1;
                     System.Diagnostics.Trace.WriteLine(
                        "fieldXMap lookup error: " +
                        "ReportField = " + x_rptField +
                        ", TableField = " + x_colField +
                        ", tblValue = " + x_colValue);
                     System.Diagnostics.Trace.WriteLine(x + ":" + x_Exception2.Message, this.ToString());
                  }
               }  // end n

               // If no field was appended on the first row, x_reportRow is still null, so Length
               // throws and the outer catch returns 9999.
               if (x_reportRow.Length <= 150)
               {
                  this.swRptFile.WriteLine(x_reportRow);
               }
               else
               {
                  // Wraps at 150 characters and puts an eight-character "     >> " at the start of
                  // each continuation. For example, a 320-character row writes 150 characters and
                  // leaves 170+8=178, then writes 150 more and leaves 28+8=36 for the final
                  // WriteLine.
                  while (x_reportRow.Length > 150)
                  {
                     this.swRptFile.WriteLine(x_reportRow.Substring(0,150));
                     x_reportRow = x_reportRow.Substring(150);
                     x_reportRow = x_reportRow.Insert(0, "     >> ");
                     rowsRetrieved = x_reportRow.Length;
                     if (rowsRetrieved <= 0)
                        break;
                  }

                  this.swRptFile.WriteLine(x_reportRow);
                  rowsRetrieved = 0;
               }

               // Cleared so the next row starts empty.
               x_reportRow = string.Empty;

            }  // end ri
         }
         catch (System.Exception x_ex3)
         {
            x_Exception3 = x_ex3;
            System.Diagnostics.Trace.WriteLine(x + ":" + x_Exception3.Message, this.ToString());
            rc = rc | 9999;
         }

         return( rc );
      }

      public int WriteSectionTitle(string sectionTitle)
      {
         // WriteLine of "\r\n" emits two line breaks, so two blank lines come before the section
         // title.
         this.swRptFile.WriteLine("\r\n");
         this.swRptFile.WriteLine(sectionTitle);

         return( 0 );
      }

      #endregion File Processing Methods

      #region Utility Methods

      /// <summary>
      /// Keeps the string's length and moves its leading spaces to the end. When there are no
      /// leading spaces, PadRight(0) leaves padding as one space, so the result grows by one
      /// character. A null input is traced and returned as null.
      /// </summary>
      public string LeftJustifyString(string str)
      {
         string x;
         string padding;
         char[] padChars;
         int n;

         x = "LeftJustifyString";
         padding = " ";
         padChars = new char[1];
         padChars[0] = ' ';

         try
         {
            n = str.Length;
            str = str.TrimStart(padChars);
            padding = padding.PadRight(n - str.Length, ' ');
            str = str + padding;
         }
         catch (System.Exception ex)
         {
            System.Diagnostics.Trace.WriteLine(x + ":" + ex.Message, this.ToString());
         }
         return( str );
      }
      #endregion Utility Methods


      #region IDisposable Support

      protected virtual void Dispose(bool disposing)
      {
      }


      /// <summary>
      /// Releases nothing itself; only CloseDataReportFile closes the report file, so call it
      /// before disposing.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
   }
}
