/*
 * Checks ProductKeyServices: how a key is saved into the configuration table, how saving with
 * modules also stores them and the warranty end, and how keys are read back from the database or a
 * file. Each test resets the database and deletes the monitor log. Every insert or update of the
 * key adds a line to that log, and Monitored returns those lines for comparison. Recording keeps
 * each key that reaches DecodeFromString, so a test can see what a decode was given, whatever the
 * decode returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSupport;
using DllProductCodeGenerator;
using Entities;
using SupportLibrary.Commons;
using SupportLibrary.LicenseKey;
using Xunit;

namespace SupportLibrary.Tests
{
    public class LicenseKeyTests
    {
        /// <summary>
        /// The services as they are, noting the key each decode hands to DecodeFromString.
        /// </summary>
        private class Recording : ProductKeyServices
        {
            /// <summary>
            /// Every key passed to DecodeFromString, in call order.
            /// </summary>
            public List<string> Decoded = new List<string>();

            public override ProductCode DecodeFromString(string key)
            {
                Decoded.Add(key);
                return base.DecodeFromString(key);
            }
        }

        /// <summary>
        /// Deleted by the constructor, so Monitored sees only this test's lines.
        /// </summary>
        private readonly string monitorLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "licensekey_monitor.log");

        public LicenseKeyTests()
        {
            TestDb.Reset();
            File.Delete(monitorLog);
        }

        /// <summary>
        /// COUNT(*) comes back as an object, so the tests compare it with long values such as 1L.
        /// </summary>
        private static object Count(string table)
        {
            return TestDb.Exec("SELECT COUNT(*) FROM " + table);
        }

        private string[] Monitored()
        {
            // Keeps what follows the first tab; the kept part can hold another tab, as in INSERT
            // LicenseKey, tab, LicenseKey=KEY-ONE.
            return File.ReadAllLines(monitorLog).Select(line => line.Substring(line.IndexOf('\t') + 1)).ToArray();
        }

        [Fact]
        public void Saving_twice_keeps_one_LicenseKey_row_with_the_second_key_and_monitors_both()
        {
            ProductKeyServices services = new ProductKeyServices();
            services.Save(new ProductCode(), "KEY-ONE");
            // The second save updates the single LicenseKey row, and the log shows INSERT and then
            // UPDATE.
            services.Save(new ProductCode(), "KEY-TWO");
            Assert.Equal(1L, Count("configuration"));
            Assert.Equal("KEY-TWO", TestDb.Exec("SELECT ConfigurationValue FROM configuration WHERE ConfigurationName = 'LicenseKey'"));
            Assert.Equal(new[] { "INSERT LicenseKey\tLicenseKey=KEY-ONE", "UPDATE LicenseKey\tLicenseKey=KEY-TWO" }, Monitored());

            // The key-only Save changes the value but adds no log line.
            services.Save("KEY-THREE");
            Assert.Equal("KEY-THREE", TestDb.Exec("SELECT ConfigurationValue FROM configuration"));
            Assert.Equal(2, Monitored().Length);
        }

        [Fact]
        public void Save_with_modules_stores_them_and_the_warranty_before_the_key()
        {
            // Registered 11 months ago with 12 months of warranty, so the stored warranty end is
            // one month from today and Test passes.
            ProductCode code = new ProductCode { RegisterDate = DateTime.Today.AddMonths(-11), WarrantyMonths = 12 };
            ProductKeyServices services = new ProductKeyServices();
            services.Save(code, "KEY", new List<ModuleEntity> { new ModuleEntity { Id = 1, Name = "Lịch hẹn" }, new ModuleEntity { Id = 2, Name = "Kho" } },
                new List<FunctionEntity> { new FunctionEntity { Id = 10, Name = "Báo cáo" } });

            Assert.Equal(2L, Count("module"));
            Assert.Equal("Báo cáo", TestDb.Exec("SELECT FunctionName FROM module_function WHERE FunctionId = 10"));
            Assert.Equal(DateTime.Today.AddMonths(1), ConfigManager.getConfiguration().getConfig(Constants.WARRANTY_CONFIG_NAME));
            WarrantyStateManager warranty = new WarrantyStateManager();
            Assert.True(warranty.Test());
            Assert.Equal("KEY", TestDb.Exec("SELECT ConfigurationValue FROM configuration WHERE ConfigurationName = 'LicenseKey'"));
            Assert.StartsWith("INSERT LicenseKey\tProductCode", Monitored().Single());

            // Six months from 11 months ago ends five months back, so Test fails, and module 2 is
            // renamed in place.
            code.WarrantyMonths = 6;
            services.Save(code, "KEY2", new List<ModuleEntity> { new ModuleEntity { Id = 2, Name = "Kho hàng" } }, new List<FunctionEntity>());
            Assert.Equal("Kho hàng", TestDb.Exec("SELECT ModuleName FROM module WHERE ModuleId = 2"));
            Assert.False(warranty.Test());
            Assert.StartsWith("UPDATE LicenseKey\tProductCode", Monitored()[1]);

            // Saving only the code leaves the stored key KEY2 unchanged.
            services.Save(code);
            Assert.Equal("KEY2", TestDb.Exec("SELECT ConfigurationValue FROM configuration WHERE ConfigurationName = 'LicenseKey'"));
        }

        [Fact]
        public void Decoding_from_the_database_joins_the_parts_in_name_order_up_to_the_first_empty_one()
        {
            Recording services = new Recording();
            // With no LicenseKey rows the result is null and DecodeFromString is never called.
            Assert.Null(services.DecodeFromDB());
            Assert.Empty(services.Decoded);

            string insert = "INSERT INTO configuration (ConfigurationName, ConfigurationValue) VALUES (@p0, @p1)";
            // Inserted out of order and joined by name: LicenseKey, LicenseKey1 and LicenseKey2
            // give AABBCC, and LicenseKez is left out.
            TestDb.Exec(insert, "LicenseKey2", "CC");
            TestDb.Exec(insert, "LicenseKey", "AA");
            TestDb.Exec(insert, "LicenseKey1", "BB");
            TestDb.Exec(insert, "LicenseKez", "ZZ");
            Assert.Null(services.DecodeFromDB());
            // An empty LicenseKey1 ends the join there, so only AA is decoded.
            TestDb.Exec("UPDATE configuration SET ConfigurationValue = '' WHERE ConfigurationName = 'LicenseKey1'");
            Assert.Null(services.DecodeFromDB());
            Assert.Equal(new[] { "AABBCC", "AA" }, services.Decoded);
        }

        [Fact]
        public void Decoding_a_file_reads_its_key_and_a_missing_file_fails_before_decoding()
        {
            Recording services = new Recording();
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "FILE-KEY");
            Assert.Null(services.DecodeFromFile(file));
            // A missing file throws an Exception whose message is FILE_NOT_EXIT before any decode,
            // so Decoded holds only FILE-KEY.
            Assert.Equal(Constants.FILE_NOT_EXIT, Assert.Throws<Exception>(() => services.DecodeFromFile(file + ".missing")).Message);
            Assert.Equal(new[] { "FILE-KEY" }, services.Decoded);
        }
    }
}
