using EnvDTE;

namespace QuavaNex.VisualStudio.CATSCMBase
{
    /// <summary>
    /// The project engine as its callers reach it: sets up C++ projects and writes property sheets.
    /// </summary>
    public interface IDsProjectEngine
    {
        #region "Methods"

        /// <summary>
        /// Associates the property sheet to the project, for all configurations
        /// </summary>
        void AssociateVsPropsToPrj(Project proj, string propertySheet);

        /// <summary>
        /// Associates the Executable as debug command, for all configurations
        /// </summary>
        void AssociateExeToPrj(Project proj, string csLinkeroutputvalue);

        /// <summary>
        /// create props file of module project with include pathes for local and imported headers
        /// </summary>
        bool CreateModulePropSheetFile(string workspacePath, string csFile, string frameworkName, string moduleName);

        /// <summary>
        /// Creates the property pages file of a framework from a file listing header folders
        /// </summary>
        bool CreateFwPropSheetFile(string csFile, string fileHeader);

        #endregion
    }
}
