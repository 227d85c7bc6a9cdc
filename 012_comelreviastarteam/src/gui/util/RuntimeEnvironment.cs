/*
 * Wraps process and file-system tasks for the GUI: finding the application directory, reserving a
 * uniquely named temporary file, opening a file with its associated program or with Notepad, and
 * starting commands. To start a command, args[0] is taken as the program and the remaining entries
 * are joined into one quoted command line by createArgs and escape.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using com.ms.vjsharp.lang;
using System.Windows.Forms;
using System.Resources;
using System.IO;
namespace com.elrevia.starteam.gui.util{
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;
using com.elrevia.starteam.util;
using com.quavavio.starteam;
using com.quavavio.util;

public class RuntimeEnvironment
{
	private RuntimeEnvironment()
	{
	}
	
	public static String getAppDirectory()
	{
		return AppDomain.CurrentDomain.BaseDirectory + "";
	}

	public static String createTempFile(String suffix, String extension)
	{
		// GetTempFileName creates an empty file, which is then moved to the extended name, so the
		// returned path exists when the method ends. With name X.tmp and extension ".txt" it tries
		// X.tmp.txt, then X.tmp-1.txt, X.tmp-2.txt, until one is free.
		String name = Path.GetTempFileName();
		String path = name + extension;
		int cnt = 1;
		while (System.IO.File.Exists(path + ""))
		{
			path = name + "-" + cnt + extension;
			cnt++;
		}
		System.IO.File.Move(name, path + "");
		return path;
	}
	
  public static void launchFile(java.io.File file, ErrorHandler h)
  {
    String path = file.getCanonicalPath();
    Process.Start(path + "");
  }

    public static void defaultFileEdit(java.io.File file)
  {
      // Launch Notepad to edit the file
        String path = file.getCanonicalPath();
        Process.Start("notepad", path + "");
 }

    public static void exec(String[] args)
  {
    Process.Start(args[0] + "", createArgs(args));
  }
  
  public static int syncExec(String[] args)
  {
      Process p = new Process();
      String cmdArgs = createArgs(args);
      ProcessStartInfo i = new ProcessStartInfo(args[0] + "", cmdArgs);
      i.ErrorDialog = true;
      p.StartInfo = i;
    // The value stays -1 when Start returns false, because then there is no exit code to read.
    int exit = -1;
    try {
      if (p.Start())
      {
        p.WaitForExit();
        exit = p.ExitCode;
      }
      else
		exit = -1;
    }
        finally
      {
	      // This runs whether or not Start throws, and it releases the Process handle.
	      p.Close();
      }
    return exit;
  }
  
    private static String createArgs(String[] args)
    {
        java.lang.StringBuffer sb = new java.lang.StringBuffer();
        for (int i = 1; i < args.Length; i++)
        {
            if (i != 1)
                sb.append(" ");
            sb.append(escape(args[i]));
        }

        return sb.ToString();
    }

    private static String escape(String arg)
    {
        char quote = '"';
        // An argument with a space or a quote, or an empty one, is wrapped in quotes, and each
        // inner quote gets a backslash: say "hi" becomes "say \"hi\"", and an empty argument
        // becomes "".
        bool need_to_quote = arg.IndexOf(' ') != -1;
        bool need_to_escquote = arg.IndexOf(quote) != -1;

        if (need_to_quote || need_to_escquote || arg.Length == 0)
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append(quote);
            int len = arg.Length;

            for (int i = 0; i < len; i++)
            {
                char chr = arg[i];
                if (chr == quote)
                    sb.append('\\');
                sb.append(chr);
            }

            sb.append(quote);
            return sb.ToString();
        }
        return arg;
    }
}
}
