/*
 * Saves and restores the app's uptime, window-info dictionary and timestamps as one SavedState
 * object in the user's serialize file. SerializeAll writes it, DeSerializeAll reads it back, and
 * EmptyState overwrites it with a blank state marked as a fresh start. One shared lock serializes
 * all three operations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;
using MiniPomo.Source.WindowsXaml;
using Microsoft.Win32;
using System.Windows;
using Polenter.Serialization;
using MiniPomo.Source.Win32Api;

namespace MiniPomo.Source.ConfigAndPreference
{
    internal static class SerializeState
    {
        /// <summary>
        /// Guards the file across all three methods; EmptyState takes it and then calls
        /// SerializeAll, which re-enters it on the same thread without blocking.
        /// </summary>
        static object _locker = new object();

        public static void SerializeAll ( int totalUptimeSeconds, Dictionary<string, TreeWinInfo> treeWinInfos, bool freshstart = false )
        {
            lock (_locker)
            {
                // The true argument selects binary mode, which the reader in DeSerializeAll also
                // uses, so both sides must keep it matching.
                var serializer = new SharpSerializer( true );
                serializer.Serialize(
                    new SavedState
                    {
                        Dict = treeWinInfos ,
                        TotalUptimeSeconds =  totalUptimeSeconds,
                        LaunchTime =Seriousd.StartingTime,
                        TimeOfSerialize = DateTime.Now,
                        FreshStart =freshstart,
                    } , UserStuff.PathToUserSerializeFile( ) );
            }
        }

        public static SavedState DeSerializeAll ( )
        {
            lock (_locker)
            {
                    try
                    {
                        var serializer = new SharpSerializer(true);
                        var state = serializer.Deserialize(UserStuff.PathToUserSerializeFile()) as SavedState;
                        if (state !=null && state.FreshStart)
                        {
                            Evilog.L ( "Fresh Start! no reloading of state" );
                            return null;
                        }
                        // A state saved at 10:00 is returned if read before 10:05; read at 10:05
                        // or later, it is discarded and null returned.
                        if (DateTime.Now < state.TimeOfSerialize.AddMinutes(5)) //dont reload state older than 5 min
                        return state;
                        Evilog.L("This is an old serialized state ! no need for this!");
                        return null;
                    }
                    catch (FileNotFoundException)
                    {
                        Evilog.L ( "**** SERIALIZATION FILE NOT FOUND *****" );
                        return null;
                    }
            }
        }

        public static void EmptyState ( )
        {
            lock (_locker)
            {
                // FreshStart true makes the next DeSerializeAll return null instead of this empty
                // state.
                SerializeAll ( 0 , new Dictionary <string , TreeWinInfo> ( ) , true );
            }
        }
    }
}
