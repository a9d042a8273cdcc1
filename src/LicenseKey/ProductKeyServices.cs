/*
 * Stores and reads the product license key through the parameter services from the service
 * factory, under the configuration name "LicenseKey". The Save overloads build on one another: a
 * ProductCode is encoded into a key string. Each overload that saves a key inserts the row when it
 * is absent and otherwise updates its value; some overloads also record the change with the
 * Monitor. Decoding goes through ProductCodeService, with the key taken from a string, a file, or
 * parts joined from the database.
 */
using System;
using System.Collections.Generic;
using DllProductCodeGenerator;
using ISevicesLib.Factories;
using Entities;
using System.Windows.Forms;
using System.IO;
using SupportLibrary.Commons;

using Monitors;


namespace SupportLibrary.LicenseKey
{
    public class ProductKeyServices : AbsProductKeyServices
    {
        public override void Save(ProductCode code)
        {
            ClientCode cc = null;
            ProductCodeService service = new ProductCodeService();
            cc = service.encode(code);
            // If encoding yields null, the save ends silently and nothing is written.
            if (cc == null)
                return;
            Save(cc.encodedProductCode);
        }

        public override void Save(string key)
        {
            AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices service = factory.CreateParamServices();

            ConfigurationEntity entity = service.SelectConfigurationByName("LicenseKey");
            // This is an upsert: an existing row only has its value replaced, and a new row gets
            // an empty description.
            if (entity == null)
            {
                entity = new ConfigurationEntity();
                entity.ConfigurationName = "LicenseKey";
                entity.ConfigurationValue = key;
                entity.Description = "";
                service.InsertLicenseKey(entity);
            }
            else
            {
                
                entity.ConfigurationValue = key;
                service.UpdateLicenseKey(entity);
                
            }
        }
        public override void Save(ProductCode  code, string key) 
        {
            AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices service = factory.CreateParamServices();
            Monitor monitor = Monitor.getMonitor();

            ConfigurationEntity entity = service.SelectConfigurationByName("LicenseKey");
            if (entity == null)
            {
                entity = new ConfigurationEntity();
                entity.ConfigurationName = "LicenseKey";
                entity.ConfigurationValue = key;
                entity.Description = "";
                service.InsertLicenseKey(entity);
                // The insert and the update are each reported to the monitor with the entity just
                // written.
                monitor.CreateInsertLicenseKey(entity);
            }
            else
            {
                
                entity.ConfigurationValue = key;
                service.UpdateLicenseKey(entity);
                monitor.CreateUpdateLicenseKey(entity);
                
            }
        }

        /// <summary>
        /// A new ProductCodeService is created on each call, and whatever decode returns is passed
        /// straight back.
        /// </summary>
        public override ProductCode DecodeFromString(string key)
        {
            ProductCodeService service = new ProductCodeService();
            
            return service.decode(key);
        }

        public override ProductCode DecodeFromFile(string filepath)
        {
            // The exception for a missing file, raised in getLicenseKeyFromFile, propagates out of
            // this method.
            string keystr = getLicenseKeyFromFile(filepath);
            return DecodeFromString(keystr);
        }

        public override ProductCode DecodeFromDB()
        {
            AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices service = factory.CreateParamServices();

            IList<ConfigurationEntity> list = service.SelectAllPartLicenseKey("LicenseKey");
            if (list == null)
            {
                // A null list is treated as a failed lookup and throws. An empty list instead
                // falls through and returns null.
                throw new AppcationExceptions.LicenseKeyExceptions.SelectNotFoundException();
            }

            string key = "";
            ConfigurationEntity model = null;
            // Parts are joined in list order until the first null entry or empty value, and later
            // parts are ignored. For example, "AB", "CD", "", "EF" gives "ABCD".
            for (int i = 0; i < list.Count; i++)
            {
                model = list[i];
                if(model == null)
                    break;
                if (model.ConfigurationValue == null || model.ConfigurationValue == "")
                    break;
                key += model.ConfigurationValue;
            }
            // If no part was usable, the method returns null instead of decoding an empty key.
            if (key == "")
                return null;
            return DecodeFromString(key);
        }

        public override string getLicenseKeyFromFile(string filepath)
        {
            // A missing file throws a plain Exception that carries the shared not-exist message,
            // before the product-code service reads anything.
            if (File.Exists(filepath) == false)
            {
                throw new System.Exception(Constants.FILE_NOT_EXIT);
            }
            ProductCodeService service = new ProductCodeService();
            return service.getLicenseKeyFromFile(filepath);
        }

        public override void Save(ProductCode code, string key, IList<ModuleEntity> listModule, IList<FunctionEntity> listFunction)
        {
            AbstractServiceFactory factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IParamServices service = factory.CreateParamServices();
            Monitor monitor = Monitor.getMonitor();
            ISevicesLib.IModuleComponentServices moduleService = factory.CreateModuleComponentServices();
            // Steps run in order: modules and functions, then the warranty state derived from the
            // code, then the license key row and its monitor record.
            moduleService.SaveModuleAndFunction(listModule, listFunction);

            ConfigurationEntity entity = service.SelectConfigurationByName("LicenseKey");
            WarrantyStateManager warmanager = new WarrantyStateManager();
            warmanager.SaveWarrantyState(warmanager.warranty(code));
            warmanager.Test();
            if (entity == null)
            {
                entity = new ConfigurationEntity();
                entity.ConfigurationName = "LicenseKey";
                entity.ConfigurationValue = key;
                entity.Description = "";
                service.InsertLicenseKey(entity);
                // Unlike the two-argument overload, this one passes the product code to the
                // monitor instead of the entity.
                monitor.CreateInsertLicenseKey(code);
            }
            else
            {

                entity.ConfigurationValue = key;
                service.UpdateLicenseKey(entity);
                monitor.CreateUpdateLicenseKey(code);
            }

        }
    }
}
