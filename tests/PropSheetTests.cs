/*
 * Writes framework and module property sheets into a temporary folder and reads them back. Folder
 * lists go into both IncludePath and SourcePath, ahead of the inherited value, and a failed call
 * leaves the previous sheet as it was.
 */
using System;
using System.IO;
using QuavaNex.VisualStudio.CaltaRel;
using Xunit;

namespace QuavaNex.VisualStudio.CaltaRel.Tests
{
    public class PropSheetTests
    {
        /// <summary>
        /// Each test gets its own new temporary folder, as xUnit creates one instance per test.
        /// </summary>
        private readonly string m_dir = Directory.CreateTempSubdirectory().FullName;

        [Fact]
        public void FwSheetListsTheHeaderFoldersInOrder()
        {
            var header = Path.Combine(m_dir, "headers.txt");
            File.WriteAllLines(header, new[] { "A/Public", "B/Protected" });

            Assert.True(ProjectEngine.Instance().CreateFwPropSheetFile(Path.Combine(m_dir, "Fw.vcxproj"), header));

            var props = File.ReadAllText(Path.Combine(m_dir, "Fw.props"));
            // The two lines of headers.txt appear in file order, joined by semicolons, before
            // $(IncludePath).
            Assert.Contains("<IncludePath>A/Public;B/Protected;$(IncludePath)</IncludePath>", props);
            Assert.Contains("<SourcePath>A/Public;B/Protected;$(SourcePath)</SourcePath>", props);
            Assert.Throws<ArgumentNullException>(() => ProjectEngine.Instance().CreateFwPropSheetFile("", header));
            Assert.Throws<ArgumentNullException>(() => ProjectEngine.Instance().CreateFwPropSheetFile("Fw.vcxproj", ""));
            // A missing header list throws FileNotFoundException, and the check below shows
            // Fw.props was not rewritten.
            Assert.Throws<FileNotFoundException>(() => ProjectEngine.Instance().CreateFwPropSheetFile(Path.Combine(m_dir, "Fw.vcxproj"), header + ".missing"));
            Assert.Equal(props, File.ReadAllText(Path.Combine(m_dir, "Fw.props")));
        }

        [Fact]
        public void ModuleSheetListsLocalThenImportedFolders()
        {
            // Set to match the os_b64 folder created below, which holds the imported header list.
            Environment.SetEnvironmentVariable("MkmkOS_VAR", "os_b64");
            var local = Directory.CreateDirectory(Path.Combine(m_dir, "Fw", "Mod", "LocalInterfaces")).FullName;
            var csFile = Path.Combine(m_dir, "Fw", "Mod", "Mod.vcxproj");

            // With only LocalInterfaces present and no HeaderDir.txt yet, no module sheet is
            // written and false comes back.
            Assert.False(ProjectEngine.Instance().CreateModulePropSheetFile(m_dir, csFile, "Fw", "Mod"));

            var imported = Directory.CreateDirectory(Path.Combine(m_dir, "Fw", "ImportedInterfaces", "os_b64")).FullName;
            File.WriteAllLines(Path.Combine(imported, "HeaderDir.txt"), new[] { "X/Public", "Y/Public" });
            Assert.True(ProjectEngine.Instance().CreateModulePropSheetFile(m_dir, csFile, "Fw", "Mod"));

            var props = File.ReadAllText(Path.Combine(m_dir, "Fw", "Mod", "Mod.props"));
            // The absolute LocalInterfaces path comes first, then the imported folders in file
            // order.
            Assert.Contains("<IncludePath>" + local + ";X/Public;Y/Public;$(IncludePath)</IncludePath>", props);
            Assert.Contains("<SourcePath>" + local + ";X/Public;Y/Public;$(SourcePath)</SourcePath>", props);

            File.Delete(Path.Combine(imported, "HeaderDir.txt"));
            Assert.False(ProjectEngine.Instance().CreateModulePropSheetFile(m_dir, csFile, "Fw", "Mod"));
            Assert.Equal(props, File.ReadAllText(Path.Combine(m_dir, "Fw", "Mod", "Mod.props")));
        }
    }
}
