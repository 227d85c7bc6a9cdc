using System;
using vjcor = com.ms.vjsharp.cor;

namespace com.quavavio.util
{
	/// <summary>
	/// Running the configured shell commands (touch, chmod) that set file attributes.
	/// </summary>
	internal partial class UnixFileAccess
	{
		/// <summary>
		/// Runs cmd (program, then its arguments) and waits for it. A command that cannot be
		/// started, is interrupted, writes to its error stream or ends with a nonzero code is
		/// an IOException whose message describes the operation and the command.
		/// </summary>
		[vjcor.JavaThrownExceptions("1;java/io/IOException;")]
		private void runCommand(System.String[] cmd, System.String operation)
		{
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
			info.FileName = cmd[0];
			System.Text.StringBuilder args = new System.Text.StringBuilder();
			for (int i = 1; i < cmd.Length; i++)
			{
				if (i > 1)
					args.Append(' ');
				appendQuoted(args, cmd[i]);
			}
			info.Arguments = args.ToString();
			info.UseShellExecute = false;
			info.RedirectStandardError = true;
			info.RedirectStandardOutput = true;
			info.CreateNoWindow = true;
			System.String errors;
			int exitCode;
			try
			{
				using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
				{
					// Output is read to its end so the command never blocks on a full pipe.
					System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
					errors = process.StandardError.ReadToEnd();
					process.WaitForExit();
					output.Wait();
					exitCode = process.ExitCode;
				}
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				throw new java.io.IOException(Res.formatKey(ResIDs.COMMAND_INTERRUPTED_FMT, new System.Object[]{opString(cmd, operation)}));
			}
			catch (System.ComponentModel.Win32Exception e)
			{
				throw new java.io.IOException(Res.formatKey(ResIDs.ERROR_LITERAL_FMT, new System.Object[]{opString(cmd, operation), e.Message}));
			}
			if (errors != null && errors.Trim().Length > 0)
			{
				throw new java.io.IOException(Res.formatKey(ResIDs.ERROR_LITERAL_FMT, new System.Object[]{opString(cmd, operation), errors.Trim()}));
			}
			if (exitCode != 0)
			{
				throw new java.io.IOException(Res.formatKey(ResIDs.ERROR_RETURN_CODE_FMT, new System.Object[]{opString(cmd, operation), new java.lang.Integer(exitCode)}));
			}
		}

		/// <summary>
		/// Appends one argument so that it reaches the program as it is: quoted when it holds
		/// blanks or quotes, with quotes and the backslashes before them escaped.
		/// </summary>
		private static void appendQuoted(System.Text.StringBuilder sb, System.String arg)
		{
			if (arg.Length > 0 && arg.IndexOfAny(new char[]{' ', '\t', '"'}) < 0)
			{
				sb.Append(arg);
				return;
			}
			sb.Append('"');
			int backslashes = 0;
			foreach (char c in arg)
			{
				if (c == '\\')
				{
					backslashes++;
					continue;
				}
				if (c == '"')
					sb.Append('\\', backslashes * 2 + 1);
				else
					sb.Append('\\', backslashes);
				backslashes = 0;
				sb.Append(c);
			}
			sb.Append('\\', backslashes * 2);
			sb.Append('"');
		}
	}
}
