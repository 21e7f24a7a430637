using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace TalreVik.My
{
    // The Visual Basic "My" module that a VB compiler would have made; MainMod reads
    // My.MyProject.Application.Info.AssemblyName from it.
    [StandardModule]
    internal sealed class MyProject
    {
        internal static ApplicationBase Application { get; } = new ApplicationBase();
    }
}
