/*
 * Installer component that the setup runs as a custom action. Install copies the "referee" value
 * from the install context into the saved state. Uninstall rebuilds the same parameters from that
 * saved state, so the value given at install time is still there when the application is removed.
 * Both overrides do their own work before calling the base method. The component container created
 * in InitializeComponent is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Text;
using System.Windows.Forms;

namespace MineVan
{
    /// <summary>
    /// The attribute makes installer tools load and run this class when the assembly is installed
    /// or uninstalled.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class InstallerCustomActions : Installer
    {
        private System.ComponentModel.IContainer components;

        public InstallerCustomActions()
        {
            InitializeComponent();
        }


        #region Installing

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // Reads the parameters passed to the setup through Context; the saved-state
            // constructor used in Uninstall is its counterpart.
            CustomParameters customParameters = new CustomParameters(Context);
            SaveCustomParametersInStateSaverDictionary(stateSaver, customParameters);
            PrintMessage("The application is being installed.", customParameters);
            base.Install(stateSaver);
        }


        // Add custom parameters to the stateSaver dictionary.
        private void SaveCustomParametersInStateSaverDictionary(
            System.Collections.IDictionary stateSaver, CustomParameters customParameters)
        {
            // An existing entry is overwritten rather than added again, since IDictionary.Add
            // throws on a duplicate key.
            if (stateSaver.Contains("referee"))
                stateSaver["referee"] = customParameters.referee;
            else
                stateSaver.Add("referee", customParameters.referee);
        }

        #endregion


        #region Uninstalling

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // Only the saved state is used here, so the referee value comes from what Install
            // stored and not from the uninstall command line.
            CustomParameters customParameters = new CustomParameters(savedState);
            PrintMessage("The application is being uninstalled.", customParameters);
            base.Uninstall(savedState);
        }

        #endregion


        private void PrintMessage(String message, CustomParameters customParameters)
        {
        }


        private void DumpContext()
        {
            StringBuilder msg = new StringBuilder();
            msg.Append("Contents of Context.Parameters:\r\n");

            foreach (String key in Context.Parameters.Keys)
                msg.AppendFormat("\tKey: {0} = {1}\r\n", key, Context.Parameters[key]);
            MyMessageBox.Show(msg.ToString(), "Contents of the Installer context.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
