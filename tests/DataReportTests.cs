/*
 * Tests run DataReportManager's data and fire reports, and ReportView, against the sample file
 * that TestFiles copies into each test's folder, or against a copy that WriteSampleWith alters.
 * Each report test passes the output text box, a source path, an output file name and an ArrayList
 * of selected keys. It then checks the returned status and the text written. In these tests a
 * status of 0 comes with a written report. Altered samples give 99, and some of those cases leave
 * no report file or name the problem in the error text file.
 */
using System.IO;
using System.Windows.Forms;
using ExamsDataReport;
using Xunit;

namespace RalteNex.Tests
{
    public class DataReportTests : TestFiles
    {
        [Fact]
        public void DataReportHoldsEveryExamLevelOfTheSelectedSettings()
        {
            // Each key is a setting id and a date joined by an underscore, and the report prints
            // it as "SETTING = id - date", so FirstSetting "0116053021001_06/15/2021" appears as
            // "SETTING = 0116053021001 - 06/15/2021".
            int status = new DataReportManager(output).CreateDataReport(SamplePath, "report.txt", List(FirstSetting, SecondSetting));

            Assert.Equal(0, status);
            string report = Read("report.txt");
            Assert.Contains("SETTING = 0116053021001 - 06/15/2021", report);
            Assert.Contains("SETTING = 0116053021002 - 07/20/2021", report);
            // Each heading must appear at least once somewhere across the two selected settings,
            // not in each one.
            foreach (string section in new[] { "TREE MEASUREMENT", "TREE DAMAGE", "SETTING DAMAGES", "PLOT HISTORY",
                "VEG COMPOSITION - COVER BY LIFEFORM", "GROUND SURFACE COVER", "WITNESS TREE", "DOWN WOODY MEASUREMENT (BROWNS)" })
            {
                Assert.Contains(section, report);
            }
            Assert.Contains("Stand remark for the first exam", report);
        }

        [Fact]
        public void SettingNotSelectedIsLeftOutOfTheReport()
        {
            int status = new DataReportManager(output).CreateDataReport(SamplePath, "report.txt", List(SecondSetting));

            Assert.Equal(0, status);
            string report = Read("report.txt");
            Assert.Contains("SETTING = 0116053021002", report);
            // The sample holds both settings, so this absence shows that the key list, not the
            // file, limits the report.
            Assert.DoesNotContain("SETTING = 0116053021001", report);
        }

        [Fact]
        public void InvalidMeasurementDateGivesTheErrorReport()
        {
            // The date text is rewritten in the sample, and the key below uses the same rewritten
            // form.
            string path = WriteSampleWith("06/15/2021 P1", "2021-06-15 P1");

            int status = new DataReportManager(output).CreateDataReport(path, "report.txt", List("0116053021001_2021-06-15"));

            Assert.Equal(99, status);
            Assert.False(File.Exists("report.txt"));
            // The error text names "changed.pdr", the file WriteSampleWith writes.
            Assert.Contains("changed.pdr", Read(@"C:\Exams\DbLoaderFiles\ExamsPcPdrDataErrors.txt"));
        }

        [Fact]
        public void BrownsBoundOutOfPlaceIsWrittenToTheErrorReport()
        {
            string path = WriteSampleWith("DOWN DIA 0.01 0.24", "DOWN DIA 0.02 0.24");

            int status = new DataReportManager(output).CreateDataReport(path, "report.txt", List(SecondSetting));

            // Unlike the other failing cases, this one makes no check on whether report.txt
            // exists.
            Assert.Equal(99, status);
            string errors = Read(@"C:\Exams\DbLoaderFiles\ExamsPcPdrDataErrors.txt");
            // The error entry names the setting by id and date in the same "id - date" form the
            // report uses.
            Assert.Contains("Setting: 0116053021002 - 07/20/2021", errors);
        }

        [Fact]
        public void InvalidExamLevelStopsTheReport()
        {
            string path = WriteSampleWith("15  1101 E1", "15  1701 E1");

            int status = new DataReportManager(output).CreateDataReport(path, "report.txt", List(FirstSetting));

            Assert.Equal(99, status);
            // With status 99 no report file is left behind, so nothing partial is written.
            Assert.False(File.Exists("report.txt"));
        }

        [Fact]
        public void CoverOfZeroIsDroppedByTheVegRule()
        {
            // Only the number after "TSS" changes, from 25 to 0. The report must still list "VAGL"
            // while the "Shrub layer" text disappears.
            string path = WriteSampleWith("TSS 25 L", "TSS 0 L");

            Assert.Equal(0, new DataReportManager(output).CreateDataReport(path, "report.txt", List(FirstSetting)));

            string report = Read("report.txt");
            Assert.Contains("VAGL", report);
            Assert.DoesNotContain("Shrub layer", report);
        }

        [Fact]
        public void FireReportHoldsTheSelectedFire()
        {
            // The list mixes a bare fire id with an underscore-joined key of id, date, time and
            // description, and the report shows the fire's name from the sample along with that
            // description.
            int status = new DataReportManager(output).CreateFireReport(SamplePath, "fire.txt", List("MT001", "MT001_07/04/2005_1400_North ridge"));

            Assert.Equal(0, status);
            string report = Read("fire.txt");
            Assert.Contains("Bear Creek Fire", report);
            Assert.Contains("North ridge", report);
        }

        [Fact]
        public void ReportViewShowsTheReportFile()
        {
            File.WriteAllText("shown.txt", "REPORT LINE ONE");
            using (ReportView view = new ReportView())
            {
                // The property setter is called by its accessor name, and the view is given a full
                // path rather than a relative one.
                view.set_DataReportFilePath(Path.GetFullPath("shown.txt"));
                view.Show();
                // Pending window messages are processed here, so any work queued when the form is
                // shown runs before the text box is read.
                Application.DoEvents();
                RichTextBox text = (RichTextBox)FindControl(view, typeof(RichTextBox));
                Assert.Contains("REPORT LINE ONE", text.Text);
                view.Close();
            }
        }

        /// <summary>
        /// Searches depth first in Controls order and returns the first control of the type, or
        /// null when there is none.
        /// </summary>
        private static Control FindControl(Control parent, System.Type type)
        {
            foreach (Control child in parent.Controls)
            {
                if (type.IsInstanceOfType(child)) return child;
                Control found = FindControl(child, type);
                if (found != null) return found;
            }
            return null;
        }
    }
}
