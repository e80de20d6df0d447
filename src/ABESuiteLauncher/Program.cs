/*
 * Registers an Excel VSTO add-in under the current user's registry, starts a visible Excel
 * instance, then registers the add-in again with load behavior 0. Main runs the steps in order:
 * SetExcelAddinRegistryKeys writes the key named by addInLocation, StartExcel creates Excel
 * through COM, and a second registry call follows. Any exception from these steps is shown in an
 * error message box.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace StartABEdatasheetDefiner
{
    static class Program
    {
        /// <summary>
        /// Built from the suite version constant, so "380" gives
        /// Software\Microsoft\Office\Excel\Addins\ABE380DefinerAddin.
        /// </summary>
        static string addInLocation = @"Software\Microsoft\Office\Excel\Addins\" + "ABE" + BelneLia.ABEVersionInfo.versionSuiteMajorMinor + @"DefinerAddin";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                SetExcelAddinRegistryKeys(3);
                StartExcel();
                SetExcelAddinRegistryKeys(0);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Start Excel Datasheet Definer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private static void SetExcelAddinRegistryKeys(uint loadBehavior)
        {
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            int pos = codeBase.LastIndexOf('/');
            StringBuilder manifest = new StringBuilder();
            manifest.Append(codeBase.Substring(0, pos + 1));
            manifest.Append("ABEDefinerAddin.vsto|vstolocal");
            using (RegistryKey currentUserKey = Registry.CurrentUser)
            {
                // CreateSubKey opens the key if it already exists, so repeated runs overwrite the
                // same values.
                using (RegistryKey addInRegistry = currentUserKey.CreateSubKey(addInLocation))
                {
                    addInRegistry.SetValue("Description", "ABE Excel Datasheet Definer Add-In", RegistryValueKind.String);
                    addInRegistry.SetValue("FriendlyName", "ABEDefinerAddin", RegistryValueKind.String);
                    addInRegistry.SetValue("LoadBehavior", loadBehavior, RegistryValueKind.DWord);
                    addInRegistry.SetValue("Manifest", manifest.ToString());
                    addInRegistry.Close();
                }
            }
        }

        private static Excel.Application StartExcel()
        {
            Type excelType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
            Excel.Application excelApp = (Excel.Application)Activator.CreateInstance(excelType);
            excelApp.Visible = true;
            // With UserControl set, Excel keeps running under the user's control after this
            // process lets go of its reference.
            excelApp.UserControl = true;
            return excelApp;
        }
    }
}
