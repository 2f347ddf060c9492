/*
 * Saves and restores the per-application tree state to one per-user file, using SharpSerializer in
 * binary form. All three methods take the same lock, so a save, a load and a reset never overlap.
 * DeSerializeAll returns a state only when it is recent and not marked as a fresh start.
 * EmptyState writes an empty, marked state, so the next load returns null.
 */
using System.Collections.Generic;
using System.IO;
using Polenter.Serialization;
using System;
using MiniPomo;

internal static class SerializeState
{
    private static Object _locker = new object();

    public static void SerializeAll(int totalUptimeSeconds, Dictionary<string, TreeWinInfo> treeWinInfos, bool freshstart = false)
    {
        lock (_locker)
        {

            var serializer = new SharpSerializer(binarySerialization: true);

            // TimeOfSerialize is stamped with the current time so the loader can judge how old the
            // state is.
            serializer.Serialize(new SavedState() { Dict = treeWinInfos, TotalUptimeSeconds = totalUptimeSeconds, LaunchTime = Seriousd.StartingTime, TimeOfSerialize = DateTime.Now , FreshStart = freshstart}, UserStuff.PathToUserSerializeFile());
        }
    }

    /// <summary>
    /// Deserialize, if it is to old return, old unless we want to reuse an old state it doesnt worth the effort!
    /// </summary>
    /// <returns>Ouptu</returns>
    public static SavedState DeSerializeAll()
    {
        lock (_locker)
        {

            var output = new SavedState();
            try
            {
                var deserializer = new SharpSerializer(binarySerialization: true);
                // We ask for saved data
                var savedState = deserializer.Deserialize(UserStuff.PathToUserSerializeFile()) as SavedState;

                if (savedState.FreshStart)
                {
                    Evilog.L("Fresh Start! no reloading of state");
                    return null;
                }

                // A state saved at 10:00 and read at 10:04 is returned; the same state read at
                // 10:06 gives null.
                if (DateTime.Now < savedState.TimeOfSerialize.AddMinutes(5))
                {
                    return savedState;
                }

                Evilog.L("This is an old serialized state ! no need for this!");
                return null;
            }
            catch (FileNotFoundException)
            {
                // A missing file only logs, and the method then returns null like the other
                // rejected cases.
                Evilog.L("**** SERIALIZATION FILE NOT FOUND *****");
            }
            return null;
        }
    }

    public static void EmptyState()
    {
        lock (_locker)
        {

            // SerializeAll takes _locker again on the same thread, which a C# lock allows, so this
            // does not deadlock.
            SerializeAll(0, new Dictionary<string, TreeWinInfo>(), true);
        }
    }
}
