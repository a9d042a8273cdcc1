/*
 * A DataSet for the appointment report with three named tables: clinic header, date range and
 * appointments. Every column except Logo holds strings, so callers format dates, times and ids
 * before adding rows. Each Add...Row method passes its arguments straight to Rows.Add, so argument
 * order must match column order.
 */
using System.Data;

namespace SupportLibrary.Reports.Datas
{
    /// <summary>
    /// The appointment report's data: the clinic header, the date range and the appointments.
    /// </summary>
    public class Appointment_ds : DataSet
    {
        public Appointment_ds()
        {
            DataSetName = "Appointment_ds";
            // The table fields are already built here, because field initializers run before the
            // constructor body.
            Tables.Add(tb_ClinicInfoTable);
            Tables.Add(tb_CommonData);
            Tables.Add(tb_appointment);
        }

        public readonly tb_ClinicInfoTableDataTable tb_ClinicInfoTable = new tb_ClinicInfoTableDataTable();
        public readonly tb_CommonDataDataTable tb_CommonData = new tb_CommonDataDataTable();
        public readonly tb_appointmentDataTable tb_appointment = new tb_appointmentDataTable();

        public class tb_ClinicInfoTableDataTable : DataTable
        {
            public tb_ClinicInfoTableDataTable() : base("tb_ClinicInfoTable")
            {
                // Logo holds image bytes; Columns.Add with only a name makes the other seven
                // columns strings.
                Columns.Add("Logo", typeof(byte[]));
                foreach (string name in new[] { "ClinicName", "Address", "PhoneNumber", "Fax", "Email", "WebSite", "Province" })
                    Columns.Add(name);
            }

            public DataRow Addtb_ClinicInfoTableRow(byte[] Logo, string ClinicName, string Address, string PhoneNumber, string Fax, string Email, string WebSite, string Province)
            {
                // Rows.Add maps values by position: Logo goes to column 0 and Province to column
                // 7.
                return Rows.Add(Logo, ClinicName, Address, PhoneNumber, Fax, Email, WebSite, Province);
            }
        }

        public class tb_CommonDataDataTable : DataTable
        {
            public tb_CommonDataDataTable() : base("tb_CommonData")
            {
                // Both dates are kept as text already formatted by the caller.
                Columns.Add("FromDate");
                Columns.Add("ToDate");
            }

            public DataRow Addtb_CommonDataRow(string FromDate, string ToDate)
            {
                return Rows.Add(FromDate, ToDate);
            }
        }

        public class tb_appointmentDataTable : DataTable
        {
            public tb_appointmentDataTable() : base("tb_appointment")
            {
                // Nine string columns; STT is the last one, index 8.
                foreach (string name in new[] { "DoctorID", "DoctorName", "PatientID", "PatientName", "Date", "FromTime", "ToTime", "Content", "STT" })
                    Columns.Add(name);
            }

            public DataRow Addtb_appointmentRow(string DoctorID, string DoctorName, string PatientID, string PatientName, string Date, string FromTime, string ToTime, string Content, string STT)
            {
                // The arguments must follow the column order above, since Rows.Add assigns them by
                // position.
                return Rows.Add(DoctorID, DoctorName, PatientID, PatientName, Date, FromTime, ToTime, Content, STT);
            }
        }
    }
}
