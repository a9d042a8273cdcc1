// STAND-IN for the Crystal Reports engine and its Windows Forms viewer, which are not rebuilt
// here. ReportClass keeps the data it is given until it is closed; the viewer shows that data as
// plain text lines, table by table, and PrintReport writes the same lines to standard output in
// place of a printer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass
    {
        public DataSet DataSource { get; private set; }

        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet;
        }

        /// <summary>
        /// Releases the report's data; a closed report has nothing left to show.
        /// </summary>
        public void Close()
        {
            DataSource = null;
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox view = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Both;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public string SelectionFormula { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                view.Lines = getLines().ToArray();
            }
        }

        public void PrintReport()
        {
            foreach (string line in getLines()) Console.WriteLine(line);
        }

        private List<string> getLines()
        {
            List<string> lines = new List<string>();
            ReportClass report = reportSource as ReportClass;
            if (report == null || report.DataSource == null) return lines;
            foreach (DataTable table in report.DataSource.Tables)
            {
                lines.Add("[" + table.TableName + "]");
                foreach (DataRow row in table.Rows)
                {
                    List<string> cells = new List<string>();
                    foreach (object cell in row.ItemArray)
                        cells.Add(cell is byte[] ? "(image, " + ((byte[])cell).Length + " bytes)" : cell.ToString());
                    lines.Add(string.Join(" | ", cells));
                }
            }
            return lines;
        }
    }
}
