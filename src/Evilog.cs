/*
 * Writes levelled log lines through System.Diagnostics.Trace, so output appears only after
 * DebugToStdout or DebugToFile has registered a listener. L finds its caller on the stack and
 * writes one line to every listener registered with Trace. The line holds the current time, the
 * level label, the caller's type and method, and the message.
 */
namespace MiniPomo
{
    using System.Diagnostics;
    using System.Reflection;

    class Evilog
    {
        /// <summary>
        /// Levels are 1-based and L subtracts one to index Message, so WARN = 2 selects Message[1];
        /// only 1 to 4 have labels.
        /// </summary>
        public const int INFO  = 1;
        public const int WARN  = 2;
        public const int ERROR = 3;
        public const int FATAL = 4;

        /// <summary>
        /// Index by log level constant, INFO = 1 is equal to 0
        /// </summary>
        public static readonly string[] Message = { 
            Properties.Resources.resEvilog_cs0_INFOR_,
            Properties.Resources.resEvilog_cs1_WARNI_,
            Properties.Resources.resEvilog_cs2_ERORR_,
            Properties.Resources.resEvilog_cs3_FATAL_ };

        public static void DebugToStdout()
        {
            TextWriterTraceListener mywriter = new TextWriterTraceListener(System.Console.Out);
            Trace.Listeners.Add(mywriter);
        }

        public static void DebugToFile(string fout)
        {
            TextWriterTraceListener mywriter = new TextWriterTraceListener(System.IO.File.CreateText(fout));
            Trace.Listeners.Add(mywriter);
            // AutoFlush makes each line reach the file as soon as it is written, with no explicit
            // Flush.
            Trace.AutoFlush = true;
        }

        /// <param name="level">lowest level is 1, highest is 4</param>
        public static void L(string message, int level = WARN)
        {
            StackTrace st = new StackTrace();

            // Frame 0 is L itself, so frame 1 is the method that called L, and that method is
            // reported.
            StackFrame sf = st.GetFrame(1);

            MethodBase currentMethodName = sf.GetMethod();

            // When the caller has no declaring type or full name, nothing is written.
            if (currentMethodName.DeclaringType != null && currentMethodName.DeclaringType.FullName != null)
            {

                // Nested type names contain '+' in FullName, which is turned into '.', so
                // Outer+Inner prints as Outer.Inner.
                Trace.WriteLine( string.Format(
                    Properties.Resources.resEvilog_cs4_0_1_2_3_4_, 
                    System.DateTime.Now, Message[level - 1], currentMethodName.DeclaringType.FullName.Replace('+', '.'), currentMethodName, message));
            }
        }
    }
}
