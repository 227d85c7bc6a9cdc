/*
 * Builds plain-text diagnostic reports in memory. createBugReport describes an exception, using
 * the detailed fields of a ServerException when given one. It then appends the stack trace and the
 * output of getSystemInfo, which lists memory figures, the thread tree, all system properties and
 * each classpath entry. printThreads climbs to the top thread group, and printGroup recurses down
 * from there, indenting deeper levels. Each report is written to a StringWriter through a
 * PrintWriter and returned as one string.
 */
using java.lang;
using java.util;
using java.io;
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.util {
    public class Diagnostics {
        private Diagnostics() {
            // Static class
        }


        public static string createBugReport(Throwable err) {
            StringWriter memoryWriter = new StringWriter();
            PrintWriter writer = new PrintWriter(memoryWriter);

            // A ServerException is reported by its class name, source, code, log state, auxiliary
            // key-value data and message, not by the generic class name and getMessage text.
            if (err is com.quavavio.starteam.ServerException) {
                com.quavavio.starteam.ServerException se = (com.quavavio.starteam.ServerException)err;
                writer.println("Server Exception Message:");
                writer.println("=========================");
                writer.println("ClassName: " + se.getClassName());
                writer.println("ErrorSource: " + se.getErrorSource());
                writer.println("Code: " + se.getErrorCode());
                writer.println(new StringBuffer().append("Logged: ").append(se.isLogged()).ToString());
                // The log entry and log time are printed only when the exception reports that it
                // was logged.
                if (se.isLogged()) {
                    writer.println("Log Entry: " + se.getLogEntry());
                    writer.println("Log time: " + se.getTimeLogged().ToString());
                }

                String[] keys = se.getAuxKeys();
                // The auxiliary section is written only when there is at least one key. Each key
                // is followed by its value on its own line, then a blank line.
                if (keys.Length > 0) {
                    writer.println("Auxliary Data: ");
                    for (int i = 0; i < keys.Length; i++) {
                        String s = keys[i];
                        writer.println(s + ": ");
                        writer.println(se.getAuxData(s).ToString());
                        writer.println("");
                    }
                }
                writer.println("Message: " + se.getErrorMessage());
            }
            else {
                writer.println("Exception Class: " + ObjectImpl.getClass(err).getName());
                writer.println("================");
                writer.println("");
                writer.println("Exception Message:");
                writer.println("==================");
                writer.println(err.getMessage());
            }

            writer.println("");
            writer.println("Stack Trace:");
            writer.println("============");
            // The stack trace goes to the same writer, placing it between the message section and
            // the system info.
            err.printStackTrace(writer);
            writer.println("");

            writer.print(getSystemInfo());

            return memoryWriter.ToString();
        }


        public static string getSystemInfo() {
            StringWriter memoryWriter = new StringWriter();
            PrintWriter writer = new PrintWriter(memoryWriter);

            writer.println("Memory:");
            writer.println("======");
            // The figures are the runtime's free and total memory in bytes at the moment of the
            // call.
            writer.println("Free memory : " + Runtime.getRuntime().freeMemory());
            writer.println("Total memory: " + Runtime.getRuntime().totalMemory());
            writer.println("");

            writer.println("Threads:");
            writer.println("=======");
            printThreads(writer);
            writer.println("");

            writer.println("System Properties:");
            writer.println("==================");
            Properties p = java.lang.System.getProperties();
            Enumeration e = p.propertyNames();
            while (e.hasMoreElements()) {
                String s = (String)e.nextElement();
                String v = p.getProperty(s);
                writer.print(s);
                writer.print(": ");
                // The line separator's characters are unprintable, so they are shown as hex codes,
                // e.g. "\r\n" as [0xd,0xa].
                if (s.Equals("line.separator")) {
                    writer.println(asHex(v));
                }
                else {
                    writer.println(v);
                }
            }

            // The classpath breakdown appears only when both the class path and path separator
            // properties exist.
            String cp = p.getProperty("java.class.path");
            if (cp != null) {
                String ps = p.getProperty("path.separator");
                if (ps != null) {
                    writer.println("");
                    writer.println("CLASSPATH details:");
                    writer.println("==================");
                    printClassPath(cp, ps, writer);
                }
            }

            writer.close();

            return memoryWriter.ToString();
        }

        private static String asHex(String arg) {
            StringBuffer buf = new StringBuffer();
            buf.append("[");
            for (int i = 0; i < arg.Length; i++) {
                if (i != 0)
                    buf.append(",");

                buf.append("0x");
                buf.append(Integer.toHexString(arg[i]));
            }
            buf.append("]");

            return buf.ToString();
        }

        private static void printClassPath(String path, String sep, PrintWriter writer) {
            // StringTokenizer skips empty tokens, so doubled separators produce no blank entries.
            StringTokenizer t = new StringTokenizer(path, sep);
            while (t.hasMoreTokens()) {
                String entry = t.nextToken();
                printClassPathEntry(entry, writer);
            }
        }


        private static void printClassPathEntry(String entry, PrintWriter writer) {
            File f = new File(entry);
            if (f.exists()) {
                if (f.isDirectory()) {
                    writer.println(entry + " : directory");
                }
                else {
                    // If computing the digest throws an IOException, the entry is still listed,
                    // with its md5 shown as unknown.
                    String sMD5 = "unknown";
                    try {
                        MD5 md5 = new MD5();
                        md5.computeFileMD5(f);
                        sMD5 = md5.ToString();
                    }
                    catch (IOException) {
                        // Just continue
                    }
                    writer.println(entry + " : size=" + f.length() + ", time=[" + new Date(f.lastModified()) + "], md5=" + sMD5);
                }
            }
            else {
                writer.println(entry + " : does not exist");
            }
        }

        private static void printThreads(PrintWriter out_Renamed) {
            Thread current = Thread.currentThread();
            ThreadGroup root = current.getThreadGroup();
            // Follows getParent until it returns null, so printing starts at the topmost thread
            // group and covers every group beneath it.
            while (root != null) {
                //
                // Set root to parent.
                //
                if (root.getParent() != null) {
                    root = root.getParent();
                    continue;
                }
                else {
                    break;
                }
            }


            printGroup(root, out_Renamed, 0);
        }


        private static void printGroup(ThreadGroup group, PrintWriter out_Renamed, int indent) {
            ThreadGroup[] group_array;
            // Counting and enumeration happen under the group's lock. The recursion into child
            // groups runs after the lock is released, so only one group is locked at a time.
            lock (group) {

                //
                // Indent prefix
                //
                for (int i = 0; i < indent; i++) {
                    out_Renamed.print(" ");
                }

                out_Renamed.println(group);

                //
                // Bump the indent
                //
                indent += 4;

                //
                // Print the threads
                //

                int n_thread = group.activeCount();
                Thread[] thread_array = new Thread[n_thread];
                // activeCount is only an estimate, so enumerate may fill fewer slots than were
                // allocated; the null check below skips the empty ones. Passing false limits
                // enumeration to this group's own threads, since subgroups are handled by the
                // recursion.
                group.enumerate(thread_array, false);

                for (int i = 0; i < n_thread; i++) {
                    Thread thread = thread_array[i];

                    if (thread != null) {
                        for (int j = 0; j < indent; j++) {
                            out_Renamed.print(" ");
                        }

                        out_Renamed.println(thread);
                    }
                }

                //
                // List all our child groups
                //

                int n_group = group.activeGroupCount();
                group_array = new ThreadGroup[n_group];
                // Again non-recursive: each child group prints its own subtree through the
                // recursive call below.
                group.enumerate(group_array, false);
            }

            for (int i = 0; i < group_array.Length; i++) {
                ThreadGroup child_group = group_array[i];
                if (child_group != null) {
                    printGroup(child_group, out_Renamed, indent);
                }
            }
        }
    }
}
