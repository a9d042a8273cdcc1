/*
 * Runs the appointment report window. On load it sets both date pickers to now, fills the employee
 * and state combo boxes, and builds a report; each Search click builds a fresh one. The report's
 * dataset gets a clinic header row, a date-range row, and one row for each appointment that passes
 * Filter. Filter applies the selected employee, the patient id text, the name text and the state.
 * The combo box selection handlers keep SelectedEmployee and State current, so Filter reads those
 * properties rather than the combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ISevicesLib.Factories;
using SupportLibrary.Reports.Datas;
using Entities;
using Communication.Commons.Defines;
using CommonVariables;
using Entities.Commons;
using Communication.Supports;

namespace SupportLibrary.Reports
{
    public partial class AppointmentReportForm : Form
    {
        /// <summary>
        /// Null means no employee filter. The value comes from the combo box, whose blank first
        /// item maps to null.
        /// </summary>
        private EmployeeEntity _SelectedEmployee = null;
        /// <summary>
        /// Null, or a state whose value is -1, means no state filter.
        /// </summary>
        private AppointmentStateEntity _State = null;
        public AppointmentStateEntity State
        {
            set { this._State = value; }
            get { return this._State; }
        }
        public EmployeeEntity SelectedEmployee
        {
            set { this._SelectedEmployee = value; }
            get { return this._SelectedEmployee; }
        }
        public DateTime FromDate
        {
            // Reads the nullable picker's Value.Value, so it throws InvalidOperationException when
            // no date is set.
            get { return this.dtp_fromDate.Value.Value; }
            set { this.dtp_fromDate.Value = value; }
        }
        public DateTime ToDate
        {
            get { return this.dtp_toDate.Value.Value; }
            set { this.dtp_toDate.Value = value; }
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own data. Both bounds are passed unchanged to the
        /// business service.
        /// </summary>
        public virtual IList<AppointmentEntity> LoadAppointmentData(DateTime from, DateTime to)
        {
            AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IBusinessServices businessService = factory.CreateBusinessServices();

            IList<AppointmentEntity> list = businessService.SelectAppointmentByDateWithEmployeeAndPatient(from, to);
            return list;
        }

        public Appointment_ds FillDataToReport()
        {
            Appointment_ds _Result = new Appointment_ds();

            // Clinic header row: the logo is stored as PNG bytes, or as null when the clinic has
            // no logo.
            ClinicInfoEntity clinic = EnvironmentVars.getClinicInfo();
            Image img = clinic.Logo;
            if (img != null)
            {
                byte[] imgbuff = getImageBuffer(img);
                _Result.tb_ClinicInfoTable.Addtb_ClinicInfoTableRow(imgbuff, clinic.ClinicName, clinic.Address, clinic.PhoneNumber, clinic.Fax, clinic.Email, clinic.WebSite,clinic.Province);
            }
            else
                _Result.tb_ClinicInfoTable.Addtb_ClinicInfoTableRow(null, clinic.ClinicName, clinic.Address, clinic.PhoneNumber, clinic.Fax, clinic.Email, clinic.WebSite, clinic.Province);

            IList<AppointmentEntity> list = new List<AppointmentEntity>();
            // When both dates are set, only that range is loaded and printed as dd-MM-yyyy.
            // Otherwise all appointments are loaded and the range row is blank.
            if (this.dtp_toDate.Value != null && this.dtp_fromDate.Value != null)
            {
                list = Filter(LoadAppointmentData(this.dtp_fromDate.Value.Value, this.dtp_toDate.Value.Value));
                _Result.tb_CommonData.Addtb_CommonDataRow(this.dtp_fromDate.Value.Value.ToString("dd-MM-yyyy"), this.dtp_toDate.Value.Value.ToString("dd-MM-yyyy"));
            }
            else
            {
                AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IBusinessServices businessService = factory.CreateBusinessServices();

                list = Filter(businessService.SelectAllAppointment());
                _Result.tb_CommonData.Addtb_CommonDataRow("", "");
            }

            // A null or empty result still gets one all-blank row.
            if (list == null || list.Count == 0)
                _Result.tb_appointment.Addtb_appointmentRow("", "", "", "", "", "", "", "","");
            else
            {
                string patientID = "", patientName = "", fromTime = "", toTime = "", date = "";
                AppointmentEntity model = null;
                // stt counts rows from 1 and is printed as the row number, so the third
                // appointment kept gets "3".
                int stt = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    model = list[i];
                    // A missing patient or doctor becomes empty text instead of causing a failure.
                    // Times use HH:mm, and the date comes from StartTime.
                    patientID = model.Patient == null ? "" : FunctionCommon.IntIdToString(model.Patient.Id);
                    patientName = model.Patient == null ? "" : model.Patient.FullName;
                    fromTime = list[i].StartTime.ToString("HH:mm");
                    toTime = list[i].EndTime.ToString("HH:mm");
                    date = model.StartTime.ToString("dd-MM-yyyy");
                    stt++;

                    if (model.Doctor != null)
                        _Result.tb_appointment.Addtb_appointmentRow(FunctionCommon.IntIdToString(model.Doctor.Id),
                        model.Doctor.FullName, patientID, patientName, date, fromTime, toTime, model.Content, stt.ToString());
                    else
                        _Result.tb_appointment.Addtb_appointmentRow("",
                        "", patientID, patientName, date, fromTime, toTime, model.Content, stt.ToString());
                }
            }

            return _Result;
        }

        /// <summary>
        /// Hàm lọc list appintment với từng tiêu chí đã định trước
        /// </summary>
        /// <param name="list">list appointment cần lọc</param>
        /// <returns>list appointmnet đã lọc</returns>
        public IList<AppointmentEntity> Filter(IList<AppointmentEntity> list)
        {
            // A null list passes through as null, which FillDataToReport treats like an empty
            // list.
            if (list == null)
                return null;
            EmployeeEntity emp = SelectedEmployee;
            int state = -1;
            if (State != null)
                state = State.Value;
            // Patient id text that is blank or not an integer leaves -1, which turns the filter
            // off. For example, "12" keeps only patient 12, and "abc" keeps all patients.
            int patienID = -1;
            if ((this.txt_patientID.Text.Trim()) != "")
            {
                if (int.TryParse(this.txt_patientID.Text.Trim(), out patienID) == false)
                    patienID = -1;
            }
            string fullname = "";
            if ((this.txt_fullName.Text.Trim()) != "")
            {
                fullname = this.txt_fullName.Text.Trim();
            }
            IList<AppointmentEntity> result = new List<AppointmentEntity>();
            AppointmentEntity appmodel = null;
            // Each criterion that is set must match, or the appointment is skipped. Appointments
            // without a doctor or patient fail any filter that needs one.
            for(int i = 0 ; i < list.Count;i++)
            {
                appmodel = list[i];
                if (emp != null)
                {
                    if (appmodel.Doctor == null)
                        continue;
                    if (appmodel.Doctor != null)
                        if (appmodel.Doctor.Id != emp.Id)
                            continue;
                }
                if (patienID >= 0)
                {
                    if (appmodel.Patient == null)
                        continue;
                    if (appmodel.Patient.Id != patienID)
                        continue;
                }
                if (fullname != "")
                {
                    if (appmodel.Patient == null)
                        continue;
                    // Name matching is handed to DataSearch.CheckString, with the typed text first
                    // and the patient's name second.
                    DataSearch<int> search = new DataSearch<int>();
                    if (search.CheckString(fullname, appmodel.Patient.FullName) == false)
                        continue;
                }
                if (state >= 0)
                {
                    if (appmodel.State != state)
                        continue;
                }
                result.Add(appmodel);
            }
            return result;
        }

        /// <summary>
        /// Encodes the image as PNG into a memory stream and returns that stream's buffer.
        /// </summary>
        private byte[] getImageBuffer(Image image)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            return ms.GetBuffer();
        }

        public AppointmentReportForm()
        {
            InitializeComponent();
        }

        private void bt_printf_Click(object sender, EventArgs e)
        {
            this.crystalReportViewer.PrintReport();
        }

        private void bt_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LoadData()
        {
            // Both pickers start at the current date and time, so the first report uses that value
            // as both bounds.
            this.dtp_fromDate.Value = DateTime.Now;
            this.dtp_toDate.Value = DateTime.Now;

            InitEmployeeComboBox();
            InitAppointmentState();
        }

        /// <summary>
        /// Hàm khởi tạo combobox chứa trạng thái cuộc hẹn
        /// </summary>
        public void InitAppointmentState()
        {
            this.cbb_State.Items.Clear();
            // The blank first item has value -1, so selecting it turns the state filter off.
            // Setting SelectedIndex raises the selection handler, which stores the item in State.
            this.cbb_State.Items.Add(new AppointmentStateEntity(-1, ""));
            this.cbb_State.Items.Add(new AppointmentStateEntity(1, "Chưa thực hiện"));
            this.cbb_State.Items.Add(new AppointmentStateEntity(2, "Đã thực hiện cuộc hẹn"));
            this.cbb_State.Items.Add(new AppointmentStateEntity(3, "Lỡ hẹn"));
            this.cbb_State.SelectedIndex = 0;
        }

        private void InitEmployeeComboBox()
        {
            AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IBusinessServices service = factory.CreateBusinessServices();

            IList<EmployeeEntity> list = service.SelectAllEmployeeNotPicture();
            // A blank string as the first item maps to a null SelectedEmployee, meaning no
            // employee filter. The items are sorted after index 0 is selected.
            this.cbb_employee.Items.Add("");
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    this.cbb_employee.Items.Add(list[i]);
                }
            }
            this.cbb_employee.SelectedIndex = 0;
            this.cbb_employee.sortItems(false);
        }

        /// <summary>
        /// The pickers and combo boxes must be set up before the first report, because
        /// FillDataToReport reads the pickers and the filter properties.
        /// </summary>
        private void AppointmentReportForm_Load(object sender, EventArgs e)
        {
            LoadData();
            InitReport();
        }

        /// <summary>
        /// A new report object is built on every search, so the viewer always shows the current
        /// filters; the one it replaces is closed.
        /// </summary>
        private void InitReport()
        {
            appointment_rp _Report = new appointment_rp();
            _Report.SetDataSource(FillDataToReport());
            // The old source is captured before it is replaced, and it is closed only after the
            // viewer points at the new report.
            appointment_rp _Old = this.crystalReportViewer.ReportSource as appointment_rp;
            this.crystalReportViewer.ReportSource = _Report;
            if (_Old != null)
                _Old.Close();
        }

        private void bt_Search_Click(object sender, EventArgs e)
        {
            InitReport();
        }

        private void cbb_employee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items that are not employees, such as the blank first entry, become null through the
            // as cast.
            this.SelectedEmployee = this.cbb_employee.SelectedItem as EmployeeEntity;
        }

        private void cbb_State_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected state is stored, and it takes effect only at the next Search.
            State = this.cbb_State.SelectedItem as AppointmentStateEntity;
        }
    }
}
