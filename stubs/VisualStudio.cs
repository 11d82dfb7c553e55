// A plain stand-in for Visual Studio's C++ project model, the host that does not run here. It
// holds what the project engine sets, so that the jobs can be run and tested without the IDE.
// Only the members the code calls do anything; the others throw NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualStudio.VCProjectEngine;

namespace QuavaNex.VisualStudio.StandIn
{
    /// <summary>
    /// A project of the solution, whose Object is the C++ project (or, for a test, any object).
    /// </summary>
    public class StandInProject : EnvDTE.Project
    {
        private readonly object m_object;

        public StandInProject(object projectObject) { m_object = projectObject; }

        public object Object { get { return m_object; } }

        public string Name { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string FileName { get { throw new NotImplementedException(); } }
        public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.Projects Collection { get { throw new NotImplementedException(); } }
        public void SaveAs(string NewFileName) { throw new NotImplementedException(); }
        public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } }
        public string Kind { get { throw new NotImplementedException(); } }
        public EnvDTE.ProjectItems ProjectItems { get { throw new NotImplementedException(); } }
        public EnvDTE.Properties Properties { get { throw new NotImplementedException(); } }
        public string UniqueName { get { throw new NotImplementedException(); } }
        public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        public object ExtenderNames { get { throw new NotImplementedException(); } }
        public string ExtenderCATID { get { throw new NotImplementedException(); } }
        public string FullName { get { throw new NotImplementedException(); } }
        public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public EnvDTE.ConfigurationManager ConfigurationManager { get { throw new NotImplementedException(); } }
        public EnvDTE.Globals Globals { get { throw new NotImplementedException(); } }
        public void Save(string FileName) { throw new NotImplementedException(); }
        public EnvDTE.ProjectItem ParentProjectItem { get { throw new NotImplementedException(); } }
        public EnvDTE.CodeModel CodeModel { get { throw new NotImplementedException(); } }
        public void Delete() { throw new NotImplementedException(); }
    }

    /// <summary>
    /// A C++ project with its configurations.
    /// </summary>
    public class StandInVCProject : VCProject
    {
        private readonly StandInCollection m_configurations = new StandInCollection();

        public StandInVCProject(params StandInConfiguration[] configurations)
        {
            foreach (var cg in configurations)
                m_configurations.Add(cg.Name, cg);
        }

        public object Configurations { get { return m_configurations; } }
    }

    /// <summary>
    /// A collection whose items are found by their 1-based position or by their name.
    /// </summary>
    public class StandInCollection : IVCCollection
    {
        private readonly List<string> m_names = new List<string>();
        private readonly List<object> m_items = new List<object>();

        public void Add(string name, object item)
        {
            m_names.Add(name);
            m_items.Add(item);
        }

        public object Item(object Index)
        {
            var name = Index as string;
            if (name == null)
                return m_items[Convert.ToInt32(Index) - 1];
            var at = m_names.IndexOf(name);
            return at < 0 ? null : m_items[at];
        }

        public int Count { get { return m_items.Count; } }

        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
    }

    /// <summary>
    /// A configuration such as "Debug|x64", with its tools, debug settings and property sheets.
    /// </summary>
    public class StandInConfiguration : VCConfiguration
    {
        private readonly StandInCollection m_tools = new StandInCollection();

        public StandInConfiguration(string name, bool hasCompilerTool = true, bool hasDebugSettings = true)
        {
            Name = name;
            if (hasCompilerTool)
                m_tools.Add("VCCLCompilerTool", CompilerTool = new StandInCompilerTool());
            if (hasDebugSettings)
                DebugSettings = new StandInDebugSettings();
            PropertySheets = new List<string>();
        }

        public string Name { get; private set; }
        public StandInCompilerTool CompilerTool { get; private set; }
        public List<string> PropertySheets { get; private set; }

        public object DebugSettings { get; private set; }
        public object Tools { get { return m_tools; } }

        public VCPropertySheet AddPropertySheet(string FileName)
        {
            PropertySheets.Add(FileName);
            return new StandInPropertySheet();
        }
    }

    /// <summary>
    /// The C/C++ compiler tool of a configuration.
    /// </summary>
    public class StandInCompilerTool : VCCLCompilerTool
    {
        public string AdditionalIncludeDirectories { get; set; }
        public string PreprocessorDefinitions { get; set; }
    }

    /// <summary>
    /// The debug settings of a configuration.
    /// </summary>
    public class StandInDebugSettings : VCDebugSettings
    {
        public string Command { get; set; }
    }

    /// <summary>
    /// A property sheet added to a configuration.
    /// </summary>
    public class StandInPropertySheet : VCPropertySheet
    {
    }
}
