using System;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;

namespace PRITETIA_Utilities
{
    public class Utils
    {
        // The host application that the organisers are opened in.
        public object Application { get; set; }

        #region Public Subs - Open 'Demo.org', 'Temp.org', 'Procs.org'
        public void Demos()
        {
            OpenOrg("Demo.org");
        }

        public void Templates()
        {
            OpenOrg("Temp.org");
        }

        public void Procedures()
        {
            OpenOrg("Procs.org");
        }
        #endregion

        // Opens an organiser from the program's own folder in the host: Application.Documents.Open(path).
        private void OpenOrg(string fileName)
        {
            object documents = NewLateBinding.LateGet(Application, null, "Documents", new object[0], null, null, null);
            NewLateBinding.LateCall(documents, null, "Open", new object[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName) }, null, null, null, true);
        }
    }
}
