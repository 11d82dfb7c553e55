/*
 * Runs the project engine once from the command line. It writes the framework's property sheet
 * from a header list file, then writes the module's sheet. It then applies that sheet, a debug
 * command and the module's LocalInterfaces include path to an in-memory project with two
 * configurations, and prints what each configuration ended up with. The module sheet is written
 * before it is associated because its .props path is what gets handed to the project.
 */
using System;
using System.IO;
using QuavaNex.VisualStudio.CATSCMBase;
using QuavaNex.VisualStudio.StandIn;

namespace QuavaNex.VisualStudio.CaltaRel.Example
{
    /// <summary>
    /// Does the host's part: writes a framework's and a module's property sheets, then sets up a
    /// stand-in C++ project of the module with them.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Any other count prints the usage and exits with 2. args[3] is the header list file
            // and args[4] the debug command.
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: <workspace> <framework> <module> <header list file> <debug command>");
                return 2;
            }
            string workspace = args[0], framework = args[1], module = args[2];
            IDsProjectEngine engine = ProjectEngine.Instance();

            // With workspace W and framework Fw this is W/Fw/Fw.vcxproj, and the sheet is expected
            // beside it as W/Fw/Fw.props.
            var fwProject = Path.Combine(workspace, framework, framework + ".vcxproj");
            var written = engine.CreateFwPropSheetFile(fwProject, args[3]);
            Console.WriteLine(Path.ChangeExtension(fwProject, ".props") + ": " + written);

            var moduleProject = Path.Combine(workspace, framework, module, module + ".vcxproj");
            var moduleProps = Path.ChangeExtension(moduleProject, ".props");
            // Prints False when the module sheet was not written, for instance when the
            // framework's imported header list is missing.
            written = engine.CreateModulePropSheetFile(workspace, moduleProject, framework, module);
            Console.WriteLine(moduleProps + ": " + written);

            var configurations = new[] { new StandInConfiguration("Debug|x64"), new StandInConfiguration("Release|x64") };
            var project = new StandInProject(new StandInVCProject(configurations));
            engine.AssociateVsPropsToPrj(project, moduleProps);
            engine.AssociateExeToPrj(project, args[4]);
            ProjectEngine.ChangePrjIncludePath(project, Path.Combine(workspace, framework, module, "LocalInterfaces"));

            foreach (var cg in configurations)
            {
                Console.WriteLine(cg.Name);
                Console.WriteLine("  property sheets: " + string.Join(", ", cg.PropertySheets));
                // DebugSettings is typed object, so it is cast to read Command.
                Console.WriteLine("  debug command: " + ((Microsoft.VisualStudio.VCProjectEngine.VCDebugSettings)cg.DebugSettings).Command);
                Console.WriteLine("  include directories: " + cg.CompilerTool.AdditionalIncludeDirectories);
                Console.WriteLine("  preprocessor definitions: " + cg.CompilerTool.PreprocessorDefinitions);
            }
            return 0;
        }
    }
}
