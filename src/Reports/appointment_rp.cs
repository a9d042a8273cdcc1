using CrystalDecisions.CrystalReports.Engine;

namespace SupportLibrary.Reports
{
    /// <summary>
    /// The appointment report, filled from an Appointment_ds.
    /// </summary>
    public class appointment_rp : ReportClass
    {
    }
}
