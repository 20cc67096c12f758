/*
 * Tests DBWaveLibOperation by storing groups in its library file and reading them back through the
 * summary and detail calls, updating and deleting them, and importing from a second file. It also
 * covers the parameter file path, property copying, the wave status event and XML serialization.
 * NewGroup builds each test group with a unique name, and Detail picks the one detail object that
 * matches its type. FillNonDefault changes every value in that detail so a value left at its
 * default cannot pass by chance. AssertSameValues then compares objects property by property,
 * descending into nested Entity objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SimDb_BELTALOR;
using Xunit;

// Every test shares the one library file of DBWaveLibOperation.Dbo.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimDb_BELTALOR.Tests
{
    public class WaveLibTests
    {
        /// <summary>
        /// Only the delete test removes anything, so groups pile up in this file across tests and
        /// runs; assertions therefore look for their own IDs and names, never at counts.
        /// </summary>
        private static readonly DBWaveLibOperation Dbo = DBWaveLibOperation.Dbo;

        [Fact]
        public void EveryWaveTypeComesBackInDetail()
        {
            // Covers every enum value; Detail sends any type it does not list to PDM.
            foreach (EnumWaveType type in Enum.GetValues(typeof(EnumWaveType)))
            {
                ParamWaveGroup group = NewGroup(type);
                Dbo.AddWaveGroupInfo(group);

                ParamWaveGroup loaded = Dbo.GetWaveGroupDetailedInfoByWavegroupId(group.ID);

                Assert.Equal(group.DesName, loaded.DesName);
                Assert.Equal(group.PowerAtten, loaded.PowerAtten);
                Assert.Equal(type, loaded.EWaveType);
                // FillNonDefault gives floats a fraction of .5 (0 becomes 2.5). Convert.ToInt32
                // rounds half to even, so 2.5 becomes 2 in the expected values before they are
                // compared.
                if (type == EnumWaveType.Link11)
                {
                    // GetLink11Info reads these two as whole numbers.
                    group.PLink11.Atten = Convert.ToInt32(group.PLink11.Atten);
                    group.PLink11.CyclePeriod = Convert.ToInt32(group.PLink11.CyclePeriod);
                }
                AssertSameValues(Detail(group), Detail(loaded));
            }
        }

        [Fact]
        public void TheLibraryListsItsGroupsAndFindsOneById()
        {
            ParamWaveGroup tacan = NewGroup(EnumWaveType.Tacan);
            ParamWaveGroup adsB = NewGroup(EnumWaveType.AdsB);
            Dbo.AddWaveGroupInfo(tacan);
            Dbo.AddWaveGroupInfo(adsB);

            // Contains rather than an exact list, because the shared library also holds groups
            // from other tests.
            var all = Dbo.GetAllWaveGroupsSimpleInfo();
            Assert.Contains(all, g => g.ID == tacan.ID && g.DesName == tacan.DesName && g.EWaveType == EnumWaveType.Tacan);
            Assert.Contains(all, g => g.ID == adsB.ID && g.DesName == adsB.DesName && g.EWaveType == EnumWaveType.AdsB);

            ParamWaveGroup one = Dbo.GetWaveGroupSimpleInfoByWavegroupId(adsB.ID);
            Assert.Equal(adsB.DesName, one.DesName);
            Assert.Equal(adsB.PowerAtten, one.PowerAtten);

            // An unknown ID gives back an empty group, not null: Guid.Empty as ID and an empty
            // name.
            ParamWaveGroup unknown = Dbo.GetWaveGroupSimpleInfoByWavegroupId(Guid.NewGuid());
            Assert.Equal(Guid.Empty, unknown.ID);
            Assert.Equal(string.Empty, unknown.DesName);
        }

        [Fact]
        public void UpdateChangesTheSummaryAndTheDetail()
        {
            ParamWaveGroup group = NewGroup(EnumWaveType.Link16);
            Dbo.AddWaveGroupInfo(group);

            // The edit starts from a loaded copy, so the update gets an object shaped exactly as
            // the library returns it.
            ParamWaveGroup edited = Dbo.GetWaveGroupDetailedInfoByWavegroupId(group.ID);
            edited.PowerAtten = 20.5f;
            edited.PLink16.Freq = 1100.5f;
            edited.PLink16.ModeGen = EnumTxModeGen.Single;
            Dbo.UpdateWaveGroupInfo(edited);

            ParamWaveGroup loaded = Dbo.GetWaveGroupDetailedInfoByWavegroupId(group.ID);
            Assert.Equal(20.5f, loaded.PowerAtten);
            Assert.Equal(1100.5f, loaded.PLink16.Freq);
            Assert.Equal(EnumTxModeGen.Single, loaded.PLink16.ModeGen);
            // A field left untouched must survive the update unchanged.
            Assert.Equal(group.PLink16.InSyncCoding, loaded.PLink16.InSyncCoding);
        }

        [Fact]
        public void DeleteRemovesTheSummaryAndTheDetailOfThatGroupOnly()
        {
            ParamWaveGroup deleted = NewGroup(EnumWaveType.DM);
            ParamWaveGroup kept = NewGroup(EnumWaveType.DM);
            Dbo.AddWaveGroupInfo(deleted);
            Dbo.AddWaveGroupInfo(kept);

            Dbo.DeleteWaveGroupInfo(deleted.ID);
            // Deleting an ID that was never stored must neither throw nor disturb the other
            // groups.
            Dbo.DeleteWaveGroupInfo(Guid.NewGuid());

            Assert.DoesNotContain(Dbo.GetAllWaveGroupsSimpleInfo(), g => g.ID == deleted.ID);
            // The detail row goes too: its lookup now yields an empty ID.
            Assert.Equal(Guid.Empty, Dbo.GetDMInfo(deleted.ID).ID);
            // The second DM group with the same type keeps its own detail.
            Assert.Equal(kept.PDM.ID, Dbo.GetWaveGroupDetailedInfoByWavegroupId(kept.ID).PDM.ID);
        }

        [Fact]
        public void SimParamFileLiesInAFolderThatExists()
        {
            Guid scene = Guid.NewGuid(), model = Guid.NewGuid();

            string path = Dbo.GetFileSimParamSaved(scene, model);

            // The name is the fixed prefix followed by the scene and model GUIDs, joined by
            // underscores, with an .xml extension.
            Assert.Equal(string.Format("参数_{0}_{1}.xml", scene, model), Path.GetFileName(path));
            // The call must leave the containing folder in place, not just return a path.
            Assert.True(Directory.Exists(Path.GetDirectoryName(path)));
        }

        [Fact]
        public void SetPropertiesCopiesOnlyBetweenTypesOfTheSameShape()
        {
            ParamTaKa source = NewGroup(EnumWaveType.Tacan).PTaKa;

            ParamTaKa copy = PropertySets.SetProperties<ParamTaKa, ParamTaKa>(source);

            // A new instance is made, not the source returned.
            Assert.NotSame(source, copy);
            AssertSameValues(source, copy);
            // A target type with different properties, or a null source, gives null.
            Assert.Null(PropertySets.SetProperties<ParamTaKa, ParamLink4A>(source));
            Assert.Null(PropertySets.SetProperties<ParamTaKa, ParamTaKa>(null));
        }

        [Fact]
        public void WaveStatusChangeReachesItsHandler()
        {
            WaveStatusChangedEventArgs received = null;
            WaveStatusChangedEventHandler handler = (sender, e) => received = e;
            bool isConfigOK = false;
            // With no handler the call does nothing.
            DbEvents.Instance.OnWaveStatusChanged(1, EnumWaveType.AM, true, false, ref isConfigOK);
            // The handler goes on the shared singleton, so the finally block removes it even if
            // the call throws.
            DbEvents.Instance.WaveStatusChanged += handler;
            try
            {
                DbEvents.Instance.OnWaveStatusChanged(3, EnumWaveType.AM, true, false, ref isConfigOK);
            }
            finally
            {
                DbEvents.Instance.WaveStatusChanged -= handler;
            }

            // The event arguments carry the values passed in.
            Assert.Equal(3, received.FlagIndex);
            Assert.Equal(EnumWaveType.AM, received.WaveType);
            Assert.True(received.IsOpened);
            Assert.False(received.IsNeedBind);
        }

        [Fact]
        public void SavedParamFileReadsBackTheSameWave()
        {
            ParamWaveGroup group = NewGroup(EnumWaveType.DM);
            // The round trip goes through a string; AssertSameValues then also compares the nested
            // detail objects.
            var serializer = new XmlSerializer(typeof(ParamWaveGroup));
            var file = new StringWriter();

            serializer.Serialize(file, group);
            var loaded = (ParamWaveGroup)serializer.Deserialize(new StringReader(file.ToString()));

            AssertSameValues(group, loaded);
        }

        [Fact]
        public void AnotherLibraryFileGivesBackItsOwnGroups()
        {
            // A fresh GUID name means the file starts empty, which Assert.Single relies on.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Guid.NewGuid() + ".bak");
            ParamWaveGroup group = NewGroup(EnumWaveType.Link4A);
            // One instance writes and a separate instance on the same path reads, so the group
            // must really be on disk.
            new DBWaveLibOperation(file).AddWaveGroupInfo(group);

            var imported = new DBWaveLibOperation(file);
            ParamWaveGroup listed = Assert.Single(imported.GetAllWaveGroupsSimpleInfo());
            ParamWaveGroup loaded = imported.GetWaveGroupDetailedInfoByWavegroupId(listed.ID);

            Assert.Equal(group.DesName, loaded.DesName);
            AssertSameValues(group.PLink4A, loaded.PLink4A);
            // Writing to the other file leaves the shared library untouched.
            Assert.DoesNotContain(Dbo.GetAllWaveGroupsSimpleInfo(), g => g.ID == group.ID);

            // Imported as WindowDbImport does: the group gets an ID of its own in the library.
            Dbo.AddWaveGroupInfo(loaded);
            // AddWaveGroupInfo replaced the ID of the object it was given.
            Assert.NotEqual(group.ID, loaded.ID);
            Assert.Equal(group.PLink4A.Freq, Dbo.GetWaveGroupDetailedInfoByWavegroupId(loaded.ID).PLink4A.Freq);
        }

        /// <summary>
        /// A group with a unique name whose detail of the given type differs from the defaults in
        /// every value.
        /// </summary>
        private static ParamWaveGroup NewGroup(EnumWaveType type)
        {
            // The 32-hex-digit GUID makes the name unique among everything left in the shared
            // library.
            var group = new ParamWaveGroup { DesName = "W" + Guid.NewGuid().ToString("N"), PowerAtten = 3.5f, EWaveType = type };
            // Only the detail object matching the type is changed; the others keep their defaults.
            FillNonDefault(Detail(group));
            return group;
        }

        private static object Detail(ParamWaveGroup group)
        {
            switch (group.EWaveType)
            {
                case EnumWaveType.Link4A: return group.PLink4A;
                case EnumWaveType.Link11: return group.PLink11;
                case EnumWaveType.Link16: return group.PLink16;
                case EnumWaveType.Tacan: return group.PTaKa;
                case EnumWaveType.AdsB: return group.PAdsB;
                case EnumWaveType.AM: return group.PAM;
                default: return group.PDM;
            }
        }

        private static void FillNonDefault(object param)
        {
            // The key and name properties are skipped. A float f becomes 2f + 2.5, so 1 becomes
            // 4.5. A uint gains 3 and a string gets an X in front. Any other value is treated as a
            // nested object and filled the same way.
            foreach (var p in param.GetType().GetProperties().Where(p => p.Name != "ID" && p.Name != "WaveGroupId" && p.Name != "DesName"))
            {
                object value = p.GetValue(param);
                if (value is float f) p.SetValue(param, f * 2 + 2.5f);
                else if (value is uint u) p.SetValue(param, u + 3);
                else if (value is string s) p.SetValue(param, "X" + s);
                else if (value is Enum) p.SetValue(param, Enum.GetValues(p.PropertyType).Cast<object>().First(v => !v.Equals(value)));
                else FillNonDefault(value);
            }
        }

        private static void AssertSameValues(object expected, object actual)
        {
            // Properties come from expected's type and are read from actual too, so both must be
            // of that type.
            foreach (var p in expected.GetType().GetProperties())
            {
                object e = p.GetValue(expected), a = p.GetValue(actual);
                // Nested Entity objects are compared field by field, since Equals on two separate
                // instances would fail; the message names the property and both values.
                if (e is Util.Entity) AssertSameValues(e, a);
                else Assert.True(Equals(e, a), string.Format("{0}: {1} != {2}", p.Name, e, a));
            }
        }
    }
}
