// Part of the `EnvDTE` host's stand-in (VsHost): the members of the automation model and shell
// interfaces that the wizards never call. The plain host does not have them. 029's `EMVSClient` and
// `EMVSEditorInterface` call `Documents`, `ItemOperations`, `MainWindow` and `GetObject` when the outside
// modeler calls back; the modeler is absent here (making its expert fails first), so they are not reached.
using System;

namespace VsHost
{
	public partial class HostDte : global::EnvDTE80.DTE2, global::EnvDTE.DTE, global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider
	{
		string global::EnvDTE80.DTE2.Name { get { throw new NotImplementedException(); } }
		string global::EnvDTE80.DTE2.FileName { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws here. Visual Studio returns its version string.
		/// </summary>
		string global::EnvDTE80.DTE2.Version { get { throw new NotImplementedException(); } }
		object global::EnvDTE80.DTE2.CommandBars { get { throw new NotImplementedException(); } }
		global::EnvDTE.Windows global::EnvDTE80.DTE2.Windows { get { throw new NotImplementedException(); } }
		global::EnvDTE.Events global::EnvDTE80.DTE2.Events { get { throw new NotImplementedException(); } }
		global::EnvDTE.AddIns global::EnvDTE80.DTE2.AddIns { get { throw new NotImplementedException(); } }
		global::EnvDTE.Window global::EnvDTE80.DTE2.MainWindow { get { throw new NotImplementedException(); } }
		global::EnvDTE.Window global::EnvDTE80.DTE2.ActiveWindow { get { throw new NotImplementedException(); } }
		global::EnvDTE.vsDisplay global::EnvDTE80.DTE2.DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.Commands global::EnvDTE80.DTE2.Commands { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws. Visual Studio returns the items currently selected in its windows.
		/// </summary>
		global::EnvDTE.SelectedItems global::EnvDTE80.DTE2.SelectedItems { get { throw new NotImplementedException(); } }
		string global::EnvDTE80.DTE2.CommandLineArguments { get { throw new NotImplementedException(); } }
		int global::EnvDTE80.DTE2.LocaleID { get { throw new NotImplementedException(); } }
		global::EnvDTE.WindowConfigurations global::EnvDTE80.DTE2.WindowConfigurations { get { throw new NotImplementedException(); } }
		global::EnvDTE.Documents global::EnvDTE80.DTE2.Documents { get { throw new NotImplementedException(); } }
		global::EnvDTE.Document global::EnvDTE80.DTE2.ActiveDocument { get { throw new NotImplementedException(); } }
		global::EnvDTE.Globals global::EnvDTE80.DTE2.Globals { get { throw new NotImplementedException(); } }
		global::EnvDTE.StatusBar global::EnvDTE80.DTE2.StatusBar { get { throw new NotImplementedException(); } }
		string global::EnvDTE80.DTE2.FullName { get { throw new NotImplementedException(); } }
		bool global::EnvDTE80.DTE2.UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.ObjectExtenders global::EnvDTE80.DTE2.ObjectExtenders { get { throw new NotImplementedException(); } }
		global::EnvDTE.Find global::EnvDTE80.DTE2.Find { get { throw new NotImplementedException(); } }
		global::EnvDTE.vsIDEMode global::EnvDTE80.DTE2.Mode { get { throw new NotImplementedException(); } }
		global::EnvDTE.ItemOperations global::EnvDTE80.DTE2.ItemOperations { get { throw new NotImplementedException(); } }
		global::EnvDTE.UndoContext global::EnvDTE80.DTE2.UndoContext { get { throw new NotImplementedException(); } }
		global::EnvDTE.Macros global::EnvDTE80.DTE2.Macros { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE80.DTE2.MacrosIDE { get { throw new NotImplementedException(); } }
		string global::EnvDTE80.DTE2.RegistryRoot { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE80.DTE2.Application { get { throw new NotImplementedException(); } }
		global::EnvDTE.ContextAttributes global::EnvDTE80.DTE2.ContextAttributes { get { throw new NotImplementedException(); } }
		global::EnvDTE.SourceControl global::EnvDTE80.DTE2.SourceControl { get { throw new NotImplementedException(); } }
		bool global::EnvDTE80.DTE2.SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.Debugger global::EnvDTE80.DTE2.Debugger { get { throw new NotImplementedException(); } }
		string global::EnvDTE80.DTE2.Edition { get { throw new NotImplementedException(); } }
		global::EnvDTE80.ToolWindows global::EnvDTE80.DTE2.ToolWindows { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Quit throws in this stub. In Visual Studio it closes the environment.
		/// </summary>
		void global::EnvDTE80.DTE2.Quit() { throw new NotImplementedException(); }
		/// <summary>
		/// This stub throws for every name. Visual Studio returns the automation object registered
		/// under that name.
		/// </summary>
		object global::EnvDTE80.DTE2.GetObject(string Name) { throw new NotImplementedException(); }
		global::EnvDTE.Properties global::EnvDTE80.DTE2.get_Properties(string Category, string Page) { throw new NotImplementedException(); }
		global::EnvDTE.Window global::EnvDTE80.DTE2.OpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		bool global::EnvDTE80.DTE2.get_IsOpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		void global::EnvDTE80.DTE2.ExecuteCommand(string CommandName, string CommandArgs) { throw new NotImplementedException(); }
		global::EnvDTE.wizardResult global::EnvDTE80.DTE2.LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotImplementedException(); }
		string global::EnvDTE80.DTE2.SatelliteDllPath(string Path, string Name) { throw new NotImplementedException(); }
		uint global::EnvDTE80.DTE2.GetThemeColor(global::EnvDTE80.vsThemeColors Element) { throw new NotImplementedException(); }
		string global::EnvDTE.DTE.Name { get { throw new NotImplementedException(); } }
		string global::EnvDTE.DTE.FileName { get { throw new NotImplementedException(); } }
		string global::EnvDTE.DTE.Version { get { throw new NotImplementedException(); } }
		object global::EnvDTE.DTE.CommandBars { get { throw new NotImplementedException(); } }
		global::EnvDTE.Windows global::EnvDTE.DTE.Windows { get { throw new NotImplementedException(); } }
		global::EnvDTE.Events global::EnvDTE.DTE.Events { get { throw new NotImplementedException(); } }
		global::EnvDTE.AddIns global::EnvDTE.DTE.AddIns { get { throw new NotImplementedException(); } }
		global::EnvDTE.Window global::EnvDTE.DTE.MainWindow { get { throw new NotImplementedException(); } }
		global::EnvDTE.Window global::EnvDTE.DTE.ActiveWindow { get { throw new NotImplementedException(); } }
		global::EnvDTE.vsDisplay global::EnvDTE.DTE.DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.Commands global::EnvDTE.DTE.Commands { get { throw new NotImplementedException(); } }
		global::EnvDTE.SelectedItems global::EnvDTE.DTE.SelectedItems { get { throw new NotImplementedException(); } }
		string global::EnvDTE.DTE.CommandLineArguments { get { throw new NotImplementedException(); } }
		int global::EnvDTE.DTE.LocaleID { get { throw new NotImplementedException(); } }
		global::EnvDTE.WindowConfigurations global::EnvDTE.DTE.WindowConfigurations { get { throw new NotImplementedException(); } }
		global::EnvDTE.Documents global::EnvDTE.DTE.Documents { get { throw new NotImplementedException(); } }
		global::EnvDTE.Document global::EnvDTE.DTE.ActiveDocument { get { throw new NotImplementedException(); } }
		global::EnvDTE.Globals global::EnvDTE.DTE.Globals { get { throw new NotImplementedException(); } }
		global::EnvDTE.StatusBar global::EnvDTE.DTE.StatusBar { get { throw new NotImplementedException(); } }
		string global::EnvDTE.DTE.FullName { get { throw new NotImplementedException(); } }
		bool global::EnvDTE.DTE.UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.ObjectExtenders global::EnvDTE.DTE.ObjectExtenders { get { throw new NotImplementedException(); } }
		global::EnvDTE.Find global::EnvDTE.DTE.Find { get { throw new NotImplementedException(); } }
		global::EnvDTE.vsIDEMode global::EnvDTE.DTE.Mode { get { throw new NotImplementedException(); } }
		global::EnvDTE.ItemOperations global::EnvDTE.DTE.ItemOperations { get { throw new NotImplementedException(); } }
		global::EnvDTE.UndoContext global::EnvDTE.DTE.UndoContext { get { throw new NotImplementedException(); } }
		global::EnvDTE.Macros global::EnvDTE.DTE.Macros { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.DTE.MacrosIDE { get { throw new NotImplementedException(); } }
		string global::EnvDTE.DTE.RegistryRoot { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.DTE.Application { get { throw new NotImplementedException(); } }
		global::EnvDTE.ContextAttributes global::EnvDTE.DTE.ContextAttributes { get { throw new NotImplementedException(); } }
		global::EnvDTE.SourceControl global::EnvDTE.DTE.SourceControl { get { throw new NotImplementedException(); } }
		bool global::EnvDTE.DTE.SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.Debugger global::EnvDTE.DTE.Debugger { get { throw new NotImplementedException(); } }
		string global::EnvDTE.DTE.Edition { get { throw new NotImplementedException(); } }
		void global::EnvDTE.DTE.Quit() { throw new NotImplementedException(); }
		object global::EnvDTE.DTE.GetObject(string Name) { throw new NotImplementedException(); }
		global::EnvDTE.Properties global::EnvDTE.DTE.get_Properties(string Category, string Page) { throw new NotImplementedException(); }
		global::EnvDTE.Window global::EnvDTE.DTE.OpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		bool global::EnvDTE.DTE.get_IsOpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		void global::EnvDTE.DTE.ExecuteCommand(string CommandName, string CommandArgs) { throw new NotImplementedException(); }
		global::EnvDTE.wizardResult global::EnvDTE.DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotImplementedException(); }
		string global::EnvDTE.DTE.SatelliteDllPath(string Path, string Name) { throw new NotImplementedException(); }
	}
	public partial class HostSolution : global::EnvDTE.Solution, global::Microsoft.VisualStudio.Shell.Interop.IVsSolution
	{
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { throw new NotImplementedException(); }
		global::EnvDTE.DTE global::EnvDTE._Solution.DTE { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE._Solution.Parent { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Count throws in this stub. Visual Studio gives the number of projects in the solution.
		/// </summary>
		int global::EnvDTE._Solution.Count { get { throw new NotImplementedException(); } }
		string global::EnvDTE._Solution.FileName { get { throw new NotImplementedException(); } }
		global::EnvDTE.Properties global::EnvDTE._Solution.Properties { get { throw new NotImplementedException(); } }
		bool global::EnvDTE._Solution.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		string global::EnvDTE._Solution.FullName { get { throw new NotImplementedException(); } }
		bool global::EnvDTE._Solution.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.Globals global::EnvDTE._Solution.Globals { get { throw new NotImplementedException(); } }
		global::EnvDTE.AddIns global::EnvDTE._Solution.AddIns { get { throw new NotImplementedException(); } }
		object global::EnvDTE._Solution.ExtenderNames { get { throw new NotImplementedException(); } }
		string global::EnvDTE._Solution.ExtenderCATID { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws. Visual Studio reports whether a solution is open.
		/// </summary>
		bool global::EnvDTE._Solution.IsOpen { get { throw new NotImplementedException(); } }
		global::EnvDTE.Projects global::EnvDTE._Solution.Projects { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::EnvDTE._Solution.Item(object index) { throw new NotImplementedException(); }
		global::System.Collections.IEnumerator global::EnvDTE._Solution.GetEnumerator() { throw new NotImplementedException(); }
		void global::EnvDTE._Solution.SaveAs(string FileName) { throw new NotImplementedException(); }
		global::EnvDTE.Project global::EnvDTE._Solution.AddFromFile(string FileName, bool Exclusive) { throw new NotImplementedException(); }
		void global::EnvDTE._Solution.Open(string FileName) { throw new NotImplementedException(); }
		void global::EnvDTE._Solution.Close(bool SaveFirst) { throw new NotImplementedException(); }
		void global::EnvDTE._Solution.Remove(global::EnvDTE.Project proj) { throw new NotImplementedException(); }
		string global::EnvDTE._Solution.get_TemplatePath(string ProjectType) { throw new NotImplementedException(); }
		object global::EnvDTE._Solution.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void global::EnvDTE._Solution.Create(string Destination, string Name) { throw new NotImplementedException(); }
		/// <summary>
		/// FindProjectItem throws in this stub. Visual Studio searches the solution's projects for
		/// the file and returns its item.
		/// </summary>
		global::EnvDTE.ProjectItem global::EnvDTE._Solution.FindProjectItem(string FileName) { throw new NotImplementedException(); }
		string global::EnvDTE._Solution.ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
		/// <summary>
		/// This stub creates nothing and returns E_NOTIMPL. Visual Studio creates or opens the
		/// project through its project factory.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.CreateProject(ref global::System.Guid rguidProjectType, string lpszMoniker, string lpszLocation, string lpszName, uint grfCreateFlags, ref global::System.Guid iidProject, out global::System.IntPtr ppProject) { ppProject = default(global::System.IntPtr); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GenerateUniqueProjectName(string lpszRoot, out string pbstrProjectName) { pbstrProjectName = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjectOfGuid(ref global::System.Guid rguidProjectID, out global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy ppHierarchy) { ppHierarchy = default(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetGuidOfProject(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, out global::System.Guid pguidProjectID) { pguidProjectID = default(global::System.Guid); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub fills every path with null and returns E_NOTIMPL. Visual Studio returns the
		/// solution folder, solution file and user options file.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetSolutionInfo(out string pbstrSolutionDirectory, out string pbstrSolutionFile, out string pbstrUserOptsFile) { pbstrSolutionDirectory = default(string); pbstrSolutionFile = default(string); pbstrUserOptsFile = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.AdviseSolutionEvents(global::Microsoft.VisualStudio.Shell.Interop.IVsSolutionEvents pSink, out uint pdwCookie) { pdwCookie = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.UnadviseSolutionEvents(uint dwCookie) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.SaveSolutionElement(uint grfSaveOpts, global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHier, uint docCookie) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.CloseSolutionElement(uint grfCloseOpts, global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHier, uint docCookie) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjectOfProjref(string pszProjref, out global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy ppHierarchy, out string pbstrUpdatedProjref, global::Microsoft.VisualStudio.Shell.Interop.VSUPDATEPROJREFREASON[] puprUpdateReason) { ppHierarchy = default(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy); pbstrUpdatedProjref = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjrefOfProject(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, out string pbstrProjref) { pbstrProjref = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjectInfoOfProjref(string pszProjref, int propid, out object pvar) { pvar = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.AddVirtualProject(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, uint grfAddVPFlags) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetItemOfProjref(string pszProjref, out global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy ppHierarchy, out uint pitemid, out string pbstrUpdatedProjref, global::Microsoft.VisualStudio.Shell.Interop.VSUPDATEPROJREFREASON[] puprUpdateReason) { ppHierarchy = default(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy); pitemid = default(uint); pbstrUpdatedProjref = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjrefOfItem(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, uint itemid, out string pbstrProjref) { pbstrProjref = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetItemInfoOfProjref(string pszProjref, int propid, out object pvar) { pvar = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetUniqueNameOfProject(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, out string pbstrUniqueName) { pbstrUniqueName = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProperty(int propid, out object pvar) { pvar = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.SetProperty(int propid, object var) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.OpenSolutionFile(uint grfOpenOpts, string pszFilename) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.QueryEditSolutionFile(out uint pdwEditResult) { pdwEditResult = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.CreateSolution(string lpszLocation, string lpszName, uint grfCreateFlags) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjectFactory(uint dwReserved, global::System.Guid[] pguidProjectType, string pszMkProject, out global::Microsoft.VisualStudio.Shell.Interop.IVsProjectFactory ppProjectFactory) { ppProjectFactory = default(global::Microsoft.VisualStudio.Shell.Interop.IVsProjectFactory); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjectTypeGuid(uint dwReserved, string pszMkProject, out global::System.Guid pguidProjectType) { pguidProjectType = default(global::System.Guid); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.OpenSolutionViaDlg(string pszStartDirectory, int fDefaultToAllProjectsFilter) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.AddVirtualProjectEx(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, uint grfAddVPFlags, ref global::System.Guid rguidProjectID) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.QueryRenameProject(global::Microsoft.VisualStudio.Shell.Interop.IVsProject pProject, string pszMkOldName, string pszMkNewName, uint dwReserved, out int pfRenameCanContinue) { pfRenameCanContinue = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.OnAfterRenameProject(global::Microsoft.VisualStudio.Shell.Interop.IVsProject pProject, string pszMkOldName, string pszMkNewName, uint dwReserved) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.RemoveVirtualProject(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, uint grfRemoveVPFlags) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.CreateNewProjectViaDlg(string pszExpand, string pszSelect, uint dwReserved) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetVirtualProjectFlags(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy pHierarchy, out uint pgrfAddVPFlags) { pgrfAddVPFlags = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GenerateNextDefaultProjectName(string pszBaseName, string pszLocation, out string pbstrProjectName) { pbstrProjectName = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.GetProjectFilesInSolution(uint grfGetOpts, uint cProjects, string[] rgbstrProjectNames, out uint pcProjectsFetched) { pcProjectsFetched = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsSolution.CanCreateNewProjectAtLocation(int fCreateNewSolution, string pszFullProjectFilePath, out int pfCanCreate) { pfCanCreate = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
	}
	public partial class HostSolutionBuild : global::EnvDTE.SolutionBuild
	{
		global::EnvDTE.DTE global::EnvDTE.SolutionBuild.DTE { get { throw new NotImplementedException(); } }
		global::EnvDTE.Solution global::EnvDTE.SolutionBuild.Parent { get { throw new NotImplementedException(); } }
		global::EnvDTE.SolutionConfiguration global::EnvDTE.SolutionBuild.ActiveConfiguration { get { throw new NotImplementedException(); } }
		global::EnvDTE.vsBuildState global::EnvDTE.SolutionBuild.BuildState { get { throw new NotImplementedException(); } }
		int global::EnvDTE.SolutionBuild.LastBuildInfo { get { throw new NotImplementedException(); } }
		global::EnvDTE.SolutionConfigurations global::EnvDTE.SolutionBuild.SolutionConfigurations { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Build throws in this stub. Visual Studio builds the active configuration and can wait
		/// for the build to end.
		/// </summary>
		void global::EnvDTE.SolutionBuild.Build(bool WaitForBuildToFinish) { throw new NotImplementedException(); }
		void global::EnvDTE.SolutionBuild.Debug() { throw new NotImplementedException(); }
		void global::EnvDTE.SolutionBuild.Deploy(bool WaitForDeployToFinish) { throw new NotImplementedException(); }
		void global::EnvDTE.SolutionBuild.Clean(bool WaitForCleanToFinish) { throw new NotImplementedException(); }
		void global::EnvDTE.SolutionBuild.Run() { throw new NotImplementedException(); }
		void global::EnvDTE.SolutionBuild.BuildProject(string SolutionConfiguration, string ProjectUniqueName, bool WaitForBuildToFinish) { throw new NotImplementedException(); }
	}
	public partial class HostBuildDependencies : global::EnvDTE.BuildDependencies
	{
		global::EnvDTE.DTE global::EnvDTE.BuildDependencies.DTE { get { throw new NotImplementedException(); } }
		global::EnvDTE.SolutionBuild global::EnvDTE.BuildDependencies.Parent { get { throw new NotImplementedException(); } }
		int global::EnvDTE.BuildDependencies.Count { get { throw new NotImplementedException(); } }
		global::System.Collections.IEnumerator global::EnvDTE.BuildDependencies.GetEnumerator() { throw new NotImplementedException(); }
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { throw new NotImplementedException(); }
	}
	public partial class HostBuildDependency : global::EnvDTE.BuildDependency
	{
		global::EnvDTE.DTE global::EnvDTE.BuildDependency.DTE { get { throw new NotImplementedException(); } }
		global::EnvDTE.BuildDependencies global::EnvDTE.BuildDependency.Collection { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::EnvDTE.BuildDependency.Project { get { throw new NotImplementedException(); } }
		object global::EnvDTE.BuildDependency.RequiredProjects { get { throw new NotImplementedException(); } }
		void global::EnvDTE.BuildDependency.RemoveProject(string ProjectUniqueName) { throw new NotImplementedException(); }
		void global::EnvDTE.BuildDependency.RemoveAllProjects() { throw new NotImplementedException(); }
	}
	public partial class HostProject : global::EnvDTE.Project, global::VSLangProj.VSProject, global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy
	{
		/// <summary>
		/// FileName throws in this stub, although FullName gives the project file's path. Visual
		/// Studio answers both.
		/// </summary>
		string global::EnvDTE.Project.FileName { get { throw new NotImplementedException(); } }
		bool global::EnvDTE.Project.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.Projects global::EnvDTE.Project.Collection { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.Project.DTE { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws. Visual Studio returns the project type's GUID as a string.
		/// </summary>
		string global::EnvDTE.Project.Kind { get { throw new NotImplementedException(); } }
		object global::EnvDTE.Project.ExtenderNames { get { throw new NotImplementedException(); } }
		string global::EnvDTE.Project.ExtenderCATID { get { throw new NotImplementedException(); } }
		bool global::EnvDTE.Project.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.ConfigurationManager global::EnvDTE.Project.ConfigurationManager { get { throw new NotImplementedException(); } }
		global::EnvDTE.Globals global::EnvDTE.Project.Globals { get { throw new NotImplementedException(); } }
		global::EnvDTE.ProjectItem global::EnvDTE.Project.ParentProjectItem { get { throw new NotImplementedException(); } }
		/// <summary>
		/// CodeModel throws in this stub. Visual Studio gives the project's code model.
		/// </summary>
		global::EnvDTE.CodeModel global::EnvDTE.Project.CodeModel { get { throw new NotImplementedException(); } }
		void global::EnvDTE.Project.SaveAs(string NewFileName) { throw new NotImplementedException(); }
		object global::EnvDTE.Project.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void global::EnvDTE.Project.Save(string FileName) { throw new NotImplementedException(); }
		void global::EnvDTE.Project.Delete() { throw new NotImplementedException(); }
		global::VSLangProj.BuildManager global::VSLangProj.VSProject.BuildManager { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::VSLangProj.VSProject.DTE { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::VSLangProj.VSProject.Project { get { throw new NotImplementedException(); } }
		global::EnvDTE.ProjectItem global::VSLangProj.VSProject.WebReferencesFolder { get { throw new NotImplementedException(); } }
		string global::VSLangProj.VSProject.TemplatePath { get { throw new NotImplementedException(); } }
		bool global::VSLangProj.VSProject.WorkOffline { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::VSLangProj.Imports global::VSLangProj.VSProject.Imports { get { throw new NotImplementedException(); } }
		global::VSLangProj.VSProjectEvents global::VSLangProj.VSProject.Events { get { throw new NotImplementedException(); } }
		global::EnvDTE.ProjectItem global::VSLangProj.VSProject.CreateWebReferencesFolder() { throw new NotImplementedException(); }
		global::EnvDTE.ProjectItem global::VSLangProj.VSProject.AddWebReference(string bstrUrl) { throw new NotImplementedException(); }
		/// <summary>
		/// Refresh throws in this stub. Visual Studio reloads the project's references and items.
		/// </summary>
		void global::VSLangProj.VSProject.Refresh() { throw new NotImplementedException(); }
		void global::VSLangProj.VSProject.CopyProject(string bstrDestFolder, string bstrDestUNCPath, global::VSLangProj.prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) { throw new NotImplementedException(); }
		void global::VSLangProj.VSProject.Exec(global::VSLangProj.prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) { pVarOut = default(object); throw new NotImplementedException(); }
		void global::VSLangProj.VSProject.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) { throw new NotImplementedException(); }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.SetSite(global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.GetSite(out global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider ppSP) { ppSP = default(global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.QueryClose(out int pfCanClose) { pfCanClose = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.Close() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.GetGuidProperty(uint itemid, int propid, out global::System.Guid pguid) { pguid = default(global::System.Guid); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.SetGuidProperty(uint itemid, int propid, ref global::System.Guid rguid) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.SetProperty(uint itemid, int propid, object var) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.GetNestedHierarchy(uint itemid, ref global::System.Guid iidHierarchyNested, out global::System.IntPtr ppHierarchyNested, out uint pitemidNested) { ppHierarchyNested = default(global::System.IntPtr); pitemidNested = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.GetCanonicalName(uint itemid, out string pbstrName) { pbstrName = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.ParseCanonicalName(string pszName, out uint pitemid) { pitemid = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.Unused0() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.AdviseHierarchyEvents(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchyEvents pEventSink, out uint pdwCookie) { pdwCookie = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.UnadviseHierarchyEvents(uint dwCookie) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.Unused1() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.Unused2() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.Unused3() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.Unused4() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.QueryStatusCommand(uint itemid, ref global::System.Guid pguidCmdGroup, uint cCmds, global::Microsoft.VisualStudio.OLE.Interop.OLECMD[] prgCmds, global::System.IntPtr pCmdText) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy.ExecCommand(uint itemid, ref global::System.Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, global::System.IntPtr pvaIn, global::System.IntPtr pvaOut) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.SetSite(global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.GetSite(out global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider ppSP) { ppSP = default(global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.QueryClose(out int pfCanClose) { pfCanClose = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.Close() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub returns E_NOTIMPL for every property. A Visual Studio hierarchy answers GUID
		/// properties such as the type of an item.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.GetGuidProperty(uint itemid, int propid, out global::System.Guid pguid) { pguid = default(global::System.Guid); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.SetGuidProperty(uint itemid, int propid, ref global::System.Guid rguid) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.SetProperty(uint itemid, int propid, object var) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.GetNestedHierarchy(uint itemid, ref global::System.Guid iidHierarchyNested, out global::System.IntPtr ppHierarchyNested, out uint pitemidNested) { ppHierarchyNested = default(global::System.IntPtr); pitemidNested = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub returns E_NOTIMPL and a null name. A Visual Studio hierarchy gives each item a
		/// unique name, usually its path.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.GetCanonicalName(uint itemid, out string pbstrName) { pbstrName = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.ParseCanonicalName(string pszName, out uint pitemid) { pitemid = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.Unused0() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub registers no sink and returns E_NOTIMPL. Visual Studio hierarchies report item
		/// changes to advised sinks.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.AdviseHierarchyEvents(global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchyEvents pEventSink, out uint pdwCookie) { pdwCookie = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.UnadviseHierarchyEvents(uint dwCookie) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.Unused1() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.Unused2() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.Unused3() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsHierarchy.Unused4() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
	}
	public partial class HostProjectItems : global::EnvDTE.ProjectItems
	{
		object global::EnvDTE.ProjectItems.Parent { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.ProjectItems.DTE { get { throw new NotImplementedException(); } }
		string global::EnvDTE.ProjectItems.Kind { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::EnvDTE.ProjectItems.ContainingProject { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws. Visual Studio copies the template into the folder and adds the new
		/// file to the project.
		/// </summary>
		global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFromTemplate(string FileName, string Name) { throw new NotImplementedException(); }
		global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFromDirectory(string Directory) { throw new NotImplementedException(); }
	}
	public partial class HostProjectItem : global::EnvDTE.ProjectItem
	{
		bool global::EnvDTE.ProjectItem.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.ProjectItems global::EnvDTE.ProjectItem.Collection { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.ProjectItem.DTE { get { throw new NotImplementedException(); } }
		string global::EnvDTE.ProjectItem.Kind { get { throw new NotImplementedException(); } }
		object global::EnvDTE.ProjectItem.Object { get { throw new NotImplementedException(); } }
		object global::EnvDTE.ProjectItem.ExtenderNames { get { throw new NotImplementedException(); } }
		string global::EnvDTE.ProjectItem.ExtenderCATID { get { throw new NotImplementedException(); } }
		bool global::EnvDTE.ProjectItem.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.ConfigurationManager global::EnvDTE.ProjectItem.ConfigurationManager { get { throw new NotImplementedException(); } }
		/// <summary>
		/// FileCodeModel throws in this stub. Visual Studio gives the code model of a source file.
		/// </summary>
		global::EnvDTE.FileCodeModel global::EnvDTE.ProjectItem.FileCodeModel { get { throw new NotImplementedException(); } }
		global::EnvDTE.Document global::EnvDTE.ProjectItem.Document { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::EnvDTE.ProjectItem.SubProject { get { throw new NotImplementedException(); } }
		bool global::EnvDTE.ProjectItem.SaveAs(string NewFileName) { throw new NotImplementedException(); }
		bool global::EnvDTE.ProjectItem.get_IsOpen(string ViewKind) { throw new NotImplementedException(); }
		global::EnvDTE.Window global::EnvDTE.ProjectItem.Open(string ViewKind) { throw new NotImplementedException(); }
		/// <summary>
		/// This stub throws. Visual Studio drops the item from the project and leaves the file on
		/// disk.
		/// </summary>
		void global::EnvDTE.ProjectItem.Remove() { throw new NotImplementedException(); }
		void global::EnvDTE.ProjectItem.ExpandView() { throw new NotImplementedException(); }
		object global::EnvDTE.ProjectItem.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void global::EnvDTE.ProjectItem.Save(string FileName) { throw new NotImplementedException(); }
		/// <summary>
		/// This stub throws, so nothing is deleted. Visual Studio removes the item and also deletes
		/// its file.
		/// </summary>
		void global::EnvDTE.ProjectItem.Delete() { throw new NotImplementedException(); }
	}
	public partial class HostProperties : global::EnvDTE.Properties
	{
		object global::EnvDTE.Properties.Application { get { throw new NotImplementedException(); } }
		object global::EnvDTE.Properties.Parent { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Count throws here, even though the properties are kept in a dictionary. Visual Studio
		/// gives the number of properties.
		/// </summary>
		int global::EnvDTE.Properties.Count { get { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.Properties.DTE { get { throw new NotImplementedException(); } }
	}
	public partial class HostProperty : global::EnvDTE.Property
	{
		short global::EnvDTE.Property.NumIndices { get { throw new NotImplementedException(); } }
		object global::EnvDTE.Property.Application { get { throw new NotImplementedException(); } }
		global::EnvDTE.Properties global::EnvDTE.Property.Parent { get { throw new NotImplementedException(); } }
		global::EnvDTE.Properties global::EnvDTE.Property.Collection { get { throw new NotImplementedException(); } }
		object global::EnvDTE.Property.Object { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		global::EnvDTE.DTE global::EnvDTE.Property.DTE { get { throw new NotImplementedException(); } }
		/// <summary>
		/// let_Value throws in this stub, while the Value setter stores the value. In Visual Studio
		/// both set the value.
		/// </summary>
		void global::EnvDTE.Property.let_Value(object lppvReturn) { throw new NotImplementedException(); }
		object global::EnvDTE.Property.get_IndexedValue(object Index1, object Index2, object Index3, object Index4) { throw new NotImplementedException(); }
		void global::EnvDTE.Property.set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object Val) { throw new NotImplementedException(); }
	}
	public partial class HostReferences : global::VSLangProj.References
	{
		global::EnvDTE.DTE global::VSLangProj.References.DTE { get { throw new NotImplementedException(); } }
		object global::VSLangProj.References.Parent { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::VSLangProj.References.ContainingProject { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Count throws here, even though the references are kept in a list. Visual Studio gives
		/// the number of references.
		/// </summary>
		int global::VSLangProj.References.Count { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws, so references are reached only by enumeration. Visual Studio looks a
		/// reference up by index or name.
		/// </summary>
		global::VSLangProj.Reference global::VSLangProj.References.Item(object index) { throw new NotImplementedException(); }
		global::VSLangProj.Reference global::VSLangProj.References.Find(string bstrIdentity) { throw new NotImplementedException(); }
		global::VSLangProj.Reference global::VSLangProj.References.AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) { throw new NotImplementedException(); }
	}
	public partial class HostReference : global::VSLangProj.Reference
	{
		global::EnvDTE.DTE global::VSLangProj.Reference.DTE { get { throw new NotImplementedException(); } }
		global::VSLangProj.References global::VSLangProj.Reference.Collection { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::VSLangProj.Reference.ContainingProject { get { throw new NotImplementedException(); } }
		global::VSLangProj.prjReferenceType global::VSLangProj.Reference.Type { get { throw new NotImplementedException(); } }
		/// <summary>
		/// This stub throws. Visual Studio gives the identity that tells one reference from
		/// another.
		/// </summary>
		string global::VSLangProj.Reference.Identity { get { throw new NotImplementedException(); } }
		string global::VSLangProj.Reference.Description { get { throw new NotImplementedException(); } }
		string global::VSLangProj.Reference.Culture { get { throw new NotImplementedException(); } }
		int global::VSLangProj.Reference.MajorVersion { get { throw new NotImplementedException(); } }
		int global::VSLangProj.Reference.MinorVersion { get { throw new NotImplementedException(); } }
		int global::VSLangProj.Reference.RevisionNumber { get { throw new NotImplementedException(); } }
		int global::VSLangProj.Reference.BuildNumber { get { throw new NotImplementedException(); } }
		bool global::VSLangProj.Reference.StrongName { get { throw new NotImplementedException(); } }
		global::EnvDTE.Project global::VSLangProj.Reference.SourceProject { get { throw new NotImplementedException(); } }
		object global::VSLangProj.Reference.ExtenderNames { get { throw new NotImplementedException(); } }
		string global::VSLangProj.Reference.ExtenderCATID { get { throw new NotImplementedException(); } }
		string global::VSLangProj.Reference.PublicKeyToken { get { throw new NotImplementedException(); } }
		string global::VSLangProj.Reference.Version { get { throw new NotImplementedException(); } }
		void global::VSLangProj.Reference.Remove() { throw new NotImplementedException(); }
		object global::VSLangProj.Reference.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
	}
	public partial class HostUIShell : global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell
	{
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetToolWindowEnum(out global::Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames ppenum) { ppenum = default(global::Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetDocumentWindowEnum(out global::Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames ppenum) { ppenum = default(global::Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.CreateToolWindow(uint grfCTW, uint dwToolWindowId, object punkTool, ref global::System.Guid rclsidTool, ref global::System.Guid rguidPersistenceSlot, ref global::System.Guid rguidAutoActivate, global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp, string pszCaption, int[] pfDefaultPosition, out global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame) { ppWindowFrame = default(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.CreateDocumentWindow(uint grfCDW, string pszMkDocument, global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy pUIH, uint itemid, global::System.IntPtr punkDocView, global::System.IntPtr punkDocData, ref global::System.Guid rguidEditorType, string pszPhysicalView, ref global::System.Guid rguidCmdUI, global::Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp, string pszOwnerCaption, string pszEditorCaption, int[] pfDefaultPosition, out global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame) { ppWindowFrame = default(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetErrorInfo(int hr, string pszDescription, uint dwReserved, string pszHelpKeyword, string pszSource) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub shows nothing and returns E_NOTIMPL. Visual Studio reports the error to the
		/// user.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.ReportErrorInfo(int hr) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetDialogOwnerHwnd(out global::System.IntPtr phwnd) { phwnd = default(global::System.IntPtr); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.EnableModeless(int fEnable) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SaveDocDataToFile(global::Microsoft.VisualStudio.Shell.Interop.VSSAVEFLAGS grfSave, object pPersistFile, string pszUntitledPath, out string pbstrDocumentNew, out int pfCanceled) { pbstrDocumentNew = default(string); pfCanceled = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetupToolbar(global::System.IntPtr hwnd, global::Microsoft.VisualStudio.Shell.Interop.IVsToolWindowToolbar ptwt, out global::Microsoft.VisualStudio.Shell.Interop.IVsToolWindowToolbarHost pptwth) { pptwth = default(global::Microsoft.VisualStudio.Shell.Interop.IVsToolWindowToolbarHost); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetForegroundWindow() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.TranslateAcceleratorAsACmd(global::Microsoft.VisualStudio.OLE.Interop.MSG[] pMsg) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.UpdateCommandUI(int fImmediateUpdate) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.UpdateDocDataIsDirtyFeedback(uint docCookie, int fDirty) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.RefreshPropertyBrowser(int dispid) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetWaitCursor() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.PostExecCommand(ref global::System.Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, ref object pvaIn) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.ShowContextMenu(uint dwCompRole, ref global::System.Guid rclsidActive, int nMenuId, global::Microsoft.VisualStudio.Shell.Interop.POINTS[] pos, global::Microsoft.VisualStudio.OLE.Interop.IOleCommandTarget pCmdTrgtActive) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub shows no box, sets the result to zero and returns E_NOTIMPL. Visual Studio
		/// shows the message and returns the button pressed.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.ShowMessageBox(uint dwCompRole, ref global::System.Guid rclsidComp, string pszTitle, string pszText, string pszHelpFile, uint dwHelpContextID, global::Microsoft.VisualStudio.Shell.Interop.OLEMSGBUTTON msgbtn, global::Microsoft.VisualStudio.Shell.Interop.OLEMSGDEFBUTTON msgdefbtn, global::Microsoft.VisualStudio.Shell.Interop.OLEMSGICON msgicon, int fSysAlert, out int pnResult) { pnResult = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetMRUComboText(ref global::System.Guid pguidCmdGroup, uint dwCmdID, string lpszText, int fAddToList) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetToolbarVisibleInFullScreen(global::System.Guid[] pguidCmdGroup, uint dwToolbarId, int fVisibleInFullScreen) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.FindToolWindowEx(uint grfFTW, ref global::System.Guid rguidPersistenceSlot, uint dwToolWinId, out global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame) { ppWindowFrame = default(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub returns null and E_NOTIMPL. Visual Studio gives the application's name.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetAppName(out string pbstrAppName) { pbstrAppName = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetVSSysColor(global::Microsoft.VisualStudio.Shell.Interop.VSSYSCOLOR dwSysColIndex, out uint pdwRGBval) { pdwRGBval = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.SetMRUComboTextW(global::System.Guid[] pguidCmdGroup, uint dwCmdID, string pwszText, int fAddToList) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.PostSetFocusMenuCommand(ref global::System.Guid pguidCmdGroup, uint nCmdID) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetCurrentBFNavigationItem(out global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) { ppWindowFrame = default(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame); pbstrData = default(string); ppunk = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.AddNewBFNavigationItem(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame pWindowFrame, string bstrData, object punk, int fReplaceCurrent) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.OnModeChange(global::Microsoft.VisualStudio.Shell.Interop.DBGMODE dbgmodeNew) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetErrorInfo(out string pbstrErrText) { pbstrErrText = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetOpenFileNameViaDlg(global::Microsoft.VisualStudio.Shell.Interop.VSOPENFILENAMEW[] pOpenFileName) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetSaveFileNameViaDlg(global::Microsoft.VisualStudio.Shell.Interop.VSSAVEFILENAMEW[] pSaveFileName) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetDirectoryViaBrowseDlg(global::Microsoft.VisualStudio.Shell.Interop.VSBROWSEINFOW[] pBrowse) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.CenterDialogOnWindow(global::System.IntPtr hwndDialog, global::System.IntPtr hwndParent) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetPreviousBFNavigationItem(out global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) { ppWindowFrame = default(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame); pbstrData = default(string); ppunk = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetNextBFNavigationItem(out global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) { ppWindowFrame = default(global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame); pbstrData = default(string); ppunk = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.GetURLViaDlg(string pszDlgTitle, string pszStaticLabel, string pszHelpTopic, out string pbstrURL) { pbstrURL = default(string); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.RemoveAdjacentBFNavigationItem(global::Microsoft.VisualStudio.Shell.Interop.RemoveBFDirection rdDir) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIShell.RemoveCurrentNavigationDupes(global::Microsoft.VisualStudio.Shell.Interop.RemoveBFDirection rdDir) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
	}
	public partial class HostWindowFrame : global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame
	{
		/// <summary>
		/// Show returns E_NOTIMPL and no window appears. In Visual Studio it shows and activates
		/// the frame.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.Show() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.Hide() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.IsVisible() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.ShowNoActivate() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.CloseFrame(uint grfSaveOptions) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.SetFramePos(global::Microsoft.VisualStudio.Shell.Interop.VSSETFRAMEPOS dwSFP, ref global::System.Guid rguidRelativeTo, int x, int y, int cx, int cy) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.GetFramePos(global::Microsoft.VisualStudio.Shell.Interop.VSSETFRAMEPOS[] pdwSFP, out global::System.Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy) { pguidRelativeTo = default(global::System.Guid); px = default(int); py = default(int); pcx = default(int); pcy = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.SetProperty(int propid, object var) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.GetGuidProperty(int propid, out global::System.Guid pguid) { pguid = default(global::System.Guid); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.SetGuidProperty(int propid, ref global::System.Guid rguid) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.QueryViewInterface(ref global::System.Guid riid, out global::System.IntPtr ppv) { ppv = default(global::System.IntPtr); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame.IsOnScreen(out int pfOnScreen) { pfOnScreen = default(int); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
	}
	public partial class HostHierarchyWindow : global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow
	{
		/// <summary>
		/// This stub sets the output to null and returns E_NOTIMPL. Visual Studio initializes the
		/// hierarchy window with the given hierarchy.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.Init(global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy pUIH, uint grfUIHWF, out object ppunkOut) { ppunkOut = default(object); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.AddUIHierarchy(global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy pUIH, uint grfAddOptions) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.RemoveUIHierarchy(global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy pUIH) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.SetWindowHelpTopic(string lpszHelpFile, uint dwContext) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.GetItemState(global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy pHier, uint itemid, uint dwStateMask, out uint pdwState) { pdwState = default(uint); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.FindCommonSelectedHierarchy(uint grfOpt, out global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy lppCommonUIH) { lppCommonUIH = default(global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.SetCursor(global::System.IntPtr hNewCursor, out global::System.IntPtr phOldCursor) { phOldCursor = default(global::System.IntPtr); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchyWindow.GetCurrentSelection(out global::System.IntPtr ppHier, out uint pitemid, out global::Microsoft.VisualStudio.Shell.Interop.IVsMultiItemSelect ppMIS) { ppHier = default(global::System.IntPtr); pitemid = default(uint); ppMIS = default(global::Microsoft.VisualStudio.Shell.Interop.IVsMultiItemSelect); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
	}
	public partial class HostEnumHierarchies : global::Microsoft.VisualStudio.Shell.Interop.IEnumHierarchies
	{
		int global::Microsoft.VisualStudio.Shell.Interop.IEnumHierarchies.Skip(uint celt) { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		/// <summary>
		/// This stub returns E_NOTIMPL. Visual Studio enumerators restart from the first hierarchy.
		/// </summary>
		int global::Microsoft.VisualStudio.Shell.Interop.IEnumHierarchies.Reset() { return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
		int global::Microsoft.VisualStudio.Shell.Interop.IEnumHierarchies.Clone(out global::Microsoft.VisualStudio.Shell.Interop.IEnumHierarchies ppenum) { ppenum = default(global::Microsoft.VisualStudio.Shell.Interop.IEnumHierarchies); return global::Microsoft.VisualStudio.VSConstants.E_NOTIMPL; }
	}
}
