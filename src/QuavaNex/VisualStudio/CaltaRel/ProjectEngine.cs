/*
 * Reaches a Visual C++ project through the automation object of a DTE Project, cast to VCProject,
 * and walks each configuration in its Configurations collection to change compiler settings,
 * attach a property sheet or set the debugger command. Two other methods write an MSBuild .props
 * file beside a .vcxproj path. Its include list is built by joining directories with ';' and is
 * placed ahead of the inherited IncludePath and SourcePath. Instances come from Instance(), and no
 * state is shared beside that single object.
 */
using System;
using System.IO;
using System.Text;
using QuavaNex.VisualStudio.CATSCMBase;
using EnvDTE;

namespace QuavaNex.VisualStudio.CaltaRel
{
    public class ProjectEngine : IDsProjectEngine
    {
        #region "Constants"

        /// <summary>
        /// The sheet path is made by csFile.Replace(ProjExt, PropsExt), so "Fw\Mod\Mod.vcxproj"
        /// becomes "Fw\Mod\Mod.props". The match is case-sensitive and replaces every occurrence,
        /// and a name without ".vcxproj" is left as it is, so the sheet is then written to csFile
        /// itself.
        /// </summary>
        private const string PropsExt = ".props";
        private const string ProjExt = ".vcxproj";

        #endregion

        #region "Public methods"

        /// <summary>
        /// project Include pathes for all configurations
        /// </summary>
        /// <param name="proj"></param>
        /// <param name="includePath"></param>
        public static void ChangePrjIncludePath(Project proj, string includePath)
        {
            // Only a null project throws; a project that is not Visual C++ is handled by the
            // silent return below.
            if (proj == null) throw new ArgumentNullException("proj");

            // For a project of another language the object is not a VCProject, the cast gives null
            // and nothing is changed.
            var prj = proj.Object as Microsoft.VisualStudio.VCProjectEngine.VCProject;
            if (prj == null) return;
            var configs = prj.Configurations as Microsoft.VisualStudio.VCProjectEngine.IVCCollection;
            if (configs == null) return;

            // The loop asks the collection for indices 1 through Count, so index 0 is never
            // requested and an empty collection skips the loop.
            for (var cgNo = 1; cgNo <= configs.Count; cgNo++)
            {
                var cg = configs.Item(cgNo) as Microsoft.VisualStudio.VCProjectEngine.VCConfiguration;
                if (cg == null) continue;
                var tools = cg.Tools as Microsoft.VisualStudio.VCProjectEngine.IVCCollection;
                if (tools != null)
                {
                    // The compiler tool is looked up by name; a configuration without it is left
                    // untouched.
                    var comp = tools.Item("VCCLCompilerTool") as Microsoft.VisualStudio.VCProjectEngine.VCCLCompilerTool;
                    if (comp != null)
                    {
                        // Assignment replaces the whole directory list of the configuration rather
                        // than adding to it.
                        comp.AdditionalIncludeDirectories = includePath;
                        // Any preprocessor definitions already set are discarded in favour of this
                        // fixed two-macro list, in every configuration.
                        comp.PreprocessorDefinitions = "_WINDOWS_SOURCE;_ALLOW_KEYWORD_MACROS";
                    }
                }
            }
        }

        /// <summary>
        /// Associates the predefined properties files to the current project, for all configurations
        /// </summary>
        /// <param name="proj"></param>
        /// <param name="propertySheet"></param>
        public void AssociateVsPropsToPrj(Project proj, string propertySheet)
        {
            if (proj == null) throw new ArgumentNullException("proj");

            var prj = proj.Object as Microsoft.VisualStudio.VCProjectEngine.VCProject;
            if (prj == null) return;
            var configs = prj.Configurations as Microsoft.VisualStudio.VCProjectEngine.IVCCollection;
            if (configs == null) return;

            // Same 1-to-Count walk as in ChangePrjIncludePath.
            for (int cgNo = 1; cgNo <= configs.Count; cgNo++)
            {
                var cg = configs.Item(cgNo) as Microsoft.VisualStudio.VCProjectEngine.VCConfiguration;
                if (cg == null) continue;
                // The sheet is added once per configuration and the returned VCPropertySheet is
                // not used.
                cg.AddPropertySheet(propertySheet);
            }
        }

        /// <summary>
        /// Associates the Executable as debug command, for all configurations
        /// </summary>
        /// <param name="proj"></param>
        /// <param name="csLinkeroutputvalue"></param>
        public void AssociateExeToPrj(Project proj, string csLinkeroutputvalue)
        {
            if (proj == null) throw new ArgumentNullException("proj");

            var prj = proj.Object as Microsoft.VisualStudio.VCProjectEngine.VCProject;
            if (prj == null) return;
            var configs = prj.Configurations as Microsoft.VisualStudio.VCProjectEngine.IVCCollection;
            if (configs == null) return;

            for (int cgNo = 1; cgNo <= configs.Count; cgNo++)
            {
                var cg = configs.Item(cgNo) as Microsoft.VisualStudio.VCProjectEngine.VCConfiguration;
                if (cg == null) continue;
                // DebugSettings can be null for a configuration; such configurations keep their
                // command.
                var debugset = cg.DebugSettings as Microsoft.VisualStudio.VCProjectEngine.VCDebugSettings;
                if (debugset != null)
                    debugset.Command = csLinkeroutputvalue;
            }
        }

        /// <summary>
        /// create props file of module project with include pathes for local and imported headers
        /// </summary>
        /// <param name="workspacePath"></param>
        /// <param name="csFile"></param>
        /// <param name="frameworkName"></param>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public bool CreateModulePropSheetFile(string workspacePath, string csFile, string frameworkName, string moduleName)
        {
            // Only csFile is checked; a null workspacePath, frameworkName or moduleName makes
            // Path.Combine throw ArgumentNullException.
            if (string.IsNullOrEmpty(csFile)) throw new ArgumentNullException("csFile");

            StringBuilder includePath = new StringBuilder();

            // With workspace W, framework F and module M this is W\F\M\LocalInterfaces, added
            // first and only when the directory exists.
            var localIncPath = System.IO.Path.Combine(workspacePath, frameworkName, moduleName, "LocalInterfaces");
            if (Directory.Exists(localIncPath))
                includePath.Append(localIncPath + ";");

            // The variable value becomes a path segment below ImportedInterfaces; a null value
            // makes Path.Combine throw.
            var aMkmkOS_VAR = CatToolServices.Instance.GetEnvValue("MkmkOS_VAR");
            string ImportedRefPath = System.IO.Path.Combine(workspacePath, frameworkName, "ImportedInterfaces", aMkmkOS_VAR, "HeaderDir.txt");
            // Without HeaderDir.txt the method returns false and writes no sheet, even when the
            // local directory was found.
            if (File.Exists(ImportedRefPath))
            {
                using (StreamReader sr = new StreamReader(ImportedRefPath))
                {
                    while (!sr.EndOfStream)
                    {
                        var aLine = sr.ReadLine();
                        // Every line, blank ones included, gains a trailing ';': local "L" plus
                        // lines "A" and "B" gives "L;A;B;", and a blank line adds ";;".
                        includePath.Append(aLine + ";");
                    }
                }
            }
            else
                return false;

            // The false argument overwrites an existing sheet instead of appending to it.
            using (StreamWriter vsprops = new StreamWriter(csFile.Replace(ProjExt, PropsExt), false))
            {
                vsprops.WriteLine("<?xml version=\"1.0\"?>");
                vsprops.WriteLine("<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">");
                vsprops.WriteLine(" <ImportGroup Label=\"PropertySheets\" />");
                vsprops.WriteLine(" <PropertyGroup Label=\"UserMacros\" />");
                vsprops.WriteLine(" <PropertyGroup>");
                // The collected list comes before $(IncludePath), so these directories are
                // searched ahead of the inherited ones; the trailing ';' separates the list from
                // the macro.
                vsprops.WriteLine("  <IncludePath>" + includePath + "$(IncludePath)</IncludePath>");
                vsprops.WriteLine(" </PropertyGroup>");
                vsprops.WriteLine(" <PropertyGroup>");
                // SourcePath receives the same list, so the folders are searched for sources as
                // well as headers.
                vsprops.WriteLine("  <SourcePath>" + includePath + "$(SourcePath)</SourcePath>");
                vsprops.WriteLine(" </PropertyGroup>");
                vsprops.WriteLine(" <ItemDefinitionGroup />");
                vsprops.WriteLine(" <ItemGroup />");
                vsprops.WriteLine("</Project>");
            }
            return true;
        }

        /// <summary>
        /// Creates the property pages file
        /// </summary>
        /// <param name="csFile"></param>
        public bool CreateFwPropSheetFile(string csFile, string fileHeader)
        {
            // An empty string is rejected with ArgumentNullException too, not only null.
            if (string.IsNullOrEmpty(csFile)) throw new ArgumentNullException("csFile");
            if (string.IsNullOrEmpty(fileHeader)) throw new ArgumentNullException("fileHeader");

            StringBuilder includePath = new StringBuilder();

            using (StreamReader sr = new StreamReader(fileHeader))
            {
                while (!sr.EndOfStream)
                {
                    var aLine = sr.ReadLine();
                    // Lines are joined exactly as in CreateModulePropSheetFile, but the list holds
                    // only the file's lines, with no local interfaces directory.
                    includePath.Append(aLine + ";");
                }
            }

            // Same path rule as in the module sheet. The sheet is opened only once fileHeader has
            // been read, so a missing header file throws and leaves an existing .props as it was.
            using (StreamWriter vsprops = new StreamWriter(csFile.Replace(ProjExt, PropsExt), false))
            {
                vsprops.WriteLine("<?xml version=\"1.0\"?>");
                vsprops.WriteLine("<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">");
                vsprops.WriteLine(" <ImportGroup Label=\"PropertySheets\" />");
                vsprops.WriteLine(" <PropertyGroup Label=\"UserMacros\" />");
                vsprops.WriteLine(" <PropertyGroup>");
                vsprops.WriteLine("  <IncludePath>" + includePath + "$(IncludePath)</IncludePath>");
                vsprops.WriteLine(" </PropertyGroup>");
                vsprops.WriteLine(" <PropertyGroup>");
                vsprops.WriteLine("  <SourcePath>" + includePath + "$(SourcePath)</SourcePath>");
                vsprops.WriteLine(" </PropertyGroup>");
                vsprops.WriteLine(" <ItemDefinitionGroup />");
                vsprops.WriteLine(" <ItemGroup />");
                vsprops.WriteLine("</Project>");
            }
            // This is the only return, so the result is true whenever the method completes;
            // failures surface as exceptions.
            return true;
        }

        #endregion

        #region "Singleton"

        /// <summary>
        /// The instance is created during static initialization of the class, so every caller of
        /// Instance() gets the same object.
        /// </summary>
        private static readonly ProjectEngine m_instance = new ProjectEngine();

        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.DebuggerStepThrough]
        public static ProjectEngine Instance() { return (m_instance); }

        /// <summary>
        /// Singleton member (non instanciable or non heritable)
        /// </summary>
        ProjectEngine() { }

        #endregion
    }
}
