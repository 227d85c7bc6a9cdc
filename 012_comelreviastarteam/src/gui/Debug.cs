/*
 * Static leveled logger that prints to the Java standard output. Every overload funnels into
 * report, which prints only when the call's priority is at most the level set by setDebugLevel;
 * lower numbers are more severe. Each line carries the level name and the current date, and a
 * given exception adds its stack trace.
 */
namespace com.elrevia.starteam.gui
{
	using System;

	public class Debug
	{
		public const int NONE = int.MaxValue;
	  public const int DEBUG = 4;
	  public const int INFO = 3;
	  public const int WARN = 2;
	  public const int ERROR = 1;
	  public const int FATAL = 0;

	  /// <summary>
	  /// Holds 0 until setDebugLevel is called, so by default only fatal messages print; with WARN
	  /// (2) set, error calls print and info calls do not.
	  /// </summary>
	  private static int m_level;

	  private Debug()
		{
		}

	  public static void setDebugLevel( int priority )
		{
		  m_level = priority;
		}

	  public static void fatal( System.Object message )
		{
		  report( FATAL, message, null );
		}

	  public static void fatal( System.Object message,
			java.lang.Throwable t )
		{
		  report( FATAL, message, t );
		}

	  public static void fatal( System.Object message,
			System.Exception t )
		{
		  report( FATAL, message, t );
		}

	  public static void error( System.Object message )
		{
		  report( ERROR, message, null );
		}

	  public static void error( System.Object message,
			java.lang.Throwable t )
		{
		  report( ERROR, message, t );
		}

	  public static void error( System.Object message,
			System.Exception t )
		{
		  report( ERROR, message, t );
		}

	  public static void warn( System.Object message )
		{
		  report( WARN, message, null );
		}

	  public static void warn( System.Object message,
			java.lang.Throwable t )
		{
		  report( WARN, message, t );
		}

	  public static void warn( System.Object message,
			System.Exception t )
		{
		  report( WARN, message, t );
		}

	  public static void info( System.Object message )
		{
		  report( INFO, message, null );
		}

	  public static void info( System.Object message,
			java.lang.Throwable t )
		{
		  report( INFO, message, t );
		}

	  public static void info( System.Object message,
			System.Exception t )
		{
		  report( INFO, message, t );
		}

	  public static void debug( System.Object message )
		{
		  report( DEBUG, message, null );
		}

	  public static void debug( System.Object message,
			java.lang.Throwable t )
		{
		  report( DEBUG, message, t );
		}

	  public static void debug( System.Object message,
			System.Exception t )
		{
		  report( DEBUG, message, t );
		}

	  public static bool isDebugEnabled()
		{
		  return m_level >= DEBUG ? true : false;

		}

	  public static bool isInfoEnabled()
		{
		  return m_level >= INFO ? true : false;

		}

	  /// <summary>
	  /// Message and stack trace go out as separate lines; a null message with no exception prints
	  /// nothing.
	  /// </summary>
	  private static void report( int priority, System.Object message, System.Exception t )
		{
		  // Any exception thrown while printing is swallowed here, so a logging call does not fail
		  // its caller.
		  try
			{
			  if( priority <= m_level )
				{
				  if( message != null )
					{
					  java.lang.System.@out.println( levelName( priority ) + " [" + timestamp() + "]: " + message );
					}
				  if( t != null )
					{
					  // Without a message a bare header line is printed so the stack trace still
					  // shows level and time.
					  if( message == null )
						{
						  java.lang.System.@out.println( levelName( priority ) + "  [" + timestamp() + "]" );
						}

					  java.lang.System.@out.println( t.StackTrace );

					}
				}
			}
		  catch( Exception )
			{
			}

		}

	  private static String timestamp()
		{
		  return( new java.util.Date().ToString() );
		}

	  private static  String levelName( int level )
		{
		  // Out-of-range levels are clamped into FATAL..DEBUG before the switch, so 7 prints as
		  // DEBUG and -1 as FATAL.
		  int l = level;
		  if( l > DEBUG )
			{
			  l = DEBUG;
			}
		  if( l < FATAL )
			{
			  l = FATAL;
			}

		  switch( l )
			{
			  case NONE:
				return "NONE";
			  case DEBUG:
				return "DEBUG";
			  case INFO:
				return "INFO";
			  case WARN:
				return "WARN";
			  case ERROR:
				return "ERROR";
			  case FATAL:
				return "FATAL";
			}
		  return "????";
		}
	}
}
