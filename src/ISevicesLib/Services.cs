using System;
using System.Collections.Generic;
using Entities;

namespace ISevicesLib
{
    public interface IParamServices
    {
        /// <summary>
        /// The configuration row of that name, or null.
        /// </summary>
        ConfigurationEntity SelectConfigurationByName(string name);

        void InsertLicenseKey(ConfigurationEntity entity);

        void UpdateLicenseKey(ConfigurationEntity entity);

        /// <summary>
        /// The rows whose name starts with name, in name order: a long key is kept in parts.
        /// </summary>
        IList<ConfigurationEntity> SelectAllPartLicenseKey(string name);
    }

    public interface IModuleComponentServices
    {
        void SaveModuleAndFunction(IList<ModuleEntity> listModule, IList<FunctionEntity> listFunction);
    }

    public interface IBusinessServices
    {
        /// <summary>
        /// Appointments starting from from's day to to's day inclusive, with Doctor and Patient.
        /// </summary>
        IList<AppointmentEntity> SelectAppointmentByDateWithEmployeeAndPatient(DateTime from, DateTime to);

        IList<AppointmentEntity> SelectAllAppointment();

        IList<EmployeeEntity> SelectAllEmployeeNotPicture();
    }
}
