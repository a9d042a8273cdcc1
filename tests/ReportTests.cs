/*
 * Tests AppointmentReportForm and the appointment query behind it on a seeded database: what the
 * form shows when it opens, how Search narrows by dates and text, how Filter combines its
 * criteria, and which days a date range covers. The report data is read back from the
 * Appointment_ds held by the viewer's ReportSource. Printing is checked through the report lines
 * the viewer writes to standard output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConfigSupport;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Entities;
using ExControls;
using ISevicesLib.Factories;
using SupportLibrary.Reports;
using SupportLibrary.Reports.Datas;
using Xunit;

namespace SupportLibrary.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Read once; every seeded time and expected date is built from it.
        /// </summary>
        private static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Two doctors, two patients, and appointments yesterday, today (one without a doctor)
        /// and tomorrow, in several states.
        /// </summary>
        private static void Rows()
        {
            TestDb.Reset();
            TestDb.Exec("INSERT INTO employee (EmployeeId, FullName) VALUES (1, 'Vũ Minh'), (2, 'Lê Hoa')");
            TestDb.Exec("INSERT INTO patient (PatientId, FullName) VALUES (7, 'Nguyễn Văn An'), (8, 'Trần Thị Bình')");
            string insert = "INSERT INTO appointment (DoctorId, PatientId, StartTime, EndTime, Content, State) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";
            TestDb.Exec(insert, 1, 7, Today.AddDays(-1).AddHours(9), Today.AddDays(-1).AddHours(10), "yesterday", 2);
            TestDb.Exec(insert, 2, 8, Today.AddHours(8), Today.AddHours(8.5), "today Hoa", 1);
            // This row starts at 23.99 hours, that is 23:59:24, so it sits at the very end of
            // today.
            TestDb.Exec(insert, null, 7, Today.AddHours(23.99), Today.AddHours(23.995), "today no doctor", 3);
            TestDb.Exec(insert, 1, 8, Today.AddDays(1), Today.AddDays(1).AddHours(1), "tomorrow", 1);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static Appointment_ds Shown(Form form)
        {
            // ReportSource is the ReportClass whose DataSource is the Appointment_ds filled by the
            // form.
            return (Appointment_ds)((ReportClass)Find<CrystalReportViewer>(form, "crystalReportViewer").ReportSource).DataSource;
        }

        [Fact]
        public void Report_opens_on_today_with_the_clinic_header_and_prints_and_closes()
        {
            Rows();
            ClinicInfoEntity clinic = new ClinicInfoEntity();
            clinic.ClinicName = "Phòng khám Hòa Bình";
            // The 4×4 bitmap has to reach the header as non-empty logo bytes.
            clinic.Logo = new Bitmap(4, 4);
            ConfigManager.getConfiguration().AddConfig("CLINIC_INFO", clinic);

            using (AppointmentReportForm form = new AppointmentReportForm())
            {
                form.Show();
                Assert.Equal(Today, form.FromDate.Date);
                Assert.Equal(Today, form.ToDate.Date);
                ComboBox employees = Find<ComboBox>(form, "cbb_employee");
                // A blank first entry, then the doctors in name order.
                Assert.Equal(new[] { "", "Lê Hoa", "Vũ Minh" }, employees.Items.Cast<object>().Select(employees.GetItemText));
                Assert.Equal(4, Find<ComboBox>(form, "cbb_State").Items.Count);

                Appointment_ds data = Shown(form);
                DataRow header = data.tb_ClinicInfoTable.Rows[0];
                Assert.Equal("Phòng khám Hòa Bình", header["ClinicName"]);
                Assert.NotEmpty((byte[])header["Logo"]);
                // Dates reach the report as dd-MM-yyyy text.
                Assert.Equal(Today.ToString("dd-MM-yyyy"), data.tb_CommonData.Rows[0]["FromDate"]);
                // Only today's two appointments; every one of the nine cells is a string.
                Assert.Equal(2, data.tb_appointment.Rows.Count);
                Assert.Equal(new object[] { "2", "Lê Hoa", "8", "Trần Thị Bình", Today.ToString("dd-MM-yyyy"), "08:00", "08:30", "today Hoa", "1" },
                    data.tb_appointment.Rows[0].ItemArray);
                // A missing doctor shows as two empty strings; the second row's STT is 2.
                Assert.Equal(new object[] { "", "", "7", "Nguyễn Văn An" }, new List<object>(data.tb_appointment.Rows[1].ItemArray).GetRange(0, 4).ToArray());
                Assert.Equal("2", data.tb_appointment.Rows[1]["STT"]);

                TextWriter console = Console.Out;
                StringWriter printed = new StringWriter();
                // PrintReport writes to the console, so output is captured here and restored in
                // finally.
                Console.SetOut(printed);
                try
                {
                    Find<Button>(form, "bt_printf").PerformClick();
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains("Phòng khám Hòa Bình", printed.ToString());
                // Cells are joined with " | ", so the first appointment line begins with these
                // four values.
                Assert.Contains("2 | Lê Hoa | 8 | Trần Thị Bình", printed.ToString());

                Find<Button>(form, "bt_Close").PerformClick();
                Assert.False(form.Visible);
            }
            ConfigManager.getConfiguration().AddConfig("CLINIC_INFO", null);
        }

        [Fact]
        public void Search_takes_whole_days_an_emptied_date_lists_everything_and_no_match_gives_a_blank_row()
        {
            Rows();
            using (AppointmentReportForm form = new AppointmentReportForm())
            {
                form.Show();
                // Times are ignored: yesterday 15:00 to today 01:00 covers both whole days, three
                // rows.
                form.FromDate = Today.AddDays(-1).AddHours(15);
                form.ToDate = Today.AddHours(1);
                Find<Button>(form, "bt_Search").PerformClick();
                Assert.Equal(3, Shown(form).tb_appointment.Rows.Count);

                // Emptying the to-date removes the date limit: all four rows, and FromDate becomes
                // empty.
                Find<ExDateTimePicker>(form, "dtp_toDate").Value = null;
                Find<Button>(form, "bt_Search").PerformClick();
                Appointment_ds all = Shown(form);
                Assert.Equal(4, all.tb_appointment.Rows.Count);
                Assert.Equal("", all.tb_CommonData.Rows[0]["FromDate"]);

                Find<TextBox>(form, "txt_fullName").Text = "nobody";
                Find<Button>(form, "bt_Search").PerformClick();
                // No match still leaves one row of nine empty strings.
                Assert.Equal(new object[] { "", "", "", "", "", "", "", "", "" }, Shown(form).tb_appointment.Rows[0].ItemArray);
            }
        }

        [Fact]
        public void Filter_combines_employee_patient_id_name_and_state()
        {
            EmployeeEntity minh = new EmployeeEntity { Id = 1, FullName = "Vũ Minh" };
            PatientEntity an = new PatientEntity { Id = 7, FullName = "Nguyễn Văn An" };
            PatientEntity binh = new PatientEntity { Id = 8, FullName = "Trần Thị Bình" };
            AppointmentEntity a = new AppointmentEntity { Doctor = minh, Patient = an, State = 1 };
            AppointmentEntity b = new AppointmentEntity { Doctor = minh, Patient = binh, State = 2 };
            AppointmentEntity noDoctor = new AppointmentEntity { Patient = an, State = 1 };
            AppointmentEntity noPatient = new AppointmentEntity { Doctor = minh, State = 1 };
            List<AppointmentEntity> list = new List<AppointmentEntity> { a, b, noDoctor, noPatient };

            using (AppointmentReportForm form = new AppointmentReportForm())
            {
                TextBox id = Find<TextBox>(form, "txt_patientID");
                TextBox name = Find<TextBox>(form, "txt_fullName");
                // Null passes through, and with nothing set the list comes back as it is.
                Assert.Null(form.Filter(null));
                Assert.Equal(list, form.Filter(list));

                form.SelectedEmployee = new EmployeeEntity { Id = 1 };
                // Employee 1 keeps Minh's rows, noPatient included, and drops the row without a
                // doctor.
                Assert.Equal(new[] { a, b, noPatient }, form.Filter(list));

                id.Text = "abc";
                // A non-numeric id is ignored; " 7 " is trimmed and matches patient 7.
                Assert.Equal(new[] { a, b, noPatient }, form.Filter(list));
                id.Text = " 7 ";
                Assert.Equal(new[] { a }, form.Filter(list));

                form.SelectedEmployee = null;
                id.Text = "";
                name.Text = "văn AN";
                // The name test ignores case and matches part of the name.
                Assert.Equal(new[] { a, noDoctor }, form.Filter(list));

                // State 1 keeps the rows with state 1; state -1 applies no state filter.
                form.State = new AppointmentStateEntity(1, "Chưa thực hiện");
                name.Text = "";
                Assert.Equal(new[] { a, noDoctor, noPatient }, form.Filter(list));
                form.State = new AppointmentStateEntity(-1, "");
                Assert.Equal(list, form.Filter(list));
            }
        }

        [Fact]
        public void Date_range_query_holds_whole_days_from_the_first_to_the_last()
        {
            Rows();
            ISevicesLib.IBusinessServices services = AbstractServiceFactory.getServiceFactory().CreateBusinessServices();
            // The bounds are in reverse order here, 12:00 then 01:00, and today's two rows still
            // come back.
            Assert.Equal(new[] { "today Hoa", "today no doctor" },
                services.SelectAppointmentByDateWithEmployeeAndPatient(Today.AddHours(12), Today.AddHours(1)).Select(x => x.Content));
            // Yesterday 23:00 to tomorrow 00:00 spans three days; index 2 is today's late row,
            // which has no doctor but a full Patient.
            IList<AppointmentEntity> range = services.SelectAppointmentByDateWithEmployeeAndPatient(Today.AddDays(-1).AddHours(23), Today.AddDays(1));
            Assert.Equal(4, range.Count);
            Assert.Null(range[2].Doctor);
            Assert.Equal("Nguyễn Văn An", range[2].Patient.FullName);
            Assert.Equal(3, range[2].State);
            // No appointments in the range gives an empty list, not null.
            Assert.Empty(services.SelectAppointmentByDateWithEmployeeAndPatient(Today.AddDays(2), Today.AddDays(5)));
        }
    }
}
