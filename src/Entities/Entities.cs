/*
 * Plain data holders filled by the database services and shown by the forms. They cover
 * configuration rows, licensed modules and functions, employees, patients, appointments with their
 * states, and the clinic's details. None of them checks its values.
 */
using System;
using System.Drawing;

namespace Entities
{
    /// <summary>
    /// A row of the configuration table.
    /// </summary>
    public class ConfigurationEntity
    {
        /// <summary>
        /// ParamServices fills this with GetString, while Value and Description may come back null.
        /// </summary>
        public string ConfigurationName { get; set; }
        public string ConfigurationValue { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A licensed module.
    /// </summary>
    public class ModuleEntity
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// One function of a licensed module.
    /// </summary>
    public class FunctionEntity
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class EmployeeEntity
    {
        public int Id { get; set; }
        public string FullName { get; set; }

        /// <summary>
        /// Returning FullName lets list and combo controls show the employee's name.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }
    }

    public class PatientEntity
    {
        public int Id { get; set; }
        public string FullName { get; set; }
    }

    public class AppointmentEntity
    {
        /// <summary>
        /// Left null by ReadAppointment when the appointment row has no matching employee; Patient
        /// is handled the same way.
        /// </summary>
        public EmployeeEntity Doctor { get; set; }
        public PatientEntity Patient { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// The raw state number from the appointment row, as an int.
        /// </summary>
        public int State { get; set; }
    }

    /// <summary>
    /// Pairs a short code with a display name: a list control shows the name through ToString, and
    /// Value carries the number.
    /// </summary>
    public class AppointmentStateEntity
    {
        private readonly string name;

        public AppointmentStateEntity(short value, string name)
        {
            Value = value;
            this.name = name;
        }

        public short Value { get; private set; }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// The clinic's own details, kept in the configuration as CLINIC_INFO.
    /// </summary>
    [Serializable]
    public class ClinicInfoEntity
    {
        /// <summary>
        /// The class is [Serializable] and stored by ConfigManager, so the Logo image is written
        /// with the rest of the clinic details.
        /// </summary>
        public Image Logo { get; set; }
        public string ClinicName { get; set; }
        public string Address { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string Province { get; set; }
    }
}
