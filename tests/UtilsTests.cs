using System;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using Utils = PRITETIA_Utilities.Utils;
using Xunit;

namespace TalreVik.Tests
{
    public class UtilsTests
    {
        // Does the host's part as MainMod does its own: the attached document's Application is handed
        // to Utils, by the object initializer for Demos and late-bound for Templates and Procedures.
        [Fact]
        public void OrganisersOpenInTheHostFromTheProgramsFolder()
        {
            string report = Path.GetTempFileName();
            object docObject = new HostStandIn.Application().Documents.Open(report);
            object application = NewLateBinding.LateGet(docObject, null, "Application", new object[0], null, null, null);

            new Utils { Application = application }.Demos();
            foreach (string organiser in new[] { "Templates", "Procedures" })
            {
                object utilitiesObject = new Utils();
                NewLateBinding.LateSet(utilitiesObject, null, "Application", new object[] { application }, null, null);
                NewLateBinding.LateCall(utilitiesObject, null, organiser, new object[0], null, null, null, true);
            }

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Assert.Equal(new[] { report, Path.Combine(folder, "Demo.org"), Path.Combine(folder, "Temp.org"), Path.Combine(folder, "Procs.org") },
                ((HostStandIn.Application)application).Documents.Select(document => document.FullName));
            File.Delete(report);
        }
    }
}
