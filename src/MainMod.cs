/*
 * Reads the command line, takes its last argument as a flag, and routes /do, /to and /po to one of
 * three openers. Each opener binds to a document object and passes that document's Application to
 * a Utils object, which then runs Demos, Templates or Procedures. Main fills the static fields
 * ArgArray and NumArgs, and the openers read ArgArray afterwards, so Main must run first. An
 * optional first argument names the document; without it, each opener asks for "Untitled". Any
 * other flag, or an argument count other than one or two, only shows a message box.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using PRITETIA_Utilities;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Utils = PRITETIA_Utilities.Utils;

namespace TalreVik
{
    [StandardModule]
    internal sealed class MainMod
    {
        #region Global States: Main_Launch.MainMod.ArgArray As String() - Array of command line args.
        /// <summary>
        /// Stays null when the command line is empty; NumArgs is then 0, so Main never indexes it.
        /// </summary>
        private static string[] ArgArray;
        #endregion


        #region Global States: Main_Launch.MainMod.NumArgs As Short - The number of command line arguments.
        /// <summary>
        /// The checked cast in Main throws OverflowException if more than 32767 arguments arrive.
        /// </summary>
        private static short NumArgs;
        #endregion


        [STAThread]
        public static void Main()
        {
            if (Operators.CompareString(Interaction.Command(), "", true) != 0)
            {
                // The arguments are taken as the system splits the command line, less the program
                // itself, so a quoted document path that contains spaces stays one token, unquoted.
                ArgArray = Environment.GetCommandLineArgs().Skip(1).ToArray();
                // For the arguments C:\a.doc /po the bounds are 0 and 1, so NumArgs is 1 - 0 + 1 =
                // 2.
                NumArgs = checked((short)(Information.UBound(ArgArray, 1) - Information.LBound(ArgArray, 1) + 1));
            }
            else
            {
                NumArgs = 0;
            }
            // The flag is always the last argument, and an optional document path may come before
            // it.
            if (((NumArgs > 0) & (NumArgs < 3)))
            {
                // With one argument UBound is 0 and the flag is ArgArray[0]; with two arguments it
                // is ArgArray[1].
                string InputFlag = Strings.LCase(ArgArray[Information.UBound(ArgArray, 1)]);
                // The final true selects text comparison, so each flag matches regardless of case.
                if ((Operators.CompareString(InputFlag, "/do", true) == 0))
                {
                    OpenDemoOrg();
                }
                else if ((Operators.CompareString(InputFlag, "/to", true) == 0))
                {
                    OpenTempOrg();
                }
                else if ((Operators.CompareString(InputFlag, "/po", true) == 0))
                {
                    OpenProcOrg();
                }
                else if ((Operators.CompareString(InputFlag, "/test", true) == 0))
                {
                    Interaction.MsgBox(My.MyProject.Application.Info.AssemblyName + " - Test", MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    Interaction.MsgBox("Bum argument: " + ArgArray[Information.UBound(ArgArray, 1)], MsgBoxStyle.Exclamation, null);
                }
            }
            else
            {
                Interaction.MsgBox("Incorrect number of arguments!", MsgBoxStyle.Exclamation, null);
                Interaction.MsgBox("Command line: " + Interaction.Command(), MsgBoxStyle.Information, null);
            }
        }


        #region Private Subs - Open 'Demo.org'
        private static void OpenDemoOrg()
        {
            try
            {
                object docObject;
                // A UBound of 1 means two arguments, so ArgArray[0] is the document path; with
                // only the flag, the fixed name is used instead.
                if ((Information.UBound(ArgArray, 1) == 1))
                {
                    docObject = RuntimeHelpers.GetObjectValue(Interaction.GetObject(ArgArray[0], null));
                }
                else
                {
                    docObject = RuntimeHelpers.GetObjectValue(Interaction.GetObject("Untitled", null));
                }
                // A null result skips the Utils call without any message, while a failed bind
                // throws and lands in the catch.
                if ((docObject != null))
                {
                    // Application is set in the initializer before Demos runs, so Demos works
                    // against the document's host application.
                    Utils utilitiesObject = new Utils { Application = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(docObject, null, "Application", new object[0], null, null, null)) };
                    utilitiesObject.Demos();
                }
            }
            catch (Exception ex)
            {
                // SetProjectError loads ex into Err, so the Number and Description shown next come
                // from this exception; ClearProjectError resets Err afterwards.
                ProjectData.SetProjectError(ex);
                // The box title names the failing opener, which tells the three error paths apart.
                Interaction.MsgBox("Error: " + Conversions.ToString(Information.Err().Number) + "\r\n" + Information.Err().Description, MsgBoxStyle.Exclamation, "OpenDemoOrg");
                ProjectData.ClearProjectError();
            }
        }
        #endregion


        #region Private Subs - Open 'Temp.org'
        private static void OpenTempOrg()
        {
            try
            {
                object docObject;
                if ((Information.UBound(ArgArray, 1) == 1))
                {
                    docObject = RuntimeHelpers.GetObjectValue(Interaction.GetObject(ArgArray[0], null));
                }
                else
                {
                    docObject = RuntimeHelpers.GetObjectValue(Interaction.GetObject("Untitled", null));
                }
                if ((docObject != null))
                {
                    object utilitiesObject = new Utils();
                    // The late-bound set and call resolve Application and Templates by name at run
                    // time, so a missing member raises an exception that the catch below reports.
                    NewLateBinding.LateSet(utilitiesObject, null, "Application", new object[] { NewLateBinding.LateGet(docObject, null, "Application", new object[0], null, null, null) }, null, null);
                    NewLateBinding.LateCall(utilitiesObject, null, "Templates", new object[0], null, null, null, true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox("Error: " + Conversions.ToString(Information.Err().Number) + "\r\n" + Information.Err().Description, MsgBoxStyle.Exclamation, "OpenTempOrg");
                ProjectData.ClearProjectError();
            }
        }
        #endregion


        #region Private Subs - Open 'Procs.org'
        private static void OpenProcOrg()
        {
            try
            {
                object docObject;
                if ((Information.UBound(ArgArray, 1) == 1))
                {
                    docObject = RuntimeHelpers.GetObjectValue(Interaction.GetObject(ArgArray[0], null));
                }
                else
                {
                    docObject = RuntimeHelpers.GetObjectValue(Interaction.GetObject("Untitled", null));
                }
                if ((docObject != null))
                {
                    object utilitiesObject = new Utils();
                    // Same sequence as OpenTempOrg, except that the member called by name is
                    // Procedures.
                    NewLateBinding.LateSet(utilitiesObject, null, "Application", new object[] { NewLateBinding.LateGet(docObject, null, "Application", new object[0], null, null, null) }, null, null);
                    NewLateBinding.LateCall(utilitiesObject, null, "Procedures", new object[0], null, null, null, true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The title OpenProcOrg marks errors raised on the /po path.
                Interaction.MsgBox("Error: " + Conversions.ToString(Information.Err().Number) + "\r\n" + Information.Err().Description, MsgBoxStyle.Exclamation, "OpenProcOrg");
                ProjectData.ClearProjectError();
            }
        }
        #endregion
    }
}
