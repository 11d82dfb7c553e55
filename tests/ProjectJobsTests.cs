/*
 * Checks the engine's project jobs against in-memory projects built from configurations. The
 * include path with the preprocessor definitions, the property sheet and the debug command each
 * reach every configuration. A configuration lacking its compiler tool or debug settings is
 * skipped for that job only. A project whose object is not a C++ project is left alone, and a null
 * project throws ArgumentNullException.
 */
using System;
using QuavaNex.VisualStudio.CATSCMBase;
using QuavaNex.VisualStudio.CaltaRel;
using QuavaNex.VisualStudio.StandIn;
using Xunit;

namespace QuavaNex.VisualStudio.CaltaRel.Tests
{
    public class ProjectJobsTests
    {
        private const string Defines = "_WINDOWS_SOURCE;_ALLOW_KEYWORD_MACROS";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with fresh Debug and
        /// Release configurations holding no sheets, include path or command.
        /// </summary>
        private readonly IDsProjectEngine m_engine = ProjectEngine.Instance();
        private readonly StandInConfiguration m_debug = new StandInConfiguration("Debug|x64");
        private readonly StandInConfiguration m_release = new StandInConfiguration("Release|x64");

        private StandInProject Project(params StandInConfiguration[] configurations)
        {
            return new StandInProject(new StandInVCProject(configurations));
        }

        [Fact]
        public void IncludePathAndDefinesGoToEveryConfiguration()
        {
            // The include string is stored as given, semicolons included, and the definitions are
            // set to Defines.
            ProjectEngine.ChangePrjIncludePath(Project(m_debug, m_release), "Inc1;Inc2");

            foreach (var cg in new[] { m_debug, m_release })
            {
                Assert.Equal("Inc1;Inc2", cg.CompilerTool.AdditionalIncludeDirectories);
                Assert.Equal(Defines, cg.CompilerTool.PreprocessorDefinitions);
            }
        }

        [Fact]
        public void PropertySheetIsAddedToEveryConfiguration()
        {
            m_engine.AssociateVsPropsToPrj(Project(m_debug, m_release), "Mod.props");

            // One entry per configuration shows the sheet is added exactly once to each.
            Assert.Equal(new[] { "Mod.props" }, m_debug.PropertySheets);
            Assert.Equal(new[] { "Mod.props" }, m_release.PropertySheets);
        }

        [Fact]
        public void DebugCommandIsSetForEveryConfiguration()
        {
            m_engine.AssociateExeToPrj(Project(m_debug, m_release), "Mod.exe");

            Assert.Equal("Mod.exe", ((StandInDebugSettings)m_debug.DebugSettings).Command);
            Assert.Equal("Mod.exe", ((StandInDebugSettings)m_release.DebugSettings).Command);
        }

        [Fact]
        public void ConfigurationsWithoutTheirToolAreLeftAsTheyWere()
        {
            // Each configuration lacks a different piece, so the asserts show the other job still
            // reached it and nothing threw.
            var noTool = new StandInConfiguration("Debug|x64", hasCompilerTool: false);
            var noDebug = new StandInConfiguration("Release|x64", hasDebugSettings: false);
            var project = Project(noTool, noDebug);

            ProjectEngine.ChangePrjIncludePath(project, "Inc");
            m_engine.AssociateExeToPrj(project, "Mod.exe");

            Assert.Equal("Inc", noDebug.CompilerTool.AdditionalIncludeDirectories);
            Assert.Equal("Mod.exe", ((StandInDebugSettings)noTool.DebugSettings).Command);
            Assert.Null(noDebug.DebugSettings);
        }

        [Fact]
        public void OtherProjectsAreLeftAndNullThrows()
        {
            // The project's object is a configuration rather than a C++ project, so the three jobs
            // below leave m_debug unchanged and do not throw.
            var other = new StandInProject(m_debug);

            ProjectEngine.ChangePrjIncludePath(other, "Inc");
            m_engine.AssociateVsPropsToPrj(other, "Mod.props");
            m_engine.AssociateExeToPrj(other, "Mod.exe");

            Assert.Null(m_debug.CompilerTool.AdditionalIncludeDirectories);
            Assert.Empty(m_debug.PropertySheets);
            Assert.Null(((StandInDebugSettings)m_debug.DebugSettings).Command);
            Assert.Throws<ArgumentNullException>(() => ProjectEngine.ChangePrjIncludePath(null, "Inc"));
            Assert.Throws<ArgumentNullException>(() => m_engine.AssociateVsPropsToPrj(null, "Mod.props"));
            Assert.Throws<ArgumentNullException>(() => m_engine.AssociateExeToPrj(null, "Mod.exe"));
        }
    }
}
