/*
 * Stores wave groups and their per-waveform parameters in a SQLite library file. A summary table
 * holds each group's ID, display name, power attenuation and waveform type, and one detail table
 * per waveform type holds the group's parameter row, linked back by the group's ID. The
 * group-level methods switch on the waveform type and call the matching Add, Update, Delete or Get
 * method for that detail table, so a group and its detail row are handled together. GUIDs are
 * written and matched as upper-case text, enums as their names and numbers as the text
 * Convert.ToString gives, and every reader converts these back by column name. The shared instance
 * Dbo works on the default library file, while the public constructor opens any other file with
 * the same tables.
 */
namespace SimDb_BELTALOR
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using System.Data.SQLite;
    using SqlLiteDB;
    using Util;

    /// <summary>
    /// Each instance keeps one SqLiteHelper as its only mutable state. Every method builds plain
    /// string arrays of column names, values, operators or filter values and passes them to that
    /// helper, which runs the SQL.
    /// </summary>
    public class DBWaveLibOperation
    {
        // 数据库路径
        private static string DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\CommunicationRadar\Database");
        /// <summary>
        /// The database file is WaveLib_BELTALOR.db inside DbPath. FailIfMissing=false lets SQLite
        /// create the file on first open, and the tables are then created by InitialTable.
        /// </summary>
        private const string ConnectFormat = "Data Source={0};Pooling=true;FailIfMissing=false";
        /// <summary>
        /// Built once from ConnectFormat with a fixed file name, so every use of Dbo opens the same
        /// file.
        /// </summary>
        private static readonly string ConnectStr =
            string.Format(ConnectFormat, Path.Combine(DbPath, "WaveLib_BELTALOR.db"));

        /// <summary>
        /// Folder for saved simulation parameter files. GetFileSimParamSaved creates it when
        /// missing and builds file paths inside it.
        /// </summary>
        private static readonly string DirSimParamsSaved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\CommunicationRadar\Params");

        #region operation declare
        /// <summary>
        /// Static field initializers run in textual order, so Dbo must stay declared after DbPath
        /// and ConnectStr. Its private constructor and the sqWaveLibLite initializer read both, and
        /// declared any earlier they would still be null when Dbo is built.
        /// </summary>
        public static readonly DBWaveLibOperation Dbo = new DBWaveLibOperation();

        /// <summary>
        /// Field initializers run before either constructor body. For the public constructor, this
        /// helper for the default file is therefore built first and then replaced by one for the
        /// given path.
        /// </summary>
        private SqLiteHelper sqWaveLibLite = new SqLiteHelper(DBWaveLibOperation.ConnectStr);
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so the default library is reached only through Dbo.
        /// </summary>
        private DBWaveLibOperation()
        {
            // The folder must exist before SQLite can create a missing file in it on first open.
            // CreateDirectory does nothing when the folder is already there.
            Directory.CreateDirectory(DbPath);
            // Runs on each construction, so a brand-new file gets its tables before any read or
            // write reaches it.
            this.InitialTable();
        }

        /// <summary>
        /// Opens another library file, such as one to import from; tables it lacks are created.
        /// </summary>
        public DBWaveLibOperation(string dbFilePath)
        {
            // The caller's path goes into Data Source unchanged. Its folder is not created here,
            // unlike DbPath in the private constructor, so the folder must already exist.
            this.sqWaveLibLite = new SqLiteHelper(string.Format(ConnectFormat, dbFilePath));
            this.InitialTable();
        }
        #endregion

        #region table constant
        /// <summary>
        /// Table names shared by InitialTable and every query. The columns of each table come from
        /// the matching colXNames and colXTypes arrays below.
        /// </summary>
        public const string TB_WaveGroupInfo = "WaveGroupInfo";
        public const string TB_Link4AInfo = "Link4AInfo";
        public const string TB_Link11Info = "Link11Info";
        public const string TB_Link16Info = "Link16Info";
        public const string TB_TaKaInfo = "TaKaInfo";
        public const string TB_AdsBInfo = "AbsBInfo";
        public const string TB_AMInfo = "AMInfo";
        public const string TB_DMInfo = "DMInfo";

        /// <summary>
        /// Column names shared by every detail table. ID is the detail row's own key, waveGroupId
        /// links it to WaveGroupInfo.ID, and DisplayName repeats the group's name so deletes can
        /// match on it.
        /// </summary>
        private const string RadarIdColName = "RadarId";
        private const string IdColName = "ID";
        private const string WaveIdColName = "waveGroupId";
        private const string ColDisplayName = "DisplayName";

        private readonly string[] colAimName = { RadarIdColName, IdColName };

        #region Name
        /// <summary>
        /// Summary table layout. InsertValues receives values without column names, so
        /// GetWaveGroupValues must produce them in exactly this order.
        /// </summary>
        private readonly string[] colWaveGroupNames = { 
            "ID",
            "DisplayName",
            "PowerAtten",
            "WaveType",
        };
        /// <summary>
        /// Every summary column is STRING, so PowerAtten and WaveType are read back as text and
        /// converted in GetWaveGroupInfoFromReader.
        /// </summary>
        private readonly string[] colWaveGroupTypes = { 
            "STRING",
            "STRING",
            "STRING",
            "STRING",
        };
        /// <summary>
        /// Each detail table starts with ID, waveGroupId and DisplayName in that order. The
        /// remaining Link4A names are the keys GetLink4AInfo reads, and GetLink4AValues must follow
        /// the same order.
        /// </summary>
        private readonly string[] colLink4ANames = { 
            "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "ModeGen",
            "CyclePeriod",
            "PacketMode",
            "DataSegCount"
        };
        /// <summary>
        /// Paired with colLink4ANames by position. The enum fields ModeGen and PacketMode are
        /// STRING because they are stored as enum names.
        /// </summary>
        private readonly string[] colLink4ATypes = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING",
            "DOUBLE", 
            "STRING", 
            "DOUBLE" 
        };
        /// <summary>
        /// Link11 layout. EPackLen and ModeGen are enums stored as STRING, and GetLink11Values must
        /// emit its sixteen values in this order.
        /// </summary>
        private readonly string[] colLink11Names = { 
            "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "EPackLen",
            "ModeGen",
            "CyclePeriod",
            "StartCode1",
            "StartCode2",
            "StopCode1",
            "StopCode2",
            "SignalBandFM",
            "PacketSendTimeInterval",
            "DataSegCount"
        };
        private readonly string[] colLink11Types = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE",
            "DOUBLE",
            "DOUBLE"
        };
        /// <summary>
        /// Link16 layout. CycleStatesCount, ExSyncCoding and InSyncCoding are converted to unsigned
        /// integers when read in GetLink16Info.
        /// </summary>
        private readonly string[] colLink16Names = { 
            "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "ModeGen",
            "CyclePeriod",
            "CycleStatesCount",
            "ExSyncCoding",
            "InSyncCoding",
            "DataSegCount"
        };
        private readonly string[] colLink16Types = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "STRING", 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE" 
        };
        /// <summary>
        /// TaKa layout. Unlike the other detail tables it has no DataSegCount column and ends with
        /// DurationTime.
        /// </summary>
        private readonly string[] colTaKaNames = { 
            "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "ModeGen",
            "CyclePeriod",
            "ModeType",
            "IdentiCodeLen",
            "IdentiCode",
            "SignalPhae15",
            "SignalPhae135",
            "DurationTime"
        };
        private readonly string[] colTaKaTypes = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE" 
        };
        /// <summary>
        /// AdsB layout. The four PackEdit columns hold free text that is copied back as strings
        /// with no conversion.
        /// </summary>
        private readonly string[] colAdsBNames = { 
            "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "ModeGen",
            "CyclePeriod",
            "PackEdit1",
            "PackEdit2",
            "PackEdit3",
            "PackEdit4",
            "DataSegCount"
        };
        private readonly string[] colAdsBTypes = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "STRING", 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE" 
        };
        /// <summary>
        /// AM layout. SigStatus sits where the other detail tables have ModeGen, and SigStatus,
        /// EAMFMMode and ESigMode are stored as enum names.
        /// </summary>
        private readonly string[] colAMNames = { 
            "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "SigStatus",
            "CyclePeriod",
            "AmCoef",
            "FmCoef",
            "ToneFreq",
            "EAMFMMode",
            "ESigMode",
            "DurationTime",
            "DataSegCount"
        };
        private readonly string[] colAMTypes = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE" 
        };
        /// <summary>
        /// DM layout. Start, Stop and Interval hold the three fields of the nested carrier-hopping
        /// object, flattened into this row.
        /// </summary>
        private readonly string[] colDMNames = { 
             "ID",
            "waveGroupId",
            "DisplayName",
            "Freq",
            "InitDelay",
            "Atten",
            "ModeGen",
            "CyclePeriod",
            "ECarrierFreqType",
            "Start",
            "Stop",
            "Interval",
            "EFMType",
            "CodeRate",
            "CodeLenPerFrame",
            "IntervalFMFSK",
            "RepeatPeriodFrame",
            "DataSegCount"
        };
        private readonly string[] colDMTypes = { 
            "STRING", 
            "STRING", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "STRING", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE", 
            "DOUBLE" 
        };
        #endregion
        #endregion

        #region initial table
        /// <summary>
        /// Creates the summary table and one detail table for each of the seven waveform types
        /// handled by the dispatch switches below. Each CreateTable call gets a table name with its
        /// names and types arrays.
        /// </summary>
        private void InitialTable()
        {
            this.sqWaveLibLite.CreateTable(TB_WaveGroupInfo, this.colWaveGroupNames, this.colWaveGroupTypes);
            this.sqWaveLibLite.CreateTable(TB_Link4AInfo, this.colLink4ANames, this.colLink4ATypes);
            this.sqWaveLibLite.CreateTable(TB_Link11Info, this.colLink11Names, this.colLink11Types);
            this.sqWaveLibLite.CreateTable(TB_Link16Info, this.colLink16Names, this.colLink16Types);
            this.sqWaveLibLite.CreateTable(TB_TaKaInfo, this.colTaKaNames, this.colTaKaTypes);
            this.sqWaveLibLite.CreateTable(TB_AdsBInfo, this.colAdsBNames, this.colAdsBTypes);
            this.sqWaveLibLite.CreateTable(TB_AMInfo, this.colAMNames, this.colAMTypes);
            this.sqWaveLibLite.CreateTable(TB_DMInfo, this.colDMNames, this.colDMTypes);
        }
        #endregion

        #region private method
        /// <summary>
        /// Builds the summary row in colWaveGroupNames order. The ID is upper-cased to match the
        /// filters, which upper-case their GUIDs too: a Guid printed as
        /// 3f2504e0-4f89-11d3-9a0c-0305e82c3301 is stored as 3F2504E0-4F89-11D3-9A0C-0305E82C3301.
        /// EWaveType is stored as its enum name.
        /// </summary>
        private string[] GetWaveGroupValues(ParamWaveGroup param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.PowerAtten),
                Convert.ToString(param.EWaveType),
            };
        }

        /// <summary>
        /// Converts only the reader's current row, so the caller must already have called Read.
        /// Guid.Parse throws FormatException on an ID that is not a GUID, and Enum.Parse throws
        /// ArgumentException on a type name the enum lacks. Rows must therefore be in the form
        /// GetWaveGroupValues writes.
        /// </summary>
        private ParamWaveGroup GetWaveGroupInfoFromReader(SQLiteDataReader resultReader)
        {
            return new ParamWaveGroup
            {
                ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                DesName = Convert.ToString(resultReader[ColDisplayName]),
                PowerAtten = Convert.ToSingle(resultReader["PowerAtten"]),
                EWaveType = (EnumWaveType)Enum.Parse(typeof(EnumWaveType),
                    Convert.ToString(resultReader["WaveType"])),
            };
        }
        #endregion

        #region public method
        /// <summary>
        /// Assigns a new group ID, writes the detail row for the group's type, and then inserts the
        /// summary row. The caller's object is changed in place: its ID is replaced, and the detail
        /// object for its type gets a new ID, the group's ID and the group's name. After the call
        /// the object holds the stored keys.
        /// </summary>
        public void AddWaveGroupInfo(ParamWaveGroup param)
        {
            // Must come before the switch so the detail row's waveGroupId gets this new ID rather
            // than whatever ID the caller passed in.
            param.ID = Guid.NewGuid();

            // add detailed info
            switch (param.EWaveType)
            {
                // Only the detail object that matches EWaveType is written, and it must be
                // non-null. For a type with no case here, no detail row is made and only the
                // summary row is inserted after the switch.
                case EnumWaveType.Link4A:
                    this.AddLink4AInfo(param.PLink4A, param.ID, param.DesName);
                    break;
                case EnumWaveType.Link11:
                    this.AddLink11Info(param.PLink11, param.ID, param.DesName);
                    break;
                case EnumWaveType.Link16:
                    this.AddLink16Info(param.PLink16, param.ID, param.DesName);
                    break;
                case EnumWaveType.AdsB:
                    this.AddAdsBInfo(param.PAdsB, param.ID, param.DesName);
                    break;
                case EnumWaveType.Tacan:
                    this.AddTaKaInfo(param.PTaKa, param.ID, param.DesName);
                    break;
                case EnumWaveType.AM:
                    this.AddAMInfo(param.PAM, param.ID, param.DesName);
                    break;
                case EnumWaveType.DM:
                    this.AddDMInfo(param.PDM, param.ID, param.DesName);
                    break;
            }

            // add simple info
            this.sqWaveLibLite.InsertValues(TB_WaveGroupInfo, this.GetWaveGroupValues(param));
        }

        /// <summary>
        /// Rewrites all summary columns of the row whose ID equals param.ID, then the detail row of
        /// the current type. An ID that is not in the table changes nothing in the summary table.
        /// </summary>
        public void UpdateWaveGroupInfo(ParamWaveGroup param)
        {
            // All four columns are written, including ID itself, which is set to its own
            // upper-cased value. The filter upper-cases the ID the same way so it matches the
            // stored text.
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_WaveGroupInfo, this.colWaveGroupNames, this.GetWaveGroupValues(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });

            // Each branch dereferences the detail object for EWaveType, so that object must be set
            // for the current type.
            switch (param.EWaveType)
            {
                case EnumWaveType.Link4A:
                    // The caller's detail object may lack its row ID, so the stored row's ID and
                    // WaveGroupId are copied onto it before the update. If no detail row exists,
                    // the get returns an empty object, its ID is Guid.Empty, and the update then
                    // matches nothing. DisplayName is written from the group's name, which the
                    // delete matches on.
                    ParamLink4A newParamLink4A = this.GetLink4AInfo(param.ID);
                    param.PLink4A.ID = newParamLink4A.ID;
                    param.PLink4A.WaveGroupId = newParamLink4A.WaveGroupId;
                    param.PLink4A.DesName = param.DesName;
                    this.UpdateLink4AInfo(param.PLink4A);
                    break;
                case EnumWaveType.Link11:
                    ParamLink11 newParamLink11 = this.GetLink11Info(param.ID);
                    param.PLink11.ID = newParamLink11.ID;
                    param.PLink11.WaveGroupId = newParamLink11.WaveGroupId;
                    param.PLink11.DesName = param.DesName;
                    this.UpdateLink11Info(param.PLink11);
                    break;
                case EnumWaveType.Link16:
                    ParamLink16 newParamLink16 = this.GetLink16Info(param.ID);
                    param.PLink16.ID = newParamLink16.ID;
                    param.PLink16.WaveGroupId = newParamLink16.WaveGroupId;
                    param.PLink16.DesName = param.DesName;
                    this.UpdateLink16Info(param.PLink16);
                    break;
                case EnumWaveType.AdsB:
                    ParamAdsB newParamAdsB = this.GetAdsBInfo(param.ID);
                    param.PAdsB.ID = newParamAdsB.ID;
                    param.PAdsB.WaveGroupId = newParamAdsB.WaveGroupId;
                    param.PAdsB.DesName = param.DesName;
                    this.UpdateAdsBInfo(param.PAdsB);
                    break;
                case EnumWaveType.Tacan:
                    ParamTaKa newParamTaKa = this.GetTaKaInfo(param.ID);
                    param.PTaKa.ID = newParamTaKa.ID;
                    param.PTaKa.WaveGroupId = newParamTaKa.WaveGroupId;
                    param.PTaKa.DesName = param.DesName;
                    this.UpdateTaKaInfo(param.PTaKa);
                    break;
                case EnumWaveType.AM:
                    ParamAM newParamAM = this.GetAMInfo(param.ID);
                    param.PAM.ID = newParamAM.ID;
                    param.PAM.WaveGroupId = newParamAM.WaveGroupId;
                    param.PAM.DesName = param.DesName;
                    this.UpdateAMInfo(param.PAM);
                    break;
                case EnumWaveType.DM:
                    ParamDM newParamDM = this.GetDMInfo(param.ID);
                    param.PDM.ID = newParamDM.ID;
                    param.PDM.WaveGroupId = newParamDM.WaveGroupId;
                    param.PDM.DesName = param.DesName;
                    this.UpdateDMInfo(param.PDM);
                    break;
            }
        }

        /// <summary>
        /// Reads the group first because its stored type and name decide which detail table and
        /// which row to delete. The detail row is removed before the summary row.
        /// </summary>
        public void DeleteWaveGroupInfo(Guid waveGroupId)
        {
            // If the ID is not stored, this returns a new ParamWaveGroup. The detail delete below
            // then uses whatever that new object holds for ID, type and name, not the argument.
            var param = this.GetWaveGroupSimpleInfoByWavegroupId(waveGroupId);

            // Detail rows are matched on both waveGroupId and DisplayName, so a detail row whose
            // DisplayName differs from the group's stored name is left in place. Add and Update
            // keep the two names equal to avoid this.
            switch (param.EWaveType)
            {
                case EnumWaveType.Link4A:
                    this.DeleteLink4AInfo(param.ID, param.DesName);
                    break;
                case EnumWaveType.Link11:
                    this.DeleteLink11Info(param.ID, param.DesName);
                    break;
                case EnumWaveType.Link16:
                    this.DeleteLink16Info(param.ID, param.DesName);
                    break;
                case EnumWaveType.AdsB:
                    this.DeleteAdsBInfo(param.ID, param.DesName);
                    break;
                case EnumWaveType.Tacan:
                    this.DeleteTaKaInfo(param.ID, param.DesName);
                    break;
                case EnumWaveType.AM:
                    this.DeleteAMInfo(param.ID, param.DesName);
                    break;
                case EnumWaveType.DM:
                    this.DeleteDMInfo(param.ID, param.DesName);
                    break;
                default:
                    break;
            }

            // Uses the argument rather than param.ID, so the summary row is removed even when the
            // lookup above found nothing.
            this.sqWaveLibLite.DeleteValuesAND(TB_WaveGroupInfo,
                new string[] { IdColName },
                new string[] { waveGroupId.ToString().ToUpper() },
                new string[] { "=" });
        }

        /// <summary>
        /// Returns only the four summary fields; the detail properties stay as a new ParamWaveGroup
        /// sets them. An ID that is not stored yields a new ParamWaveGroup, never null.
        /// </summary>
        public ParamWaveGroup GetWaveGroupSimpleInfoByWavegroupId(Guid Id)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_WaveGroupInfo, null,
                new string[] { IdColName },
                new string[] { "=" },
                new string[] { Id.ToString().ToUpper() });

            ParamWaveGroup param = new ParamWaveGroup();
            if (resultReader.HasRows)
            {
                // Only the first matching row is read. IDs come from Guid.NewGuid in
                // AddWaveGroupInfo, so one row per ID is expected.
                resultReader.Read();
                param = this.GetWaveGroupInfoFromReader(resultReader);
            }
            return param;
        }

        /// <summary>
        /// Runs the same lookup as GetWaveGroupSimpleInfoByWavegroupId, then fills only the detail
        /// property that matches EWaveType from its table. The other detail properties stay as
        /// constructed, and a missing group yields a new ParamWaveGroup.
        /// </summary>
        public ParamWaveGroup GetWaveGroupDetailedInfoByWavegroupId(Guid Id)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_WaveGroupInfo, null,
                new string[] { IdColName },
                new string[] { "=" },
                new string[] { Id.ToString().ToUpper() });

            ParamWaveGroup param = new ParamWaveGroup();
            if (resultReader.HasRows)
            {
                resultReader.Read();
                param = this.GetWaveGroupInfoFromReader(resultReader);
                // Id is passed on rather than param.ID. The two are equal here because the row was
                // found by Id's upper-case text and parsed back from it.
                switch (param.EWaveType)
                {
                    case EnumWaveType.Link4A:
                        // If the detail table has no row for this group, GetLink4AInfo returns a
                        // new empty object, so this property is set even when no detail row
                        // exists.
                        param.PLink4A = this.GetLink4AInfo(Id);
                        break;
                    case EnumWaveType.Link11:
                        param.PLink11 = this.GetLink11Info(Id);
                        break;
                    case EnumWaveType.Link16:
                        param.PLink16 = this.GetLink16Info(Id);
                        break;
                    case EnumWaveType.AdsB:
                        param.PAdsB = this.GetAdsBInfo(Id);
                        break;
                    case EnumWaveType.Tacan:
                        param.PTaKa = this.GetTaKaInfo(Id);
                        break;
                    case EnumWaveType.AM:
                        param.PAM = this.GetAMInfo(Id);
                        break;
                    case EnumWaveType.DM:
                        param.PDM = this.GetDMInfo(Id);
                        break;
                    default:
                        break;
                }
            }
            return param;
        }

        /// <summary>
        /// Reads every summary row with no filter and returns one summary object per row, with the
        /// detail properties left unset. An empty table gives an empty list, never null.
        /// </summary>
        public List<ParamWaveGroup> GetAllWaveGroupsSimpleInfo()
        {
            using var resultReader = this.sqWaveLibLite.ReadRecordsIncrease(TB_WaveGroupInfo, null, null, null);
            List<ParamWaveGroup> ltParamWaveGroup = new List<ParamWaveGroup>();
            if (resultReader.HasRows)
            {
                // Uses the same conversions as GetWaveGroupInfoFromReader. One row with an
                // unparsable ID or type name throws, and then no list is returned at all.
                while (resultReader.Read())
                {
                    ParamWaveGroup param = new ParamWaveGroup();
                    param.ID = Guid.Parse(Convert.ToString(resultReader[IdColName]));
                    param.DesName = Convert.ToString(resultReader[ColDisplayName]);
                    param.PowerAtten = Convert.ToSingle(resultReader["PowerAtten"]);
                    param.EWaveType = (EnumWaveType)Enum.Parse(typeof(EnumWaveType),
                        Convert.ToString(resultReader["WaveType"]));
                    ltParamWaveGroup.Add(param);
                }
            }

            return ltParamWaveGroup;
        }
        #endregion

        #region wavegroup simulating
        /// <summary>
        /// Only builds a path; no file is read or written here. The folder is created first so the
        /// caller can write straight to the result. The name follows 参数_{sceneId}_{modelId}.xml
        /// with both GUIDs in their default lower-case form, unlike the upper-case IDs in the
        /// database, so the same pair of IDs always maps to the same file.
        /// </summary>
        public string GetFileSimParamSaved(Guid sceneId, Guid modelId)
        {
            if (!Directory.Exists(DirSimParamsSaved))
            {
                Directory.CreateDirectory(DirSimParamsSaved);
            }

            return Path.Combine(DirSimParamsSaved, string.Format("参数_{0}_{1}.xml", sceneId, modelId));
        }
        #endregion
        #region Link4A
        /// <summary>
        /// Inserts one detail row for a group. The row gets a new ID, is linked to waveGroupId, and
        /// copies the group's name so that DeleteLink4AInfo, which matches on both, can find it
        /// later. The passed object is changed in place.
        /// </summary>
        public void AddLink4AInfo(ParamLink4A param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_Link4AInfo, this.GetLink4AValues(param));
        }

        /// <summary>
        /// Matches on the detail row's own ID, not on waveGroupId, so param.ID must hold the stored
        /// key; UpdateWaveGroupInfo copies it from GetLink4AInfo first for this reason. Every
        /// column, including waveGroupId and DisplayName, is overwritten from param.
        /// </summary>
        public void UpdateLink4AInfo(ParamLink4A param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_Link4AInfo, this.colLink4ANames, this.GetLink4AValues(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        /// <summary>
        /// Deletes every Link4A row whose group ID and display name both match. A name that differs
        /// from the stored one deletes nothing.
        /// </summary>
        public void DeleteLink4AInfo(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_Link4AInfo,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// Must follow colLink4ANames. GUIDs are upper-cased, enums become their names through
        /// Convert.ToString, and numbers become text.
        /// </summary>
        private string[] GetLink4AValues(ParamLink4A param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.ModeGen),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.PacketMode),
                Convert.ToString(param.DataSegCount)
            };
        }

        /// <summary>
        /// Returns the first Link4A row linked to the group, or a new ParamLink4A, never null, when
        /// there is none. The filter value is upper-cased to match how AddLink4AInfo stored
        /// waveGroupId.
        /// </summary>
        public ParamLink4A GetLink4AInfo(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_Link4AInfo, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                // Columns are read by name, so the order of the stored columns does not matter
                // here. ModeGen and PacketMode must hold text that Enum.Parse accepts, or it
                // throws.
                resultReader.Read();
                return new ParamLink4A
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToSingle(resultReader["Atten"]),
                    ModeGen = (EnumTxModeGen)Enum.Parse(typeof(EnumTxModeGen), Convert.ToString(resultReader["ModeGen"])),
                    CyclePeriod = Convert.ToSingle(resultReader["CyclePeriod"]),
                    PacketMode = (EnumLink4APacketMode)Enum.Parse(typeof(EnumLink4APacketMode), Convert.ToString(resultReader["PacketMode"])),
                    DataSegCount = Convert.ToSingle(resultReader["DataSegCount"]),
                };
            }
            else
                return new ParamLink4A();
        }
        #endregion
        #region Link11
        /// <summary>
        /// Same steps as AddLink4AInfo for the Link11 table. A new detail ID is set, and the group
        /// link and name are copied onto the caller's object before insertion.
        /// </summary>
        public void AddLink11Info(ParamLink11 param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_Link11Info, this.GetLink11Values(param));
        }

        /// <summary>
        /// Matches the Link11 row by its own ID and overwrites all sixteen columns from param.
        /// </summary>
        public void UpdateLink11Info(ParamLink11 param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_Link11Info, this.colLink11Names, this.GetLink11Values(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        /// <summary>
        /// Both the group ID and the display name must match for a Link11 row to be deleted.
        /// </summary>
        public void DeleteLink11Info(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_Link11Info,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// Sixteen values in colLink11Names order. The two start codes, the two stop codes and
        /// SignalBandFM sit between CyclePeriod and PacketSendTimeInterval.
        /// </summary>
        private string[] GetLink11Values(ParamLink11 param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.EPackLen),
                Convert.ToString(param.ModeGen),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.StartCode1),
                Convert.ToString(param.StartCode2),
                Convert.ToString(param.StopCode1),
                Convert.ToString(param.StopCode2),
                Convert.ToString(param.SignalBandFM),
                Convert.ToString(param.PacketSendTimeInterval),
                Convert.ToString(param.DataSegCount)
            };
        }

        /// <summary>
        /// Reads by column name. Atten and CyclePeriod are converted with Convert.ToInt32 rather
        /// than Convert.ToSingle like the other numbers, so they come back as whole numbers.
        /// </summary>
        public ParamLink11 GetLink11Info(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_Link11Info, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                resultReader.Read();
                return new ParamLink11
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToInt32(resultReader["Atten"]),
                    EPackLen = (EnumPackLen)Enum.Parse(typeof(EnumPackLen), Convert.ToString(resultReader["EPackLen"])),
                    ModeGen = (EnumTxModeGen)Enum.Parse(typeof(EnumTxModeGen), Convert.ToString(resultReader["ModeGen"])),
                    CyclePeriod = Convert.ToInt32(resultReader["CyclePeriod"]),
                    StartCode1 = Convert.ToSingle(resultReader["StartCode1"]),
                    StartCode2 = Convert.ToSingle(resultReader["StartCode2"]),
                    StopCode1 = Convert.ToSingle(resultReader["StopCode1"]),
                    StopCode2 = Convert.ToSingle(resultReader["StopCode2"]),
                    SignalBandFM = Convert.ToSingle(resultReader["SignalBandFM"]),
                    PacketSendTimeInterval = Convert.ToSingle(resultReader["PacketSendTimeInterval"]),
                    DataSegCount = Convert.ToSingle(resultReader["DataSegCount"]),
                };
            }
            else
            {
                // A group with no Link11 row gets a new ParamLink11 rather than null.
                return new ParamLink11();
            }
        }
        #endregion
        #region Link16
        /// <summary>
        /// Same steps as AddLink4AInfo for the Link16 table.
        /// </summary>
        public void AddLink16Info(ParamLink16 param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_Link16Info, this.GetLink16Values(param));
        }

        /// <summary>
        /// Matches the Link16 row by its own ID and overwrites every column from param.
        /// </summary>
        public void UpdateLink16Info(ParamLink16 param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_Link16Info, this.colLink16Names, this.GetLink16Values(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        public void DeleteLink16Info(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_Link16Info,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// Twelve values in colLink16Names order, the three coding and count fields following
        /// CyclePeriod.
        /// </summary>
        private string[] GetLink16Values(ParamLink16 param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.ModeGen),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.CycleStatesCount),
                Convert.ToString(param.ExSyncCoding),
                Convert.ToString(param.InSyncCoding),
                Convert.ToString(param.DataSegCount)
            };
        }

        /// <summary>
        /// CycleStatesCount, ExSyncCoding and InSyncCoding go through Convert.ToUInt32, which
        /// throws OverflowException on a negative stored value.
        /// </summary>
        public ParamLink16 GetLink16Info(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_Link16Info, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                resultReader.Read();
                return new ParamLink16
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToSingle(resultReader["Atten"]),
                    ModeGen = (EnumTxModeGen)Enum.Parse(typeof(EnumTxModeGen), Convert.ToString(resultReader["ModeGen"])),
                    CyclePeriod = Convert.ToSingle(resultReader["CyclePeriod"]),
                    CycleStatesCount = Convert.ToUInt32(resultReader["CycleStatesCount"]),
                    ExSyncCoding = Convert.ToUInt32(resultReader["ExSyncCoding"]),
                    InSyncCoding = Convert.ToUInt32(resultReader["InSyncCoding"]),
                    DataSegCount = Convert.ToSingle(resultReader["DataSegCount"]),
                };
            }
            else
                return new ParamLink16();
        }
        #endregion
        #region TaKa
        /// <summary>
        /// Same steps as AddLink4AInfo for the TaKa table.
        /// </summary>
        public void AddTaKaInfo(ParamTaKa param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_TaKaInfo, this.GetTaKaValues(param));
        }

        /// <summary>
        /// Matches the TaKa row by its own ID and overwrites every column from param.
        /// </summary>
        public void UpdateTaKaInfo(ParamTaKa param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_TaKaInfo, this.colTaKaNames, this.GetTaKaValues(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        public void DeleteTaKaInfo(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_TaKaInfo,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// Fourteen values in colTaKaNames order, ending with DurationTime and with no DataSegCount
        /// entry.
        /// </summary>
        private string[] GetTaKaValues(ParamTaKa param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.ModeGen),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.ModeType),
                Convert.ToString(param.IdentiCodeLen),
                Convert.ToString(param.IdentiCode),
                Convert.ToString(param.SignalPhae15),
                Convert.ToString(param.SignalPhae135),
                Convert.ToString(param.DurationTime),
            };
        }

        /// <summary>
        /// ModeType must parse as an EnumTacanModeType name or number. IdentiCode goes through
        /// Convert.ToUInt32 and throws OverflowException on a negative stored value.
        /// </summary>
        public ParamTaKa GetTaKaInfo(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_TaKaInfo, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                resultReader.Read();
                return new ParamTaKa
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToSingle(resultReader["Atten"]),
                    ModeGen = (EnumTxModeGen)Enum.Parse(typeof(EnumTxModeGen), Convert.ToString(resultReader["ModeGen"])),
                    CyclePeriod = Convert.ToSingle(resultReader["CyclePeriod"]),
                    ModeType = (EnumTacanModeType)Enum.Parse(typeof(EnumTacanModeType), Convert.ToString(resultReader["ModeType"])),
                    IdentiCodeLen = Convert.ToSingle(resultReader["IdentiCodeLen"]),
                    IdentiCode = Convert.ToUInt32(resultReader["IdentiCode"]),
                    SignalPhae15 = Convert.ToSingle(resultReader["SignalPhae15"]),
                    SignalPhae135 = Convert.ToSingle(resultReader["SignalPhae135"]),
                    DurationTime = Convert.ToSingle(resultReader["DurationTime"]),
                };
            }
            else
                return new ParamTaKa();
        }
        #endregion
        #region AdsB
        /// <summary>
        /// Same steps as AddLink4AInfo for the AdsB table, whose name constant is used here and in
        /// every AdsB query.
        /// </summary>
        public void AddAdsBInfo(ParamAdsB param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_AdsBInfo, this.GetAdsBValues(param));
        }

        /// <summary>
        /// Matches the AdsB row by its own ID and overwrites every column from param.
        /// </summary>
        public void UpdateAdsBInfo(ParamAdsB param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_AdsBInfo, this.colAdsBNames, this.GetAdsBValues(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        public void DeleteAdsBInfo(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_AdsBInfo,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// The four PackEdit values are written as the text Convert.ToString gives, in colAdsBNames
        /// order.
        /// </summary>
        private string[] GetAdsBValues(ParamAdsB param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.ModeGen),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.PackEdit1),
                Convert.ToString(param.PackEdit2),
                Convert.ToString(param.PackEdit3),
                Convert.ToString(param.PackEdit4),
                Convert.ToString(param.DataSegCount)
            };
        }

        /// <summary>
        /// The PackEdit columns are read with Convert.ToString, so a SQL NULL, which arrives as
        /// DBNull, comes back as an empty string rather than null.
        /// </summary>
        public ParamAdsB GetAdsBInfo(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_AdsBInfo, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                resultReader.Read();
                return new ParamAdsB
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToSingle(resultReader["Atten"]),
                    ModeGen = (EnumTxModeGen)Enum.Parse(typeof(EnumTxModeGen), Convert.ToString(resultReader["ModeGen"])),
                    CyclePeriod = Convert.ToSingle(resultReader["CyclePeriod"]),
                    PackEdit1 = Convert.ToString(resultReader["PackEdit1"]),
                    PackEdit2 = Convert.ToString(resultReader["PackEdit2"]),
                    PackEdit3 = Convert.ToString(resultReader["PackEdit3"]),
                    PackEdit4 = Convert.ToString(resultReader["PackEdit4"]),
                    DataSegCount = Convert.ToSingle(resultReader["DataSegCount"]),
                };
            }
            else
                return new ParamAdsB();
        }
        #endregion
        #region AM
        /// <summary>
        /// Same steps as AddLink4AInfo for the AM table.
        /// </summary>
        public void AddAMInfo(ParamAM param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_AMInfo, this.GetAMValues(param));
        }

        /// <summary>
        /// Matches the AM row by its own ID and overwrites every column from param.
        /// </summary>
        public void UpdateAMInfo(ParamAM param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_AMInfo, this.colAMNames, this.GetAMValues(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        public void DeleteAMInfo(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_AMInfo,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// SigStatus is written in the slot where the other tables write ModeGen, so this order
        /// must keep matching colAMNames.
        /// </summary>
        private string[] GetAMValues(ParamAM param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.SigStatus),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.AmCoef),
                Convert.ToString(param.FmCoef),
                Convert.ToString(param.ToneFreq),
                Convert.ToString(param.EAMFMMode),
                Convert.ToString(param.ESigMode),
                Convert.ToString(param.DurationTime),
                Convert.ToString(param.DataSegCount)
            };
        }

        /// <summary>
        /// Three enums are parsed here, SigStatus, EAMFMMode and ESigMode, and each throws if its
        /// stored text is not a name or number of its enum.
        /// </summary>
        public ParamAM GetAMInfo(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_AMInfo, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                resultReader.Read();
                return new ParamAM
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToSingle(resultReader["Atten"]),
                    SigStatus = (EnumAMSigStatus)Enum.Parse(typeof(EnumAMSigStatus), Convert.ToString(resultReader["SigStatus"])),
                    CyclePeriod = Convert.ToSingle(resultReader["CyclePeriod"]),
                    AmCoef = Convert.ToSingle(resultReader["AmCoef"]),
                    FmCoef = Convert.ToSingle(resultReader["FmCoef"]),
                    ToneFreq = Convert.ToSingle(resultReader["ToneFreq"]),
                    EAMFMMode = (EnumAMFMMode)Enum.Parse(typeof(EnumAMFMMode), Convert.ToString(resultReader["EAMFMMode"])),
                    ESigMode = (EnumAMSigMode)Enum.Parse(typeof(EnumAMSigMode), Convert.ToString(resultReader["ESigMode"])),
                    DurationTime = Convert.ToSingle(resultReader["DurationTime"]),
                    DataSegCount = Convert.ToSingle(resultReader["DataSegCount"]),
                };
            }
            else
                return new ParamAM();
        }
        #endregion
        #region DM
        /// <summary>
        /// Same steps as AddLink4AInfo for the DM table. param.PCarrierHopping must be non-null
        /// because GetDMValues reads its fields.
        /// </summary>
        public void AddDMInfo(ParamDM param, Guid waveGroupId, string desName)
        {
            param.ID = Guid.NewGuid();
            param.WaveGroupId = waveGroupId;
            param.DesName = desName;

            this.sqWaveLibLite.InsertValues(TB_DMInfo, this.GetDMValues(param));
        }

        /// <summary>
        /// Matches the DM row by its own ID and overwrites every column, including the three
        /// hopping columns, from param.
        /// </summary>
        public void UpdateDMInfo(ParamDM param)
        {
            this.sqWaveLibLite.UpdateValuesAdd(
                TB_DMInfo, this.colDMNames, this.GetDMValues(param),
                new string[] { IdColName },
                new string[] { Convert.ToString(param.ID).ToUpper() },
                new string[] { "=" });
        }

        public void DeleteDMInfo(Guid waveGroupId, string desName)
        {
            this.sqWaveLibLite.DeleteValuesAND(TB_DMInfo,
                new string[] { WaveIdColName, ColDisplayName },
                new string[] { waveGroupId.ToString().ToUpper(), desName },
                new string[] { "=", "=" });
        }

        /// <summary>
        /// Flattens the nested PCarrierHopping object into the Start, Stop and Interval columns so
        /// the DM detail stays a single row.
        /// </summary>
        private string[] GetDMValues(ParamDM param)
        {
            return new string[]
            {
                Convert.ToString(param.ID).ToUpper(),
                Convert.ToString(param.WaveGroupId).ToUpper(),
                Convert.ToString(param.DesName),
                Convert.ToString(param.Freq),
                Convert.ToString(param.InitialDelay),
                Convert.ToString(param.Atten),
                Convert.ToString(param.ModeGen),
                Convert.ToString(param.CyclePeriod),
                Convert.ToString(param.ECarrierFreqType),
                Convert.ToString(param.PCarrierHopping.Start),
                Convert.ToString(param.PCarrierHopping.Stop),
                Convert.ToString(param.PCarrierHopping.Interval),
                Convert.ToString(param.EFMType),
                Convert.ToString(param.CodeRate),
                Convert.ToString(param.CodeLenPerFrame),
                Convert.ToString(param.IntervalFMFSK),
                Convert.ToString(param.RepeatPeriodFrame),
                Convert.ToString(param.DataSegCount)
            };
        }

        public ParamDM GetDMInfo(Guid waveGroupId)
        {
            using SQLiteDataReader resultReader = this.sqWaveLibLite.ReadTable(TB_DMInfo, null,
                new string[] { WaveIdColName },
                new string[] { "=" },
                new string[] { waveGroupId.ToString().ToUpper() });

            if (resultReader.HasRows)
            {
                resultReader.Read();
                // Rebuilds the nested ParamDMCarrierHopping from the three flattened columns, so
                // the returned object has a non-null hopping part whenever a row was found.
                return new ParamDM
                {
                    ID = Guid.Parse(Convert.ToString(resultReader[IdColName])),
                    WaveGroupId = Guid.Parse(Convert.ToString(resultReader[WaveIdColName])),
                    DesName = Convert.ToString(resultReader[ColDisplayName]),
                    Freq = Convert.ToSingle(resultReader["Freq"]),
                    InitialDelay = Convert.ToSingle(resultReader["InitDelay"]),
                    Atten = Convert.ToSingle(resultReader["Atten"]),
                    ModeGen = (EnumTxModeGen)Enum.Parse(typeof(EnumTxModeGen), Convert.ToString(resultReader["ModeGen"])),
                    CyclePeriod = Convert.ToSingle(resultReader["CyclePeriod"]),
                    ECarrierFreqType = (EnumDMCarrierType)Enum.Parse(typeof(EnumDMCarrierType), Convert.ToString(resultReader["ECarrierFreqType"])),
                    PCarrierHopping = new ParamDMCarrierHopping
                    {
                        Start = Convert.ToSingle(resultReader["Start"]),
                        Stop = Convert.ToSingle(resultReader["Stop"]),
                        Interval = Convert.ToSingle(resultReader["Interval"]),
                    },
                    EFMType = (EnumDMFMType)Enum.Parse(typeof(EnumDMFMType), Convert.ToString(resultReader["EFMType"])),
                    CodeRate = Convert.ToSingle(resultReader["CodeRate"]),
                    CodeLenPerFrame = Convert.ToSingle(resultReader["CodeLenPerFrame"]),
                    IntervalFMFSK = Convert.ToSingle(resultReader["IntervalFMFSK"]),
                    RepeatPeriodFrame = Convert.ToSingle(resultReader["RepeatPeriodFrame"]),
                    DataSegCount = Convert.ToSingle(resultReader["DataSegCount"]),
                };
            }
            else
                return new ParamDM();
        }
        #endregion
    }
}
