/*
 * Starts the application: it routes UI-thread exceptions to a message box and sets the visual
 * style options. It then requires a license or an evaluation choice before the main form runs.
 * SetupLicense stores the license in a static field of QUAVARELUtils, and a false result ends Main
 * before any form is created.
 */
using System;
using System.Windows.Forms;
using System.Threading;


namespace QUAVAREL.EssentialSQL
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These calls must come before the first window is created, which is why the license
            // dialogs come after them.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic, true);
            Application.ThreadException += new ThreadExceptionEventHandler(Utils.UnhandledExceptionsHandler.DisplayException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.DoEvents();


            if (!SetupLicense())
                return;
            
            Application.Run(new QAMainForm());
        }


        /// <summary>
        /// Returns true when a license was loaded or activated or when the user chose to evaluate,
        /// and false when the user chose to exit.
        /// </summary>
        private static bool SetupLicense()
        {
            //ACTIVATE LICENSE PROVIDER
            Infralution.Licensing.AuthenticatedLicenseProvider LP = new Infralution.Licensing.AuthenticatedLicenseProvider();
            // First tries to load a license from the license file; a null result starts the dialog
            // loop below.
            Utils.QUAVARELUtils._license = LP.GetLicense("<AuthenticatedLicenseParameters>\r\n\t  <EncryptedLicenseParameters>\r\n\t    <ProductName>Essential SQL</ProductName>\r\n\t    <RSAKeyValue>\r\n\t      <Modulus>YOUR_LICENSE_RSA_MODULUS</Modulus>\r\n\t      <Exponent>AQAB</Exponent>\r\n\t    </RSAKeyValue>\r\n\t    <DesignSignature>YOUR_DESIGN_SIGNATURE</DesignSignature>\r\n\t    <RuntimeSignature>YOUR_RUNTIME_SIGNATURE</RuntimeSignature>\r\n\t    <KeyStrength>7</KeyStrength>\r\n\t  </EncryptedLicenseParameters>\r\n\t  <AuthenticationServerURL>http://www.licensing-server.example/authenticate/AuthenticationService.asmx</AuthenticationServerURL>\r\n\t  <ServerRSAKeyValue>\r\n\t    <Modulus>YOUR_SERVER_RSA_MODULUS</Modulus>\r\n\t    <Exponent>AQAB</Exponent>\r\n\t  </ServerRSAKeyValue>\r\n\t</AuthenticatedLicenseParameters>", 
                    Utils.QUAVARELUtils._licenseFile, true);


            //VERIFY LICENSE
            while (Utils.QUAVARELUtils._license == null)
            {
                //SHOW EVALUATION/ACTIVATION FORM
                Infralution.Licensing.RegistryEvaluationMonitor reMonitor = new Infralution.Licensing.RegistryEvaluationMonitor("MyEvaluationPassword");
                Infralution.Licensing.EvaluationDialog evalDialog = new Infralution.Licensing.EvaluationDialog(reMonitor);
                evalDialog.TrialDays = 14;
                evalDialog.ExtendedTrialDays = 16;
                // Each pass shows the evaluation dialog. Exit returns false, and Evaluate leaves
                // the loop with the license still null. Activate shows the install form: a
                // non-null result ends the loop, and a null one brings the dialog back. Any other
                // result also repeats the loop.
                Infralution.Licensing.EvaluationDialogResult result = evalDialog.ShowDialog();
                if (result == Infralution.Licensing.EvaluationDialogResult.Exit)
                    return false;
                if (result == Infralution.Licensing.EvaluationDialogResult.Evaluate)
                    break;
                if (result == Infralution.Licensing.EvaluationDialogResult.Activate)
                {
                    //SHOW LICENSE ACTIVATE FORM
                    Infralution.Licensing.AuthenticatedLicenseInstallForm licForm = new Infralution.Licensing.AuthenticatedLicenseInstallForm();
                    Utils.QUAVARELUtils._license = licForm.ShowDialog(Utils.QUAVARELUtils._licenseFile, null);
                }
            }
            return true;
        }
    } // END class Program
} // END NAMESPACE
