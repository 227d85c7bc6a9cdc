/*
 * Static helpers that create StarTeam folders and scan local directories. createNewFolder turns a
 * given working folder into a path relative to the parent's path, builds the Folder and its
 * subfolders from a NodeDescription tree, then calls update. getDisplayableFolderTree walks a
 * local directory into that same kind of NodeDescription tree, skipping ".sbas" directories and
 * any directory whose canonical path was already seen, while reporting progress to an optional
 * OperationControl. Together these let a directory tree on disk be shown and then created as
 * folders.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using java.util;
	using java.io;
	using com.elrevia.starteam.gui.model.action;
	
	public class FolderModel {
		
		// Some constants
		/// <summary> An empty string.</summary>
		public const System.String EMPTY_STRING = "";
		
		/// <summary>
		/// A Java system property key, looked up at run time to get the platform's path separator.
		/// It is not the separator itself.
		/// </summary>
		private const System.String FILE_SEPARATOR = "file.separator";
		private const System.String DOT_DOT_STRING = "..";
		private const System.String SBAS_FOLDER = ".sbas";
		
		/// <summary> Default constructor.</summary>
		public FolderModel() {
		}
		
		/// <summary> Create a new StarTeam folder.</summary>
		public static com.quavavio.starteam.Folder createNewFolder(com.quavavio.starteam.Folder parent, System.String name, System.String desc, System.String workingFolder, com.elrevia.starteam.gui.model.NodeDescription folders) {
			// A null parent means no folder is created and the result is null.
			if (parent != null) {
				
				// make the working dir a relative path
				if (StringImpl.equals(StringImpl.trim(workingFolder), EMPTY_STRING)) {
					// A blank working folder falls back to the folder name, which is relative to
					// the parent.
					workingFolder = name;
				}
				else if (StringImpl.startsWith(StringImpl.trim(workingFolder), parent.getPath())
						&& ((StringImpl.length(StringImpl.trim(workingFolder)) == StringImpl.length(parent.getPath()))
							|| StringImpl.startsWith(StringImpl.substring(StringImpl.trim(workingFolder), StringImpl.length(parent.getPath())), java.lang.System.getProperty(FILE_SEPARATOR)))) {
					// When the working folder equals the parent path exactly, it is left
					// unchanged. Otherwise the parent path and one separator are stripped: with
					// parent "C:\w\p", "C:\w\p\src" becomes "src".
					if (StringImpl.length(StringImpl.trim(workingFolder)) != StringImpl.length(parent.getPath())) {
						workingFolder = StringImpl.substring(workingFolder, StringImpl.length(parent.getPath()) + 1);
					}
				}
				else {
					// The path is outside the parent, so this counts leading segments the two
					// paths share. With parent "C:\w\p" and working "C:\w\o\s", C: and w match
					// (count 2), then p and o differ. That gives one ".." and the result "..\o\s".
					System.String separator = java.lang.System.getProperty(FILE_SEPARATOR);
					
					java.util.StringTokenizer working = new java.util.StringTokenizer(workingFolder, separator);
					java.util.StringTokenizer parentFolders = new java.util.StringTokenizer(parent.getPath(), separator);
					
					int parentCount = parentFolders.countTokens();
					int count = 0;
					bool isRelative = true;
					
					// count the matching folders
					System.String wDir = EMPTY_STRING;
					while (parentFolders.hasMoreTokens()) {
						System.String parentDir = parentFolders.nextToken();
						if (working.hasMoreTokens()) {
							wDir = working.nextToken();
							if (StringImpl.equals(parentDir, wDir)) {
								count++;
							}
							else {
								// makes no sense to use a relative working dir
								break;
							}
						}
						else {
							// The working path ran out before the parent path did, so the last
							// token read matched and must not be appended. For example, "C:\w"
							// under parent "C:\w\p" becomes "..\", with a trailing separator.
							isRelative = false;
							break;
						}
					}
					
					// With no shared leading segment, such as a different drive, the working
					// folder is kept as given.
					if (count >= 1) {
						System.String result = EMPTY_STRING;
						
						// append relative parent folder markers if needed
						for (int i = 0; i < (parentCount - count); i++) result = result + DOT_DOT_STRING + separator;
						
						// don't include the common folder name if the path is the same (i.e. relative path == name)
						if (isRelative) {
							result = result + wDir;
							if (working.hasMoreTokens()) result = result + separator;
						}
						
						// append relative dirs
						while (working.hasMoreTokens()) {
							result = result + working.nextToken();
							if (working.hasMoreTokens()) result = result + separator;
						}
						
						workingFolder = result;
					}
				}
				
				com.quavavio.starteam.Folder b = new com.quavavio.starteam.Folder(parent, name, workingFolder);
				b.setDescription(desc);
				
				// The subfolders are constructed under the new folder before update is called on
				// it.
				if (folders != null)
					com.elrevia.starteam.gui.model.FolderModel.buildDerivedFolders(folders, b);
				
				b.update();
				return b;
			}
			return null;
		}
		
		/// <summary>
		/// Creates one Folder per child, depth first, using the child's ToString for both its name
		/// and its working folder.
		/// </summary>
		public static void  buildDerivedFolders(com.elrevia.starteam.gui.model.NodeDescription folders, com.quavavio.starteam.Folder parent) {
			for (int i = 0; i < folders.getChildCount(); i++) {
				System.String name = folders.getChildAt(i).ToString();
				com.quavavio.starteam.Folder newFolder = new com.quavavio.starteam.Folder(parent, name, name);
				com.elrevia.starteam.gui.model.FolderModel.buildDerivedFolders(folders.getChildAt(i), newFolder);
			}
		}
		
		/// <summary> Recursive method for gathering a NodeDescription containing a tree of
		/// potentially derived folders based on a root directory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static com.elrevia.starteam.gui.model.NodeDescription getDisplayableFolderTree(java.io.File dir, com.elrevia.starteam.gui.model.action.OperationControl meter) {
			// A blank name, which java.io.File gives for a filesystem root, returns null before
			// the meter is started.
			if (StringImpl.equals(StringImpl.trim(dir.getName()), EMPTY_STRING))
				return null;
			
			if (meter != null)
				meter.start(null, -1, null);
			
			// Canonical paths already visited, so a directory reached twice through links is added
			// only once and the recursion cannot loop.
			java.util.Hashtable paths = new java.util.Hashtable();
			com.elrevia.starteam.gui.model.NodeDescription root = null;
			if (com.elrevia.starteam.gui.model.FolderModel.validDirectory(dir)) {
				if (meter != null)
					meter.next(dir.getPath());
				
				root = new com.elrevia.starteam.gui.model.NodeDescription(null, dir.getName(), dir);
				
				paths.put(dir.getCanonicalPath(), dir);
				com.elrevia.starteam.gui.model.FolderModel.buildDerivedNodes(root, dir, paths, meter);
			}
			else
				root = new com.elrevia.starteam.gui.model.NodeDescription(null, dir.getName(), dir);
			
			// done is also reached after a cancel, so the caller gets the partial tree built so
			// far.
			if (meter != null)
				meter.done();
			
			return root;
		}
		
		/// <summary> Helper method to recursively build a derived folder NodeDescription based on a directory</summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static void  buildDerivedNodes(com.elrevia.starteam.gui.model.NodeDescription parent, java.io.File dir, java.util.Hashtable paths, com.elrevia.starteam.gui.model.action.OperationControl meter) {
			// list returns null for unreadable or non-directory paths, and then no children are
			// added. getCanonicalPath may throw IOException, which propagates.
			System.String[] dirs = dir.list();
			if (dirs != null) {
				for (int i = 0; i < dirs.Length; i++) {
					// The cancel flag is checked before each entry at every level, so a cancel
					// stops the whole walk quickly.
					if ((meter != null) && meter.isCanceled())
						return ;
					
					java.io.File derivedDir = new java.io.File(dir, dirs[i]);
					if (com.elrevia.starteam.gui.model.FolderModel.validDirectory(derivedDir) && (!paths.containsKey(derivedDir.getCanonicalPath()))) {
						if (meter != null)
							meter.next(derivedDir.getPath());
						
						com.elrevia.starteam.gui.model.NodeDescription node = new com.elrevia.starteam.gui.model.NodeDescription(parent, derivedDir.getName(), derivedDir);
						parent.addChild(node);
						
						paths.put(derivedDir.getCanonicalPath(), derivedDir);
						com.elrevia.starteam.gui.model.FolderModel.buildDerivedNodes(node, derivedDir, paths, meter);
					}
				}
			}
		}
		
		/// <summary> Helper method to determine if a directory is valid for deriving a folder from.
		/// Valid directories are existing, directories, not the .sbas (metadata) directory.
		/// </summary>
		public static bool validDirectory(java.io.File dir) {
			// The name is lowercased first, so ".SBAS" is excluded as well.
			return (dir.exists() && dir.isDirectory() && (!StringImpl.equals(StringImpl.toLowerCase(dir.getName()), SBAS_FOLDER)));
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
