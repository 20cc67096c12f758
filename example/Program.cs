/*
 * Runs one round trip against the shared library instance DBWaveLibOperation.Dbo. Each group fills
 * only the detail object that matches its EWaveType. AddWaveGroupInfo gives each group the ID that
 * the later load, update and delete calls use. The update is made on the reloaded object and then
 * read back from the library again.
 */
using System;
using SimDb_BELTALOR;

// Stores two wave groups of different types, lists the library, loads one back in detail,
// updates it and deletes it, printing each result.
class Program
{
    static void Main()
    {
        DBWaveLibOperation dbo = DBWaveLibOperation.Dbo;

        // The HHmmss suffix tells runs apart in the listing; a run at 14:05:09 names this group
        // "Tacan 140509".
        var tacan = new ParamWaveGroup { DesName = "Tacan " + DateTime.Now.ToString("HHmmss"), PowerAtten = 3, EWaveType = EnumWaveType.Tacan };
        tacan.PTaKa.ModeType = EnumTacanModeType.Y;
        tacan.PTaKa.IdentiCode = 2024;
        var am = new ParamWaveGroup { DesName = "AM " + DateTime.Now.ToString("HHmmss"), PowerAtten = 6, EWaveType = EnumWaveType.AM };
        am.PAM.ToneFreq = 1000;
        dbo.AddWaveGroupInfo(tacan);
        dbo.AddWaveGroupInfo(am);
        // These IDs were filled in by AddWaveGroupInfo.
        Console.WriteLine("Stored {0} ({1}) and {2} ({3})", tacan.DesName, tacan.ID, am.DesName, am.ID);

        Console.WriteLine("Library:");
        // Groups left by earlier runs show up here too, beside the two just stored.
        foreach (ParamWaveGroup group in dbo.GetAllWaveGroupsSimpleInfo())
        {
            Console.WriteLine("  {0}  {1,-8} {2}  atten {3}", group.ID, group.EWaveType, group.DesName, group.PowerAtten);
        }

        // The detailed load also fills PTaKa, which the summary listing leaves out.
        ParamWaveGroup loaded = dbo.GetWaveGroupDetailedInfoByWavegroupId(tacan.ID);
        Console.WriteLine("Loaded {0}: Tacan mode {1}, identification code {2}, frequency {3}",
            loaded.DesName, loaded.PTaKa.ModeType, loaded.PTaKa.IdentiCode, loaded.PTaKa.Freq);

        loaded.PowerAtten = 9.5f;
        loaded.PTaKa.Freq = 1025;
        dbo.UpdateWaveGroupInfo(loaded);
        // Reloading shows the values that were written, not the ones still held in memory.
        ParamWaveGroup updated = dbo.GetWaveGroupDetailedInfoByWavegroupId(tacan.ID);
        Console.WriteLine("Updated {0}: atten {1}, frequency {2}", updated.DesName, updated.PowerAtten, updated.PTaKa.Freq);

        dbo.DeleteWaveGroupInfo(tacan.ID);
        Console.WriteLine("Deleted {0}; the library now holds {1} groups", tacan.DesName, dbo.GetAllWaveGroupsSimpleInfo().Count);
    }
}
