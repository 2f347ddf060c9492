using System;
using System.IO;
using System.IO.Pipes;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo
{
        // ReSharper disable UnusedParameter.Local
        // ReSharper disable UnusedField.Local
        // ReSharper disable RedundantCatchClause
    /// <summary>
    /// new littttle expriment
    /// would be cool to see what minipomobg does! 
    /// </summary>
#pragma warning disable 169
    internal class PipeCom
    {
        /// <summary>
        /// The single byte value the helper on the pipe treats as a clean shutdown request.
        /// </summary>
        const int CLEAN_SHUTDOWN = 65;

        static NamedPipeClientStream _client;

        public PipeCom()
        {
        }




        /// <summary>
        /// Sends the shutdown byte only while SpewManager is not locked; when locked it just logs.
        /// </summary>
        public static void PipeShutDown()
        {
            try
            {
                if (!SpewManager.IsLocked)
                {
                    _client = new NamedPipeClientStream("s3rpipe");

                    // Connect waits at most a second for the server side of "s3rpipe" to listen.
                    _client.Connect(1000);
                    _client.WriteByte(CLEAN_SHUTDOWN);
                    _client.Close();
                    return;
                }
                Evilog.L("We gonna crash! the system is logged and the guy want to shutdown!");
            }
            catch (Exception e) when (e is IOException || e is TimeoutException)
            {
                if (_client != null) _client.Dispose();
                Evilog.L("Cant send pipe shutdown to viproces..");
                return;
            }
        }
    }
}
