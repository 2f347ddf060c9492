/*
 * Writes timestamped, leveled log lines through System.Diagnostics.Trace to the listeners that
 * DebugToStdout or DebugToFile attach.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MiniPomo.Source.UtilsAndLog
{
  internal class Evilog
  {
    public const int INFO = 1;

    public const int WARN = 2;

    public const int ERROR = 3;

    public const int FATAL = 4;

    public static readonly string[] Message =
    {
      Properties.Resources.resEvilog_cs0_INFOR_,
      Properties.Resources.resEvilog_cs1_WARNI_,
      Properties.Resources.resEvilog_cs2_ERORR_,
      Properties.Resources.resEvilog_cs3_FATAL_
    };

    public static void DebugToStdout()
    {
      var cout = new TextWriterTraceListener(System.Console.Out);
      Trace.Listeners.Add(cout);
    }

    public static void DebugToFile(string fout)
    {
      // File.CreateText replaces any existing file, and AutoFlush pushes each line to disk as it
      // is written.
      var fstream = File.CreateText(fout);
      var file = new TextWriterTraceListener(fstream);
      Trace.Listeners.Add(file);
      Trace.AutoFlush = true;
    }

    /// <summary>
    /// Level must be 1 to 4 because it indexes Message at level minus one. Stack frame 1 is the
    /// caller, whose type name (nested '+' written as '.') and method go into the line; a caller
    /// without a declaring type writes nothing.
    /// </summary>
    public static void L(string message, int level = WARN)
    {
      var trace = new StackTrace();
      var frame = trace.GetFrame(1);
      MethodBase mb = frame.GetMethod();

      if (mb.DeclaringType != null && mb.DeclaringType.FullName != null)
      {
        Trace.WriteLine(string.Format(Properties.Resources.resEvilog_cs4_0_1_2_3_4_,
                                      System.DateTime.Now,
                                      Message[level-1],
                                      mb.DeclaringType.FullName.Replace('+', '.'),
                                      mb,
                                      message));
      }
    }
  }
}
