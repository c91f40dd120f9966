namespace ExamsDataReport
{
    /// <summary>
    /// Type of DataReportManager.plotsPerSample.
    /// </summary>
    public class Plots_by_Sample_Class
    {
    }
}
