using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using com.elrevia.starteam.gui.view;

namespace com.elrevia.starteam.gui
{
    // what this class basically does is cache all of the built in
    // images that we use for Icons.  It does this transparently for
    // the caller.
    public class IconCache
    {
        private IconCache()
        {
        }

        public static Image getIcon(IconInfo info)
        {
            if (info == null)
            {
                return null;
            }
            // Vectors are cached under the resource name only. The first request decides whether a
            // name is stored as one image (index -1) or as a strip split into parts.
            java.util.Vector icons = ((java.util.Vector)(m_icons[info.getName()]));
            if (icons == null)
            {
                icons = IconCache.cacheIcons(info);
            }

            if (icons == null)
            {
                return null;
            }

            int idx = info.getIndex();
            // Index -1 means the whole image, which is element 0.
            if (idx == -1)
            {
                return (Image)icons.elementAt(0);
            }

            // An index outside the cached list returns null rather than throwing.
            if ((idx < 0) || (idx >= icons.size()))
            {
                return null;
            }

            return (Image)icons.elementAt(info.getIndex());
        }

        private static java.util.Vector cacheIcons(IconInfo info)
        {
            Bitmap img = IconCache.createIcon(info.getName());

            if (img != null)
            {
                java.util.Vector icons = new java.util.Vector();

                if (info.getIndex() == -1)
                {
                    icons.addElement(img);
                }
                else
                {
                    // AddStrip splits the bitmap into images of the ImageList size, 16x16 by
                    // default. For example, a 64x16 strip gives 4 icons.
                    ImageList icl = new ImageList();
                    icl.Images.AddStrip(img);
                    for (int ix = 0; (ix < icl.Images.Count); ix++)
                    {
                        icons.addElement(icl.Images[ix]);
                    }
                }

                // A missing resource is not cached, so every later request for that name tries the
                // load again.
                m_icons[info.getName()] = icons;
                return icons;
            }
            return null;
        }

        /// <summary>
        /// Uses the DLL reflector to instantiate the images.
        /// We do not call this ourselves since we'd like all
        /// requests to be "cached", so it's private.
        /// </summary>
        private static Bitmap createIcon(string name)
        {
            Assembly ass = m_singleton.GetType().Assembly;
            // The resource is looked up as "images." + name, in the namespace scope of IconCache.
            System.IO.Stream stream = ass.GetManifestResourceStream(m_singleton.GetType(), ("images." + name));
            if (stream == null)
            {
                return null;
            }
            return new Bitmap(stream);
        }

        private static IconCache m_singleton = null;

        private static Hashtable m_icons = null;

        static IconCache()
        {
            // Created once per process. The Hashtable is not synchronised, so concurrent first
            // loads could race.
            IconCache.m_singleton = new IconCache();
            IconCache.m_icons = new Hashtable();
        }
    }
}
