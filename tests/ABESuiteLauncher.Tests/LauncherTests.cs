/*
 * Runs the launcher's entry point against a cleared per-user add-in key, then checks the
 * LoadBehavior and Manifest values it leaves behind.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace StartABEdatasheetDefiner.Tests
{
    public class LauncherTests
    {
        const string addInLocation = @"Software\Microsoft\Office\Excel\Addins\ABE380DefinerAddin";

        [Fact]
        public void MainRegistersAddinStartsExcelAndResetsLoadBehavior()
        {
            // With false, a missing key raises no error, and clearing first means the later reads
            // reflect only this run.
            Registry.CurrentUser.DeleteSubKeyTree(addInLocation, false);
            Assembly launcher = Assembly.Load("StartABEdatasheetDefiner");

            launcher.EntryPoint.Invoke(null, null);

            using (RegistryKey addIn = Registry.CurrentUser.OpenSubKey(addInLocation))
            {
                Assert.Equal(0, addIn.GetValue("LoadBehavior"));
                Assert.Equal("file://" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ABEDefinerAddin.vsto") + "|vstolocal", addIn.GetValue("Manifest"));
            }
        }
    }
}
