/*
 * Declares the interface that report views implement to expose their grid, column visibility, date
 * range, license and page count, along with the report kind and processor enums.
 */
using System;
using System.Windows.Forms;
using Inquisitor10.License;

namespace Inquisitor10
{
    public interface IShowReport
    {
        DataGridView GetDataGridView();
        void ChangeColumnVisibility(String columnTitle, bool visible);
        void SetDateRange(DateTime start, DateTime end);
        void SetLicense(LicenseSettings license);
        int GetNumberOfPage();
    }

    enum ReportTypes
    {
        Daily,
        Detailed
    }

    /// <summary>
    /// SummaryReport.Factory maps each value to a summary class.
    /// </summary>
    public enum Processors
    {
        MinAvgMax,
        Difference
    }
}
