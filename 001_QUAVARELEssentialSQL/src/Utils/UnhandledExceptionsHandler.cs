/*
 * Turns an unhandled UI-thread exception into text holding its message, source, target method and
 * inner message; DisplayException shows that text in an error box.
 */
using System;
using System.Windows.Forms;
using System.Threading;


namespace QUAVAREL.EssentialSQL.Utils
{
    public class UnhandledExceptionsHandler
    {
        /// <summary>
        /// Any failure while building is swallowed and the text built up to that point is returned,
        /// so an error after the first line still gives that first line.
        /// </summary>
        private static string BuildExceptionMessage(ThreadExceptionEventArgs e)
        {
            string exString = "";

            try
            {
                exString = "Unhandled Exception:\r\n******************************\r\n" + e.Exception.Message;
                exString = exString + "\r\n\r\nTarget: " + e.Exception.Source + "::" + e.Exception.TargetSite;
                if (e.Exception.InnerException != null)
                    exString = exString + "\r\n\r\nInnerExceptionMessage:\n" + e.Exception.InnerException.Message;
            }
            catch
            { }
            return exString;
        }


        public static void LogException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                string exString = BuildExceptionMessage(e);
            }
            catch
            { }
        }


        public static void DisplayException(object sender, ThreadExceptionEventArgs e)
        {
            // The catch keeps a failure here from throwing out of the exception handler itself.
            try
            {
                string exString = BuildExceptionMessage(e);

                //  SHOW ERROR MESSAGE
                MessageBox.Show(exString, "Unhandled Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            { }
        }
    } // END class UnhandledExceptionsHandler
} // END NAMESPACE
