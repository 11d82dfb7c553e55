namespace Microsoft.VisualStudio.VCProjectEngine
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares only the members this program calls. The default member Item is indexed from 1 and
    /// accepts either a position or a name.
    /// </summary>
    [Guid("F34846C1-D08D-4359-907E-0EE22987618B"), DefaultMember("Item"), TypeIdentifier, ComImport]
    public interface IVCCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Index is marshalled as a VARIANT, so both an int position and a string tool name can be
        /// passed.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    /// <summary>Gets the number of items in the collection.</summary>
    /// 
    /// <returns>Returns the count.</returns>
    int Count { [DispId(2302), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Declared with TypeIdentifier so the type can be matched to the engine's own COM interface by
    /// its GUID, keeping only the two string properties used here.
    /// </summary>
    [TypeIdentifier, Guid("5D579FF0-3839-4B36-9F3E-4BA2F790525A"), ComImport]
        [DefaultMember("toolName")]

    public interface VCCLCompilerTool
    {
        /// <summary>
        /// Sets the list of directories the C/C++ compiler searches to resolve include files: AdditionalIncludeDirectories
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        string AdditionalIncludeDirectories { [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }


        /// <summary>Gets or sets the preprocessor definitions.</summary>
        /// 
        /// <returns>
        /// Returns a <see cref="T:System.String"/> object value that contains 
        ///                     a list of preprocessor macro names and 
        ///                     their values.
        ///                 </returns>
        string PreprocessorDefinitions { [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
    }

    /// <summary>
    /// Tools and DebugSettings come back as IDispatch objects, so callers cast them and must handle
    /// null.
    /// </summary>
    [Guid("5C8754F8-776D-44B1-945F-6AE4862954F8"), TypeIdentifier, ComImport]

    public interface VCConfiguration
    {
        /// <summary>
        /// Returns a <see cref="T:System.Object"/> object value that exposes the VCDebugSettings interface
        /// if debug settings are available for the requested configuration, otherwise null.
        /// </summary>
        /// <value></value>
        object DebugSettings { [DispId(728), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get; }

        /// <summary>
        /// The tools collection for this configuration. It is indexed like IVCCollection and can be
        /// looked up by tool name.
        /// </summary>
        object Tools { [DispId(707), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get; }

        /// <summary>
        /// The file name is passed as a wide string pointer. The call returns the sheet that was
        /// added, and callers here ignore it.
        /// </summary>
        [DispId(782), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        VCPropertySheet AddPropertySheet([In, MarshalAs(UnmanagedType.LPWStr)] string FileName);
    }

    /// <summary>
    /// VC DebugSettings collection
    /// </summary>
    [TypeIdentifier, Guid("7FAF2C99-D432-4167-8228-F9BF891CF397"), ComImport]
    public interface VCDebugSettings
    {
        /// <summary>Gets or sets the debugger command.</summary>
        /// 
        /// <returns>Returns the debugger command.</returns>
        string Command { [DispId(2320), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; [DispId(2320), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }
    }

    /// <summary>
    /// provides the definition of the VC project type.  
    /// </summary>
    [TypeIdentifier, Guid("F900F95E-1D99-4631-BBD1-E3E1E078D58E"), ComImport]
    public interface VCProject : VCProjectItem
    {
        /// <summary>
        /// Gets the project configurations from within a project. 
        /// This property is read-only.
        /// Configurations returns a collection that contains one configuration object
        /// for each configuration defined at the project level. 
        /// </summary>
        /// <value></value>
        object Configurations { [DispId(808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get; }

     }

    /// <summary>
    /// An item of a VC project; the base of VCProject. No member of it is called here.
    /// </summary>
    [TypeIdentifier, Guid("60DDDAB8-1862-477F-8995-BB83FB33FCDA"), ComImport]
    public interface VCProjectItem
    {
    }

    /// <summary>
    /// A property sheet, as returned by VCConfiguration.AddPropertySheet. No member of it is called here.
    /// </summary>
    [TypeIdentifier, Guid("75D6BB37-482D-4CDE-9634-CA4C0E8D4153"), ComImport]
    public interface VCPropertySheet
    {
    }

}
