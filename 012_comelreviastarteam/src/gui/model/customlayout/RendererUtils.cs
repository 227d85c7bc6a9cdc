/*
 * Finds and parses the custom layout for an item's type. The private helpers run in order: locate
 * the Projects folder of the extensions project, refresh that folder's file list, pick the layout
 * file by name, then name the cache copy from the MD5. Each lookup step can end the search with
 * null.
 */
using System;
namespace com.elrevia.starteam.gui.model.customlayout
{
    public class RendererUtils
    {
        private const string USER_HOME = "user.home";
        private const string CACHE_DIR_NAME = ".stformcache";
        private const string XML_EXTENSION = ".xml";
        private const string TEMPLATE_NAME = "template";
        private const string LAYOUT_EXTENSION = ".Layout.xml";
        public const string EXTENSIONS_PROJECT_NAME = "StarFlow Extensions";
        public const string PROJECTS_FOLDER_NAME = "Projects";
        
        /// <summary>
        /// The custom layout of the item's type: the type's layout file in the extensions
        /// project, kept in a cache folder under the user's home by its MD5 and read from there.
        /// Null when the server has no such project or layout.
        /// </summary>
        public static ElementInfo findRendererInfo(com.quavavio.starteam.Item item)
        {
            // getExtensionsProjectsFolder returns null when the server lacks the product code, the
            // project or its Projects folder.
            com.quavavio.starteam.Folder folder = getExtensionsProjectsFolder(item.getServer());
            if (folder == null)
                return null;
            refreshFolder(folder);
            com.quavavio.starteam.File layout = locateLayoutFile(folder, item.getType());
            if (layout == null)
                return null;
            // The cache file name depends only on the MD5. A changed layout gets a new file, while
            // an unchanged one is read from disk with no checkout, since checkout runs only when
            // that name does not exist yet.
            java.io.File dir = new java.io.File(java.lang.System.getProperty(USER_HOME), CACHE_DIR_NAME);
            dir.mkdirs();
            java.io.File cached = new java.io.File(dir, fileName(layout.getMD5()));
            if (!cached.exists())
                layout.checkoutTo(cached, com.quavavio.starteam.Item.LockType.UNLOCKED, false, false, false);
            return new DialogRuntimeInfo(cached).getLayoutInfo();
        }

        private static com.quavavio.starteam.Folder getExtensionsProjectsFolder(com.quavavio.starteam.Server server)
        {
            // hasProductCode(40) gates the lookup; without it, no projects are searched.
            if (!server.hasProductCode(40))
                return null;
            com.quavavio.starteam.Project[] prjs = server.getProjects();
            com.quavavio.starteam.Project prj = null;
            int i;
            // Takes the first project whose name equals the constant exactly, case included.
            for (i = 0; i < prjs.Length; i++)
            {
                if (prjs[i].getName().Equals(EXTENSIONS_PROJECT_NAME))
                {
                    prj = prjs[i];
                    break;
                }
            }
            if (prj == null)
                return null;
            com.quavavio.starteam.View prjView = prj.getDefaultView();
            com.quavavio.starteam.Folder rootFolder = prjView.getRootFolder();
            com.quavavio.starteam.Folder projectsFolder = null;
            com.quavavio.starteam.Folder[] rootFolders = rootFolder.getSubFolders();
            // Only the default view's root subfolders are searched, one level deep, again by exact
            // name.
            for (i = 0; i < rootFolders.Length; i++)
            {
                if (rootFolders[i].getName().Equals(PROJECTS_FOLDER_NAME))
                {
                    projectsFolder = rootFolders[i];
                    break;
                }
            }
            if (projectsFolder == null)
                return null;
            return projectsFolder;
        }
        
        private static void  refreshFolder(com.quavavio.starteam.Folder f)
        {
            // Discarding the loaded file items first means populateNow loads the file list afresh
            // instead of keeping what was there.
            string fileClass = f.getServer().getTypeNames().FILE;
            // First, discard any items that we might already have
            f.discardItems(fileClass, 0);
            // Then populate immediately
            f.populateNow(fileClass, (string[]) null, 0);
        }
        
        private static com.quavavio.starteam.File locateLayoutFile(com.quavavio.starteam.Folder folder, com.quavavio.starteam.Type type)
        {
            com.quavavio.starteam.Item[] files = folder.getItems(folder.getServer().getTypeNames().FILE);
            com.quavavio.starteam.File found = null;
            // The match ignores case, so a type named Task matches task.layout.xml or
            // TASK.LAYOUT.XML. The first match in the folder's item order wins.
            string expected = type.getName() + LAYOUT_EXTENSION;
            for (int i = 0; i < files.Length; i++)
            {
                com.quavavio.starteam.File f = (com.quavavio.starteam.File) files[i];
                string name = f.getName();
                if (name.ToLower().Equals(expected.ToLower()))
                {
                    found = f;
                    break;
                }
            }
            return found;
        }
        
        private static bool sameBytes(sbyte[] a, sbyte[] b)
        {
            // Two nulls are "equal"
            if (a == null && b == null)
                return true;
            // One null is not
            if (a == null || b == null)
                return false;
            // A differing length is not equal
            if (a.Length != b.Length)
                return false;
            // Same length - check each element
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }
        
        private static string fileName(sbyte[] data)
        {
            // Each byte is masked to 0 to 255 and written as two lowercase hex digits, with a
            // leading zero below 16. Bytes {-1, 10} give "ff0a.xml", and a 16-byte MD5 gives a
            // 32-character name before the extension.
            java.lang.StringBuffer name = new java.lang.StringBuffer();
            for (int i = 0; i < data.Length; i++)
            {
                int val = data[i] & 0xff;
                if (val < 16)
                    name.append('0');
                name.append(java.lang.Integer.toHexString(val).ToLower());
            }
            name.append(XML_EXTENSION);
            return name.ToString();
        }
    }
} // package com.elrevia.starteam.gui.model.customlayout
