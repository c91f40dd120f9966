/*
 * Checks DataFileImport and DataFile against the sample data file copied into each test's folder.
 * A successful import returns 0 and writes an XML export, its schema and a log, and reading that
 * export back gives the same rows. Other cases edit the sample with WriteSampleWith to produce a
 * rejected history year, a photo line read as a plain line, and a witness tree's navigation.
 * DataFile is opened on a good file, an empty one and one that does not exist.
 */
using System.Collections;
using System.IO;
using Xunit;

namespace RalteNex.Tests
{
    public class ImportTests : TestFiles
    {
        [Fact]
        public void ImportWritesTheXmlExportAndLogAndReadsItBack()
        {
            DataFileImport import = new DataFileImport(output);
            Assert.Equal(0, import.ImportData(SamplePath, List(FirstSetting, SecondSetting)));
            Assert.Contains("<SETTING_DATA>", Read(@"C:\Exams\DbLoaderFiles\PdrCseData.xml"));
            Assert.True(File.Exists(@"C:\Exams\DbLoaderFiles\PdrCseData.xsd"));
            Assert.Contains("Import Data Log", Read(@"C:\Exams\DbLoaderFiles\ImportLog.txt"));
            // A '+' in a field stands for a space.
            Assert.Equal("TEST PROJECT", import.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'")[0]["PROJECT_NAME"]);
            // The export is copied out so the second import reads a file of its own, not a path
            // that imports write to.
            File.Copy(@"C:\Exams\DbLoaderFiles\PdrCseData.xml", "export.xml");

            DataFileImport again = new DataFileImport(output);
            // An empty setting list is passed, yet the tree row count must still match the first
            // import's count.
            Assert.Equal(0, again.ImportData(Path.GetFullPath("export.xml"), new ArrayList()));
            Assert.Equal(import.importDb.dtblTreeMeas.Rows.Count, again.importDb.dtblTreeMeas.Rows.Count);
            Assert.Equal("DBH", again.importDb.dtblReferencePoints.Rows[0]["DBH_DRC"]);
        }

        [Fact]
        public void HistoryYearOutsideItsRangeFailsTheImport()
        {
            // Only the history record's year changes, so the year alone is what turns the result
            // from 0 into 99.
            string path = WriteSampleWith("1 1 FIR 1990", "1 1 FIR 1650");

            Assert.Equal(99, new DataFileImport(output).ImportData(path, List(FirstSetting)));
        }

        [Fact]
        public void BrownsPhotoLineWithoutCountsOrMarkerIsABrownsLine()
        {
            // The first pair switches the fuel header to the photo kind. The second drops the
            // counts and the DOWN marker from one line, which should then be stored as a plain
            // BROWNS row.
            string path = WriteSampleWith("FUEL BROWNS TRN", "FUEL BROWNS_PHOTO TRN", "0.5 0.5 10 5 2 DOWN 3", "0.5 0.5     3");
            DataFileImport import = new DataFileImport(output);
            import.ImportData(path, List(SecondSetting));

            Assert.NotEmpty(import.importDb.dtblDnwdyMeas.Select("DR_STYPE = 'BROWNS'"));
        }

        [Fact]
        public void WitnessTreeTakesItsPlotNavigation()
        {
            DataFileImport import = new DataFileImport(output);
            Assert.Equal(0, import.ImportData(SamplePath, List(FirstSetting)));

            // These columns compare equal to strings, so the import stores them as text.
            System.Data.DataRow witness = import.importDb.dtblReferencePoints.Rows[0];
            Assert.Equal("WITNESS_TREE", witness["DR_PTYPE"]);
            Assert.Equal("1", witness["DR_PID"]);
            Assert.Equal("From road", witness["TRAVEL_DESC"]);
            Assert.Equal("100", witness["DISTANCE_FROM_NAVIGATED_PLOT"]);
        }

        [Fact]
        public void DataFileReadsEachListAndRefusesAMissingOrEmptyFile()
        {
            DataFile dataFile = new DataFile();
            Assert.Equal(0, dataFile.OpenDataFile(SamplePath));
            Assert.Equal(2, dataFile.arlSettingData.Count);
            Assert.Equal("NONE", dataFile.arlDnwdySettingDesign[0]);
            Assert.StartsWith("0.0.0.0 Exams", (string)dataFile.arlVersionInformation[0]);
            Assert.Single(dataFile.arlFireObservationFuels);

            // The same DataFile is reused, so the failed open of the empty file must also clear
            // the setting list that the earlier open filled. A path that does not exist returns 99
            // rather than throwing.
            File.WriteAllText("empty.pdr", "");
            Assert.Equal(99, dataFile.OpenDataFile(Path.GetFullPath("empty.pdr")));
            Assert.Empty(dataFile.arlSettingData);
            Assert.Equal(99, dataFile.OpenDataFile(Path.GetFullPath("missing.pdr")));
            dataFile.Dispose();
        }
    }
}
